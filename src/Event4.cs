/*
 * Explains the hospital and stages a fireworks show. UnlockHospital shows two host lines, first on
 * hostpanel3 and then on hostpanel1, and runs a countdown in the host text. It then enables the
 * fireworks object, plays the sound, sets event4played on eventMan's EventManagerNew and
 * deactivates its own object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event4 : MonoBehaviour
{

    public Text hostText;
    public GameObject eventMan;
    public GameObject fireworks;
    public GameObject hostSprite;
    public Sprite hostpanel1;
    public Sprite hostpanel3;
    public AudioSource sound;

    void Start()
    {
        StartCoroutine(UnlockHospital());
    }

    IEnumerator UnlockHospital()
    {
        hostSprite.GetComponent<Image>().sprite = hostpanel3;
        hostText.text = "El hospital no produce ningún Fluffcoin. ¡Pero de vez en cuando algunos Fluff nacen aquí!";
        yield return new WaitForSeconds(8f);
        hostSprite.GetComponent<Image>().sprite = hostpanel1;
        hostText.text = "¡Y por llegar tan lejos, lanzaremos fuegos artificiales – sólo para ti!";
        yield return new WaitForSeconds(10f);
        // From here the countdown takes 4 + 1 + 1 + 1 s to reach its last word, and the fireworks
        // start 0.5 s after that.
        hostText.text = "¿Listo?";
        yield return new WaitForSeconds(4f);
        hostText.text = "3";
        yield return new WaitForSeconds(1f);
        hostText.text = "2";
        yield return new WaitForSeconds(1f);
        hostText.text = "1";
        yield return new WaitForSeconds(1f);
        hostText.text = "¡Fuego!";
        yield return new WaitForSeconds(0.5f);
        fireworks.SetActive(true);
        sound.Play();
        yield return new WaitForSeconds(4f);
        // Set 4 s after the fireworks start.
        eventMan.GetComponent<EventManagerNew>().event4played = true;
        yield return new WaitForSeconds(0.1f);
        gameObject.SetActive(false);
    }
}
