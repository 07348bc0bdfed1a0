/*
 * Shows one host line about the bank for 10 s on hostpanel3 and switches back to hostpanel1. It
 * then sets event5played on eventMan's EventManagerNew and deactivates its own object 0.1 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Event5 : MonoBehaviour
{
    public Text hostText;
    public GameObject eventMan;
    public GameObject hostSprite;
    public Sprite hostpanel1;
    public Sprite hostpanel3;
    void Start()
    {
        StartCoroutine(UnlockBank());
    }

    IEnumerator UnlockBank()
    {
        hostSprite.GetComponent<Image>().sprite = hostpanel3;
        hostText.text = "El banco se beneficia de todos los Fluffs, sin importar donde trabajen.";
        yield return new WaitForSeconds(10f);
        hostSprite.GetComponent<Image>().sprite = hostpanel1;
        eventMan.GetComponent<EventManagerNew>().event5played = true;
        yield return new WaitForSeconds(0.1f);
        gameObject.SetActive(false);
    }
}
