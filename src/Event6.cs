/*
 * Explains the factory, then asks a yes or no question answered with the Y and N keys. Start
 * launches UnlockFactory and locks buybutton7 and buybutton8. When that text ends, Update starts
 * YesNo1, which waits for a key. N sets event6played and unlocks both buttons; Y instead sets
 * startEventA on eventMan's EventManagerNew and leaves them locked. Either way the object then
 * deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event6 : MonoBehaviour
{
    public Text hostText;
    public GameObject eventMan;
    public UnityEngine.UI.Button buybutton7;
    public UnityEngine.UI.Button buybutton8;
    private bool text1over;
    private bool yesnoStarted;
    /// <summary>
    /// Key presses are latched from the first frame, even before the question is shown. A Y or N
    /// pressed during the first 16.1 s is therefore acted on at the first poll of YesNo1.
    /// </summary>
    private bool inputY;
    private bool inputN;
    public GameObject hostSprite;
    public Sprite hostpanel1;
    public Sprite hostpanel3;

    void Start()
    {
        StartCoroutine(UnlockFactory());
        buybutton7.interactable = false;
        buybutton8.interactable = false;
    }

    void Update()
    {
        if (text1over && !yesnoStarted)
        {
            // UnlockFactory has already finished by the time text1over is true, so this call cuts
            // no text short.
            StopAllCoroutines();
            StartCoroutine(YesNo1());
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

    IEnumerator UnlockFactory()
    {
        hostSprite.GetComponent<Image>().sprite = hostpanel3;
        hostText.text = "¡Ahora los trabajadores producen Fluffcoins todavía más rápido!";
        yield return new WaitForSeconds(8f);
        hostSprite.GetComponent<Image>().sprite = hostpanel1;
        hostText.text = "Pero, el humo no es sanos para los trabajadores. Sin una buena reforma sanitaria, sólo serán la mitad de productivos.";
        yield return new WaitForSeconds(8f);

        hostText.text = "Lo sé, se supone que sólo debo decirte cosas buenas, pero ¿podríamos hablar de otra cosa? Pulsa Y si quieres que te hable de esto, pulsa N si no quieres.";
        yield return new WaitForSeconds(0.1f);
        text1over = true;
    }

    /// <summary>
    /// Polls every 0.1 s and checks Y first, so if both keys were pressed, Y wins and N is not
    /// handled.
    /// </summary>
    IEnumerator YesNo1()
    {
        while (true)
        {

            if (inputY)
            {
                Debug.Log("YYYYY");

                hostText.text = "Gracias. Necesito tu ayuda. Tienes que hacer algo por mí.";
                yield return new WaitForSeconds(7f);
                eventMan.GetComponent<EventManagerNew>().startEventA = true;
                gameObject.SetActive(false);
                yield break;
            }

            if (inputN)
            {
                Debug.Log("NNNN");

                hostText.text = "Esta bien perdón. No quería incomodarte.";
                yield return new WaitForSeconds(5f);
                eventMan.GetComponent<EventManagerNew>().event6played = true;
                buybutton7.interactable = true;
                buybutton8.interactable = true;

                gameObject.SetActive(false);
            }

            yield return new WaitForSeconds(0.1f);
        }
    }
}
