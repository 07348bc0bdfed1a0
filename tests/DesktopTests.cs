using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The computer desktop, the scrolling texture and the camera shake, each run in the example's
/// scene.
/// </summary>
public class DesktopTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so each test starts from a freshly built scene.
    /// </summary>
    Dictionary<string, GameObject> objects = Scene.Build();

    SystemUI Desktop
    {
        get { return objects["systemUI"].GetComponent<SystemUI>(); }
    }

    bool Active(string name)
    {
        return objects[name].activeSelf;
    }

    [Fact]
    public void DesktopShowsNavigationThenContentAndEachTabItsOwnPanel()
    {
        objects["navigation"].SetActive(false);
        objects["content"].SetActive(false);
        objects["systemUI"].SetActive(true);
        // Navigation appears within 2.1 s of the desktop starting, and content appears later but
        // by 2.6 s.
        Scene.Play(2.1f);
        Assert.True(Active("navigation"));
        Assert.False(Active("content"));
        Scene.Play(0.5f);
        Assert.True(Active("content"));

        // With message access granted, the Messages tab opens its panel instead of the password
        // prompt.
        Desktop.messageAccess = true;
        Action[] tabs = { Desktop.Pictures, Desktop.Documents, Desktop.Messages, Desktop.Settings };
        string[] panels = { "Pic", "Doc", "Msg", "Set" };
        for (int tab = 0; tab < tabs.Length; tab++)
        {
            tabs[tab]();
            for (int other = 0; other < panels.Length; other++)
            {
                // Exactly one panel is shown and only its button is gray; the rest stay white.
                Assert.Equal(tab == other, Active("con" + panels[other]));
                Assert.Equal(tab == other ? Desktop.gray : Desktop.white, objects["but" + panels[other]].GetComponent<Image>().color);
            }
        }
        // Unity draws each channel clamped to 1, so the selected tab must show below opaque white.
        Assert.True(Math.Min(objects["butSet"].GetComponent<Image>().color.a, 1f) < Desktop.white.a);
    }

    [Fact]
    public void MessagesAskForThePasswordWhileReceptionIsOff()
    {
        objects["conMsg"].SetActive(false);
        objects["messagePasswordPanel"].SetActive(false);
        // With reception off, Messages shows the password prompt and keeps the content hidden, yet
        // still marks its button selected.
        Desktop.Messages();
        Assert.True(Active("messagePasswordPanel"));
        Assert.False(Active("conMsg"));
        Assert.Equal(Desktop.gray, objects["butMsg"].GetComponent<Image>().color);
    }

    [Fact]
    public void SettingsToggleMessageReceptionAndHiddenFiles()
    {
        Text reception = objects["msgAccessTxt"].GetComponent<Text>();
        // Each call flips reception. When on, the label is black on a white button; when off, the
        // colours swap.
        Desktop.Nachrichtenempfang();
        Assert.Equal("encendido", reception.text);
        Assert.Equal(Desktop.black, reception.color);
        Assert.Equal(Desktop.white, objects["msgAccessBut"].GetComponent<Image>().color);
        // Once reception is on, Messages opens its content without the password.
        Desktop.Messages();
        Assert.True(Active("conMsg"));
        Desktop.Nachrichtenempfang();
        Assert.Equal("apagado", reception.text);
        Assert.Equal(Desktop.white, reception.color);
        Assert.Equal(Desktop.black, objects["msgAccessBut"].GetComponent<Image>().color);

        string[] files = { "happyFile", "Fluff1", "Fluff2", "Fluff3", "Fluff4", "Fluff5" };
        Array.ForEach(files, file => objects[file].SetActive(false));
        // One call shows all six files at once, and a second call hides them all again.
        Desktop.HiddenFiles();
        Assert.Equal("encendido", objects["hiddenFilestxt"].GetComponent<Text>().text);
        Assert.All(files, file => Assert.True(Active(file)));
        Desktop.HiddenFiles();
        Assert.Equal("apagado", objects["hiddenFilestxt"].GetComponent<Text>().text);
        Assert.All(files, file => Assert.False(Active(file)));
    }

    [Fact]
    public void ClosingMessageOneNotifiesTheFirstTimeOnly()
    {
        objects["message2button"].SetActive(false);
        objects["newMessage"].SetActive(false);
        // The first close reveals message two and the notice; the second close must not raise the
        // notice again.
        Desktop.CloseMessage1();
        Assert.False(Active("message1"));
        Assert.True(Active("message2button"));
        Assert.True(Active("newMessage"));
        objects["newMessage"].SetActive(false);
        Desktop.CloseMessage1();
        Assert.False(Active("newMessage"));
    }

    [Fact]
    public void HiddenFileOpensThePuzzleOnlyAfterTheRightPasswordInAnyCase()
    {
        objects["happyPasswordObj"].SetActive(false);
        objects["happyPuzzle"].SetActive(false);
        Desktop.ClickOnHappy();
        Assert.True(Active("happyPasswordObj"));
        // The first entry is refused and the second accepted. After that, ClickOnHappy opens the
        // puzzle without asking again.
        Desktop.RightInput("uu77m");
        Assert.False(Desktop.happyPasword);
        Assert.False(Active("happyPuzzle"));
        Desktop.RightInput("uU77Mm");
        Assert.True(Desktop.happyPasword);
        Assert.True(Active("happyPuzzle"));
        Assert.False(Active("happyPasswordObj"));
        objects["happyPuzzle"].SetActive(false);
        Desktop.ClickOnHappy();
        Assert.True(Active("happyPuzzle"));
        Assert.False(Active("happyPasswordObj"));
    }

    void Fill(int slots)
    {
        for (int slot = 1; slot <= slots; slot++)
        {
            // No value is passed, so the trigger's collider argument is null.
            Program.Act(objects, "puzzleWin" + slot + ".OnTriggerEnter2D", null);
        }
    }

    [Fact]
    public void FilledPuzzleLocksTheCursorThenSendsMessageThree()
    {
        objects["message3button"].SetActive(false);
        objects["systemUI"].SetActive(true);
        // Lets the desktop start before the slots are filled.
        Scene.Play(0.1f);
        Fill(7);
        Scene.Play(0.1f);
        // With all seven slots filled, the cursor is locked and hidden within 0.1 s, then freed 2
        // s later with message three posted.
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
        Scene.Play(2);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);
        Assert.True(Active("message3button"));
        Assert.True(Active("newMessage"));
        Assert.False(Active("happyPuzzle"));
        Assert.False(Active("happyFile"));
    }

    [Fact]
    public void PuzzleWithASlotEmptyOrLeftAgainIsNotSolved()
    {
        objects["systemUI"].SetActive(true);
        Fill(6);
        Scene.Play(0.1f);
        Assert.False(Desktop.puzzleWin);
        Fill(7);
        // A slot left again counts as empty, so seven entries with one exit still leave the puzzle
        // unsolved and the cursor free.
        Program.Act(objects, "puzzleWin3.OnTriggerExit2D", null);
        Scene.Play(0.1f);
        Assert.False(Desktop.puzzleWin);
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void TextureScrollsWithTime()
    {
        objects["testScript"].SetActive(true);
        Scene.Play(2);
        // After 2 s the offset's x equals 1 to two decimal places.
        Assert.Equal(1, objects["testScript"].GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x, 2);
    }

    [Fact]
    public void CameraShakesAroundItsPositionThenRestsThere()
    {
        TextScript shake = objects["textScript"].GetComponent<TextScript>();
        shake.shakeDuration = 1;
        objects["textScript"].transform.localPosition = new Vector3(1, 2, 3);
        objects["textScript"].SetActive(true);
        Scene.Play(0.5f);
        Vector3 moved = objects["textScript"].transform.localPosition;
        Assert.NotEqual(new Vector3(1, 2, 3), moved);
        // The squared distance from the start, compared with shakeAmount squared, keeps the shake
        // within that radius without a square root.
        Assert.InRange((moved.x - 1) * (moved.x - 1) + (moved.y - 2) * (moved.y - 2) + (moved.z - 3) * (moved.z - 3), 0, shake.shakeAmount * shake.shakeAmount);
        Scene.Play(0.6f);
        // Past the 1 s duration the camera is back exactly at its start, and the duration rests at
        // 0.
        Assert.Equal(new Vector3(1, 2, 3), objects["textScript"].transform.localPosition);
        Assert.Equal(0, shake.shakeDuration);
    }
}
