/*
 * Plays a short glitch on the bakery image and then has the host claim to repair it. UnlockBakery
 * clears the host text, starts the sound and cycles the bakery's RawImage through three glitch
 * textures. It then hides the bakery, restores it with the normal texture, and shows two host
 * lines. Last, it sets event2played on eventMan's EventManagerNew and deactivates its own object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event2 : MonoBehaviour
{
    public Text hostText;
    public GameObject eventMan;
    public Texture glitch1;
    public Texture glitch2;
    public Texture glitch3;
    public Texture normal;
    public GameObject bakery;
    public AudioSource sound;


    void Start()
    {
        StartCoroutine(UnlockBakery());
    }

    IEnumerator UnlockBakery()
    {
        hostText.text = " ";
        sound.Play();
        bakery.GetComponent<RawImage>().texture = glitch1;

        // The texture changes fifteen times, one before each 0.1 s wait, so the glitch lasts 1.5
        // s.
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch2;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch3;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch1;

        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch2;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch3;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch2;

        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch3;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch1;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch2;

        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch3;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch2;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch3;

        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch1;
        yield return new WaitForSeconds(0.1f);
        bakery.GetComponent<RawImage>().texture = glitch2;
        yield return new WaitForSeconds(0.1f);

        // The sound stops and the bakery disappears at the same moment, and the bakery stays
        // hidden for 5 s.
        sound.Stop();
        bakery.SetActive(false);
        hostText.text = "Oh, algo debe haber salido mal. Dame un segundo, lo repararé para ti.";

        yield return new WaitForSeconds(5f);
        bakery.SetActive(true);
        // Without this reset the bakery would reappear on glitch2, the last texture it was given.
        bakery.GetComponent<RawImage>().texture = normal;
        yield return new WaitForSeconds(3f);
        hostText.text = "Ahora todo debería ir bien. Siento mucho eso, el sistema todavía no es perfecto.";
        yield return new WaitForSeconds(6f);

        // Set 14 s after the glitch ends (5 + 3 + 6 s), with the object turned off 0.1 s later.
        eventMan.GetComponent<EventManagerNew>().event2played = true;
        yield return new WaitForSeconds(0.1f);
        gameObject.SetActive(false);

    }
}
