/*
 * Plays a scripted switch of the game screen whenever this component is enabled. It hides a set of
 * gameplay objects, shows a flickering static overlay, and recolors the side and message panels to
 * blackCol fills with whiteCol outlines. It then cuts to black before showing a countdown and a
 * document. OnEnable starts UIChange, which also starts HostRausch as a second, endless coroutine
 * that flickers the host image in parallel. Other objects can read the public flags uiChanged and
 * changeMusic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EndUIChange : MonoBehaviour
{

    /// <summary>
    /// Set 2 s after the static ends, so anything polling it only sees true once the
    /// countdown and document are already visible.
    /// </summary>
    public bool uiChanged;
    /// <summary>
    /// Raised in OnEnable right after the sequence starts, and never lowered by this class.
    /// </summary>
    public bool changeMusic;

    /// <summary>
    /// Static frames shown on rauschObj. rausch1 is not set before the first pass, so the overlay
    /// opens on whatever sprite its Image already has, and rausch2 is the first frame assigned.
    /// </summary>
    public Sprite rausch1, rausch2, rausch3, rausch4, rausch5;
    /// <summary>
    /// Looped by HostRausch in the order 1 to 4 at 0.05 s each, so one full loop takes 0.2 s.
    /// </summary>
    public Sprite hostr1, hostr2, hostr3, hostr4;

    public GameObject sidePanel;

    public GameObject messageObj;
    public Text messageTxt;


    /// <summary>
    /// The two colors are used in opposite roles. Panels get a blackCol fill with a whiteCol
    /// outline, while the message text gets whiteCol with a blackCol outline.
    /// </summary>
    public Color blackCol;
    public Color whiteCol;

    public GameObject hostObj;
    public GameObject black;
    public GameObject rauschObj;

    public GameObject countdown;
    public GameObject doc1;

    /// <summary>
    /// Of the objects from here to silverFluff, event1 is turned off in OnEnable and all the others
    /// except background are turned off at the start of UIChange. None of them are switched back on
    /// by this class.
    /// </summary>
    public GameObject invisiblePanel;
    public GameObject itemPanel;
    public GameObject background;
    public GameObject click;
    public GameObject stats;
    public GameObject shop;
    public GameObject escObj;
    public GameObject sun;
    public GameObject buildings;
    public GameObject buybuttons;
    public GameObject pigbg;
    public GameObject coin;
    public GameObject stats2;
    public GameObject event1;
    public GameObject silverFluff;

    /// <summary>
    /// Runs on every enable, so re-enabling the object replays the sequence from the start.
    /// StartCoroutine runs UIChange up to its first wait at once, so the objects are already hidden
    /// before changeMusic is raised and event1 is turned off.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine(UIChange());
        changeMusic = true;
        event1.SetActive(false);
    }

    /// <summary>
    /// Total run time is about 0.5 s, plus 43 frames of 0.05 s (about 2.15 s), plus 2 s of reveal
    /// and a 4.3 s tail.
    /// </summary>
    public IEnumerator UIChange()
    {


        buildings.SetActive(false);
        buybuttons.SetActive(false);
        invisiblePanel.SetActive(false);
        itemPanel.SetActive(false);
        click.SetActive(false);
        pigbg.SetActive(false);
        coin.SetActive(false);
        escObj.SetActive(false);
        sun.SetActive(false);
        stats.SetActive(false);
        stats2.SetActive(false);
        silverFluff.SetActive(false);
        shop.SetActive(false);

        // The stripped screen holds for 0.5 s before the static overlay appears.
        yield return new WaitForSeconds(0.5f);

        rauschObj.SetActive(true);

        // HostRausch has no exit of its own. It ends only when this GameObject is deactivated or
        // destroyed, which stops its coroutines; disabling just the component does not.
        StartCoroutine(HostRausch());

        sidePanel.GetComponent<Image>().color = blackCol;


        sidePanel.GetComponent<Outline>().effectColor = whiteCol;


        messageObj.GetComponent<Image>().color = blackCol;
        messageObj.GetComponent<Outline>().effectColor = whiteCol;
        // Its color is set on the line above, but the outline is only drawn once the Outline
        // component is enabled.
        messageObj.GetComponent<Outline>().enabled = true;


        messageTxt.color = whiteCol;
        messageTxt.GetComponent<Outline>().effectColor = blackCol;


        // Each static frame lasts 0.05 s. Every pass starts either at rausch1 (five frames) or at
        // rausch2 (four frames), which keeps the flicker from repeating evenly.
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch2;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch3;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch4;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch5;

        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch1;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch2;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch3;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch4;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch5;



        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch1;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch2;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch3;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch4;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch5;


        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch2;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch3;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch4;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch5;

        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch1;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch2;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch3;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch4;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch5;


        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch1;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch2;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch3;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch4;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch5;

        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch2;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch3;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch4;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch5;

        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch1;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch2;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch3;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch4;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch5;


        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch1;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch2;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch3;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch4;
        yield return new WaitForSeconds(0.05f);
        rauschObj.GetComponent<Image>().sprite = rausch5;


        yield return new WaitForSeconds(0.05f);
        // The last wait holds rausch5 for one more frame before the overlay goes, and the screen
        // then stays black for 1 s.
        rauschObj.SetActive(false);

        black.SetActive(true);
        yield return new WaitForSeconds(1f);
        countdown.SetActive(true);
        doc1.SetActive(true);
        yield return new WaitForSeconds(1f);
        uiChanged = true;
        // This trailing wait changes nothing on screen and only lengthens the coroutine's
        // lifetime.
        yield return new WaitForSeconds(4.3f);

    }








    /// <summary>
    /// Each run of UIChange starts one copy of this loop, and it swaps sprites only between 0.05 s
    /// waits.
    /// </summary>
    IEnumerator HostRausch()
    {
        while (true)
        {
            hostObj.GetComponent<Image>().sprite = hostr1;
            yield return new WaitForSeconds(0.05f);
            hostObj.GetComponent<Image>().sprite = hostr2;
            yield return new WaitForSeconds(0.05f);
            hostObj.GetComponent<Image>().sprite = hostr3;
            yield return new WaitForSeconds(0.05f);
            hostObj.GetComponent<Image>().sprite = hostr4;
            yield return new WaitForSeconds(0.05f);
        }
    }
}
