/*
 * Runs a simulated desktop interface. Start shows the navigation bar and then the content area
 * after short delays, and button handlers switch among four content panels, toggle settings and
 * advance a message and puzzle sequence. Messages only opens its panel once the message setting is
 * on, and the hidden-file puzzle opens only after the right password. Update polls seven puzzle
 * slots each frame and runs the win sequence once when none is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SystemUI : MonoBehaviour
{

    public GameObject navigation;
    public GameObject content;

    public Button butPic;
    public Button butDoc;
    public Button butMsg;
    public Button butSet;

    public GameObject conPic;
    public GameObject conDoc;
    public GameObject conMsg;
    public GameObject conSet;

    public Color white;
    /// <summary>
    /// Gray has alpha 150/255, about 0.59, and tints the button of the active section.
    /// </summary>
    public Color gray = new Color(1f, 1f, 1f, 150f / 255f);
    public Color black;

    public GameObject messagePasswordPanel;
    /// <summary>
    /// Set by Nachrichtenempfang; Messages reads it to choose between the password panel and the
    /// message content.
    /// </summary>
    public bool messageAccess;

    public bool hiddenFiles;
    public Button hiddenFilesbut;
    public Text hiddenFilestxt;

    public Button msgAccessBut;
    public Text msgAccessTxt;

    public GameObject message2button;
    public GameObject message1;
    public GameObject message2;
    public GameObject message3button;
    public GameObject newMessage;

    public GameObject happyFile;
    /// <summary>
    /// Becomes true after RightInput accepts the password, so ClickOnHappy opens the puzzle
    /// directly.
    /// </summary>
    public bool happyPasword;
    public GameObject happyPuzzle;
    public GameObject happyPasswordObj;

    public GameObject Fluff1;
    public GameObject Fluff2;
    public GameObject Fluff3;
    public GameObject Fluff4;
    public GameObject Fluff5;

    public GameObject puzzleWin1;
    public GameObject puzzleWin2;
    public GameObject puzzleWin3;
    public GameObject puzzleWin4;
    public GameObject puzzleWin5;
    public GameObject puzzleWin6;
    public GameObject puzzleWin7;
    /// <summary>
    /// Latches the win so that the coroutine starts only once, even though the slot check stays
    /// true on later frames.
    /// </summary>
    public bool puzzleWin;

    /// <summary>
    /// Makes CloseMessage1 raise the new-message indicator only on its first call.
    /// </summary>
    private bool msg1Closed;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(OnStart());
    }

    // Update is called once per frame
    void Update()
    {
        // Wins only when every one of the seven slots reports emptySquare false.
        if (!puzzleWin1.GetComponent<EmptyTrigger>().emptySquare && !puzzleWin2.GetComponent<EmptyTrigger>().emptySquare && !puzzleWin3.GetComponent<EmptyTrigger>().emptySquare && !puzzleWin4.GetComponent<EmptyTrigger>().emptySquare && !puzzleWin5.GetComponent<EmptyTrigger>().emptySquare && !puzzleWin6.GetComponent<EmptyTrigger>().emptySquare && !puzzleWin7.GetComponent<EmptyTrigger>().emptySquare && !puzzleWin)
        {
            puzzleWin = true;
            StartCoroutine(PuzzleWin());
        }
    }

    public void Pictures()
    {
        conDoc.SetActive(false);
        conMsg.SetActive(false);
        conPic.SetActive(true);
        conSet.SetActive(false);
        messagePasswordPanel.SetActive(false);

        butPic.GetComponent<Image>().color = gray;
        butDoc.GetComponent<Image>().color = white;
        butMsg.GetComponent<Image>().color = white;
        butSet.GetComponent<Image>().color = white;
    }

    public void Documents()
    {
        conDoc.SetActive(true);
        conMsg.SetActive(false);
        conPic.SetActive(false);
        conSet.SetActive(false);
        messagePasswordPanel.SetActive(false);

        butDoc.GetComponent<Image>().color = gray;
        butPic.GetComponent<Image>().color = white;
        butMsg.GetComponent<Image>().color = white;
        butSet.GetComponent<Image>().color = white;
    }

    public void Messages()
    {
        // With access off, the password panel is shown instead of the message content, but the
        // Messages button is still marked active below.
        if (messageAccess == false)
        {
            conDoc.SetActive(false);
            conPic.SetActive(false);
            conSet.SetActive(false);
            messagePasswordPanel.SetActive(true);
        }
        else if (messageAccess == true)
        {
            conDoc.SetActive(false);
            conSet.SetActive(false);
            conMsg.SetActive(true);
            conPic.SetActive(false);
        }

        butMsg.GetComponent<Image>().color = gray;
        butPic.GetComponent<Image>().color = white;
        butDoc.GetComponent<Image>().color = white;
        butSet.GetComponent<Image>().color = white;
    }

    public void Settings()
    {
        conDoc.SetActive(false);
        conMsg.SetActive(false);
        conPic.SetActive(false);
        conSet.SetActive(true);
        messagePasswordPanel.SetActive(false);

        butDoc.GetComponent<Image>().color = white;
        butPic.GetComponent<Image>().color = white;
        butMsg.GetComponent<Image>().color = white;
        butSet.GetComponent<Image>().color = gray;
    }

    public void Nachrichtenempfang()
    {
        // Switches message access. On means a white button with black text, and off means the
        // reverse.
        if (messageAccess == false)
        {
            messageAccess = true;
            msgAccessBut.GetComponent<Image>().color = white;
            msgAccessTxt.color = black;
            msgAccessTxt.text = "encendido";
        }
        else if (messageAccess == true)
        {
            messageAccess = false;
            msgAccessBut.GetComponent<Image>().color = black;
            msgAccessTxt.color = white;
            msgAccessTxt.text = "apagado";
        }
    }

    public void HiddenFiles()
    {
        // Switches hidden files. The same colour scheme applies, and the happy file and five extra
        // files appear or disappear with the setting.
        if (hiddenFiles == false)
        {
            hiddenFiles = true;
            hiddenFilesbut.GetComponent<Image>().color = white;
            hiddenFilestxt.color = black;
            hiddenFilestxt.text = "encendido";

            happyFile.SetActive(true);
            Fluff1.SetActive(true);
            Fluff2.SetActive(true);
            Fluff3.SetActive(true);
            Fluff4.SetActive(true);
            Fluff5.SetActive(true);
        }
        else if (hiddenFiles == true)
        {
            hiddenFiles = false;
            hiddenFilesbut.GetComponent<Image>().color = black;
            hiddenFilestxt.color = white;
            hiddenFilestxt.text = "apagado";

            happyFile.SetActive(false);
            Fluff1.SetActive(false);
            Fluff2.SetActive(false);
            Fluff3.SetActive(false);
            Fluff4.SetActive(false);
            Fluff5.SetActive(false);
        }
    }

    public void CloseMessage1()
    {
        // Reveals the button for the second message each time the first message is closed.
        message2button.SetActive(true);

        if (msg1Closed == false)
        {
            newMessage.SetActive(true);
            msg1Closed = true;
        }

        message1.SetActive(false);
    }

    public void ClickOnHappy()
    {
        // Before the password is accepted, a click opens the password prompt. After that, it opens
        // the puzzle.
        if (happyPasword == false)
        {
            happyPasswordObj.SetActive(true);
        }

        if (happyPasword == true)
        {
            happyPuzzle.SetActive(true);
        }
    }

    public void RightInput(string input)
    {
        // The sixteen literals cover every upper and lower case mix of the letters in one fixed
        // value, so the check acts as case-insensitive. Any other input is ignored without
        // feedback.
        if (input == "uu77mm" || input == "UU77MM" || input == "uU77mm" || input == "Uu77mm" || input == "UU77Mm" || input == "UU77mM" || input == "UU77mm" || input == "uU77Mm" || input == "uu77MM" || input == "uU77mM" || input == "uU77MM" || input == "Uu77MM" || input == "Uu77Mm" || input == "Uu77mM" || input == "uu77Mm" || input == "uu77mM")
        {
            happyPasword = true;
            happyPuzzle.SetActive(true);
            happyPasswordObj.SetActive(false);
        }
    }

    IEnumerator OnStart()
    {
        // The navigation bar appears after 2 seconds and the content area 0.5 seconds later, at
        // 2.5 seconds.
        yield return new WaitForSeconds(2);

        navigation.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        content.SetActive(true);
    }

    IEnumerator PuzzleWin()
    {
        // Locks and hides the cursor for 2 seconds so the player can't click during the win pause.
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

        yield return new WaitForSeconds(2);

        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;

        // Unlocks the third message and its indicator, then hides the puzzle and the happy file,
        // even though the hidden-files setting stays on.
        message3button.SetActive(true);
        newMessage.SetActive(true);
        happyPuzzle.SetActive(false);
        happyFile.SetActive(false);
    }
}
