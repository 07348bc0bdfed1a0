/*
 * Runs the host's opening tutorial in two stages. Start launches StartText, a timed series of
 * three intro lines. Update polls unlockManager.purchased1 every frame and, the first time it is
 * true, stops the intro and launches StartText2. StartText2 explains workers, upgrades and the
 * Fluffidol goal and swaps the host panel sprites. It then marks the event as played on eventMan's
 * EventManagerNew and switches its own object off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event1 : MonoBehaviour
{
    public Text hostText;
    public GameObject hostSprite;
    public Sprite hostpanel1;
    public Sprite hostpanel3;
    public UnlockManager unlockManager;
    public GameObject eventMan;
    public Sprite bgWhite;
    public GameObject hostObj;
    /// <summary>
    /// Makes the switch to the second stage happen once. Without it, Update would restart
    /// StartText2 on every frame while purchased1 stays true.
    /// </summary>
    private bool text2started;

    void Start()
    {
        StartCoroutine(StartText());

    }
        void Update()
        {

            if (!text2started && unlockManager.purchased1)
            {
                // Stops StartText wherever it is, so a purchase made before its last line (20 s
                // after Start) cuts the intro short.
                StopAllCoroutines();
                text2started = true;
                StartCoroutine(StartText2());
            }
        }


    IEnumerator StartText()
    {

        // The lines appear 2 s, 10 s and 20 s after Start, and the last one stays until the
        // purchase.
        yield return new WaitForSeconds(2f);
        hostText.text = "¡Bienvenido a Flufftopia! ¡Me alegro de ser tu anfitrión el día de hoy!";
        yield return new WaitForSeconds(8f);
        hostText.text = "Primero que todo, voy a enseñarte los conceptos básicos: Para obtener monedas, sólo haz click en el cerdito debajo de mí.";
        yield return new WaitForSeconds(10f);
        hostText.text = "¡Intenta construir tu primer edificio! Para ello necesitarás 80 Fluffcoins.";
    }

    IEnumerator StartText2()
    {
        hostSprite.GetComponent<Image>().sprite = hostpanel3;

        hostText.text = "¡Genial, has construido un puesto de limonada! ¡Haz Click en él para contratar un trabajador!";
        yield return new WaitForSeconds(10f);

        hostSprite.GetComponent<Image>().sprite = hostpanel1;

        hostText.text = "Cómo habrás notado, ahora tu dinero crece de manera constante. Con cada trabajador que asignes obtendrás dinero más rápido.";
        yield return new WaitForSeconds(10f);
        hostText.text = "Puedes mejorar tus edificios, contratar más trabajadores, ¡y cuando tengas suficientes Fluffcoins y trabajadores, podrás comprar nuevos edificios!";
        yield return new WaitForSeconds(10f);
        hostText.text = "También puedes contratar nuevos trabajadores en la tienda.";
        yield return new WaitForSeconds(5f);
        hostText.text = "Tu objetivo es construir un Fluffidol. Con este, tu Flufftown estará calificada para llamarse Flufftopia.";
        yield return new WaitForSeconds(10f);
        hostText.text = "Para no aburrirte con más cosas técnicas, te voy a hablar sobre los Fluff. Los habitantes y trabajadores de tu ciudad.";
        yield return new WaitForSeconds(10f);
        hostObj.GetComponent<Image>().sprite = bgWhite;
        hostText.text = "Hay muchas Flufftowns en El Fluffmundo, 8370 para ser exactos. ¡Y cada segundo se crea una nueva! ¡Tú eres unos de estos visionarios que hacen este proyecto posible!";
        yield return new WaitForSeconds(12f);
        // The manager is marked done about 67 s into this script, and the object is disabled 20 s
        // later, leaving the last line on screen.
        eventMan.GetComponent<EventManagerNew>().event1played = true;
        yield return new WaitForSeconds(20f);
        gameObject.SetActive(false);
    }
}
