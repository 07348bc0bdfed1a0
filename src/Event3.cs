/*
 * Shows two host lines about the mine for 10 s each, switching the host panel from hostpanel3 to
 * hostpanel1 between them. It then sets event3played on eventMan's EventManagerNew and deactivates
 * its own object 0.1 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event3 : MonoBehaviour
{

    public Text hostText;
    public GameObject eventMan;
    public GameObject hostSprite;
    public Sprite hostpanel1;
    public Sprite hostpanel3;
    void Start()
    {
        StartCoroutine(UnlockMine());
    }

    IEnumerator UnlockMine()
    {
        hostSprite.GetComponent<Image>().sprite = hostpanel3;
        hostText.text = "¡Genial! ¡Has construido la mina! ¡Ahora obtendrás más Fluffcoins!";
        yield return new WaitForSeconds(10f);
        hostSprite.GetComponent<Image>().sprite = hostpanel1;
        hostText.text = "Por cada trabajador en la mina obtienes más Fluffcoins por chick. Increíble ¿no?";
        yield return new WaitForSeconds(10f);
        // Reached 20 s after Start.
        eventMan.GetComponent<EventManagerNew>().event3played = true;
        yield return new WaitForSeconds(0.1f);
        gameObject.SetActive(false);
    }
}
