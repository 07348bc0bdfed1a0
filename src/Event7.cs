/*
 * Tells the player about the tower, then asks a yes or no question answered with the Y and N keys.
 * Start launches UnlockTower and locks buybutton8, and once the question is shown, Update starts
 * YesNo2. Y sets startEventA on eventMan's EventManagerNew and deactivates the object with the
 * button still locked. N flickers static over the host image, hides the host and shows an italic
 * notice. It then brings the host back with hostSprite2, unlocks buybutton8, sets event7played and
 * deactivates the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event7 : MonoBehaviour
{
    public Text hostText;
    public GameObject eventMan;
    public GameObject hostObj;
    public Sprite hostSprite2;
    public UnityEngine.UI.Button buybutton8;
    /// <summary>
    /// Static frames shown on the host image in the N branch before the host is swapped to
    /// hostSprite2.
    /// </summary>
    public Sprite rausch1, rausch2, rausch3, rausch4;

    private bool text1over;
    private bool yesnoStarted;
    private bool inputY;
    /// <summary>
    /// Y and N are latched from the first frame. A key pressed during the 8.1 s before the question
    /// appears is therefore handled at the first poll of YesNo2.
    /// </summary>
    private bool inputN;

    void Start()
    {
        StartCoroutine(UnlockTower());
        buybutton8.interactable = false;

    }

    void Update()
    {
        if (text1over && !yesnoStarted)
        {
            StopAllCoroutines();
            StartCoroutine(YesNo2());
            yesnoStarted = true;
        }

        if (Input.GetKeyDown(KeyCode.Y))
        {
            inputY = true;
        }
        if (Input.GetKeyDown(KeyCode.N))
        {
            inputN = true;
        }
    }

    IEnumerator UnlockTower()
    {
        hostText.text = "Ahora obtendrás fluffs aún más rápido.";
        yield return new WaitForSeconds(8f);
        hostText.text = "Deberiamos hablar, es muy importante. Por favor pulsa Y si quieres hablar. Si no deseas hablar pulsa N.";
        yield return new WaitForSeconds(0.1f);
        // Update sees this on its next frame and starts YesNo2, and yesnoStarted keeps it from
        // starting a second time.
        text1over = true;
    }

    IEnumerator YesNo2()
    {
        while (true)
        {
            // Y is checked first, so if both keys have been pressed Y is taken and N is never
            // handled.
            if (inputY)
            {
                Debug.Log("YYYY2");
                hostText.text = "Gracias. Necesito tu ayuda. Tienes que hacer algo por mí.";
                yield return new WaitForSeconds(7f);
                eventMan.GetComponent<EventManagerNew>().startEventA = true;
                gameObject.SetActive(false);
                yield break;
            }

            if (inputN)
            {
                hostText.text = "   ";
                yield return new WaitForSeconds(2f);

                // Twenty-three sprite swaps with 0.05 s between them (22 waits, 1.1 s), and the
                // host is hidden right after the last one.
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch3;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch4;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch1;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch3;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch4;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch1;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch3;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch4;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch3;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch4;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch1;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch3;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch4;
                yield return new WaitForSeconds(0.05f);
                hostObj.GetComponent<Image>().sprite = rausch2;

                hostObj.SetActive(false);

                yield return new WaitForSeconds(1f);
                // The i tags are Unity rich text and show the notice in italics, as long as rich
                // text is on for this Text component.
                hostText.text = "<i>Lo sentimos mucho, nuestro guía ha se ha ido a atender algo muy importante. Pero hemos encontrado un reemplazo perfecto para él. ¡Te presentamos a tu nuevo guía, Sweety!</i>";
                yield return new WaitForSeconds(8f);

                hostObj.SetActive(true);
                // The host returns on hostSprite2, about 12.1 s after N was handled (2 + 1.1 + 1 +
                // 8 s).
                hostObj.GetComponent<Image>().sprite = hostSprite2;

                hostText.text = "¡Hola! Lamento los inconvenientes. Estoy seguro que seremos buenos amigos.";
                yield return new WaitForSeconds(10f);
                // Only this path unlocks buybutton8, 10 s after the new greeting; the Y path
                // leaves it locked.
                buybutton8.interactable = true;
                eventMan.GetComponent<EventManagerNew>().event7played = true;
                gameObject.SetActive(false);
            }

            yield return new WaitForSeconds(0.1f);
        }
    }
}
