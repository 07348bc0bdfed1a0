/*
 * Checks, through a built scene, that each host event shows its lines and sprites in order and
 * then sets its flags and switches itself off. Each test enables one event object, moves the scene
 * forward with Scene.Play and may press a key or set a purchase flag. It then asserts on the host
 * text, sprites, buttons and the EventManagerNew flags. Play amounts add up within a test, so each
 * check holds at the running total.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's events, each run in the example's scene.
/// </summary>
public class EventTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets a freshly built scene. The
    /// keys used below must be in this dictionary, or the indexer throws KeyNotFoundException.
    /// </summary>
    Dictionary<string, GameObject> objects = Scene.Build();

    /// <summary>
    /// Read fresh on each access, so it shows the text as of the latest Play.
    /// </summary>
    string HostText
    {
        get { return objects["hostText"].GetComponent<Text>().text; }
    }

    EventManagerNew EventMan
    {
        get { return objects["eventMan"].GetComponent<EventManagerNew>(); }
    }

    Sprite SpriteOf(string name)
    {
        return objects[name].GetComponent<Image>().sprite;
    }

    [Fact]
    public void TutorialWelcomesThenExplainsOnceTheFirstBuildingIsBought()
    {
        objects["event1"].SetActive(true);
        Scene.Play(25);
        // At 25 into the event, with nothing bought, the welcome is still waiting for the first
        // building.
        Assert.StartsWith("¡Intenta construir tu primer edificio!", HostText);
        objects["unlockManager"].GetComponent<UnlockManager>().purchased1 = true;
        // 0.1 more (25.1 in all) is enough for the purchase to switch to the congratulation line.
        Scene.Play(0.1f);
        Assert.StartsWith("¡Genial, has construido un puesto de limonada!", HostText);
        Assert.Equal("hostpanel3", SpriteOf("hostSprite").name);
        Scene.Play(67);
        Assert.Equal("bgWhite", SpriteOf("hostObj").name);
        // At 92.1 the played flag is already set, yet the event object stays active until 112.1.
        Assert.True(EventMan.event1played);
        Assert.True(objects["event1"].activeSelf);
        Scene.Play(20);
        Assert.False(objects["event1"].activeSelf);
    }

    [Fact]
    public void PurchaseBeforeTheLastWelcomeLineStopsTheWelcome()
    {
        objects["event1"].SetActive(true);
        Scene.Play(5);
        objects["unlockManager"].GetComponent<UnlockManager>().purchased1 = true;
        // Bought at 5, so at 21 the text has moved past the remaining welcome lines to the
        // explanation.
        Scene.Play(16);
        Assert.StartsWith("Cómo habrás notado", HostText);
    }

    [Fact]
    public void BakeryGlitchesHidesThenComesBackNormal()
    {
        objects["event2"].SetActive(true);
        Scene.Play(0.5f);
        Assert.StartsWith("glitch", objects["bakery"].GetComponent<RawImage>().texture.name);
        Assert.True(objects["sound"].GetComponent<AudioSource>().isPlaying);
        // By 2.0 the bakery is hidden and the glitch sound has stopped; it comes back normal by
        // 7.0.
        Scene.Play(1.5f);
        Assert.False(objects["bakery"].activeSelf);
        Assert.False(objects["sound"].GetComponent<AudioSource>().isPlaying);
        Assert.Contains("algo debe haber salido mal", HostText);
        Scene.Play(5);
        Assert.True(objects["bakery"].activeSelf);
        Assert.Equal("normal", objects["bakery"].GetComponent<RawImage>().texture.name);
        Scene.Play(10);
        Assert.StartsWith("Ahora todo debería ir bien.", HostText);
        Assert.True(EventMan.event2played);
        Assert.False(objects["event2"].activeSelf);
    }

    [Fact]
    public void HospitalCountsDownThenLeavesTheFireworksOn()
    {
        // Fireworks start off, so the later assertion that they are on shows that the event turned
        // them on.
        objects["fireworks"].SetActive(false);
        objects["event4"].SetActive(true);
        Scene.Play(22.5f);
        Assert.Equal("3", HostText);
        // At 25.5 the fireworks are still off; they come on between 25.5 and 26.5.
        Scene.Play(3);
        Assert.False(objects["fireworks"].activeSelf);
        Scene.Play(1);
        Assert.True(objects["fireworks"].activeSelf);
        Assert.True(objects["sound"].GetComponent<AudioSource>().isPlaying);
        Scene.Play(5);
        Assert.True(EventMan.event4played);
        Assert.False(objects["event4"].activeSelf);
        // The event turns itself off but leaves the fireworks running.
        Assert.True(objects["fireworks"].activeSelf);
    }

    [Fact]
    public void BankShowsOneLineThenResetsTheHost()
    {
        objects["event5"].SetActive(true);
        Scene.Play(1);
        Assert.StartsWith("El banco", HostText);
        Scene.Play(10);
        Assert.Equal("hostpanel1", SpriteOf("hostSprite").name);
        Assert.True(EventMan.event5played);
        Assert.False(objects["event5"].activeSelf);
    }

    [Fact]
    public void FactoryNoAnsweredEarlyUnlocksButtonsSevenAndEight()
    {
        objects["event6"].SetActive(true);
        // N is pressed 1 into the event, before the question is reached at 17 in the next test.
        Scene.Play(1);
        Assert.False(objects["buybutton7"].GetComponent<Button>().interactable);
        EngineLoop.PressKey(KeyCode.N);
        Scene.Play(17);
        Assert.StartsWith("Esta bien perdón.", HostText);
        Scene.Play(5);
        Assert.True(EventMan.event6played);
        // Answering no sets the played flag and leaves startEventA false.
        Assert.False(EventMan.startEventA);
        Assert.True(objects["buybutton7"].GetComponent<Button>().interactable);
        Assert.True(objects["buybutton8"].GetComponent<Button>().interactable);
        Assert.False(objects["event6"].activeSelf);
    }

    [Fact]
    public void FactoryYesWinsOverNoAndStartsEventAWithButtonsLocked()
    {
        objects["event6"].SetActive(true);
        Scene.Play(17);
        EngineLoop.PressKey(KeyCode.Y);
        // Y and N are pressed at once; the assertions show the yes branch taken.
        EngineLoop.PressKey(KeyCode.N);
        Scene.Play(8);
        Assert.StartsWith("Gracias. Necesito tu ayuda.", HostText);
        Assert.True(EventMan.startEventA);
        // On yes the played flag stays false, while the event still turns itself off.
        Assert.False(EventMan.event6played);
        Assert.False(objects["buybutton7"].GetComponent<Button>().interactable);
        Assert.False(objects["buybutton8"].GetComponent<Button>().interactable);
        Assert.False(objects["event6"].activeSelf);
    }

    [Fact]
    public void TowerNoReplacesTheHostAndUnlocksButtonEight()
    {
        objects["event7"].SetActive(true);
        Scene.Play(9);
        EngineLoop.PressKey(KeyCode.N);
        Scene.Play(3);
        // The no answer swaps the host image to static at 12, hides the host at 14 and brings back
        // a different host sprite at 22.
        Assert.StartsWith("rausch", SpriteOf("hostObj").name);
        Scene.Play(2);
        Assert.False(objects["hostObj"].activeSelf);
        Assert.StartsWith("<i>Lo sentimos mucho", HostText);
        Scene.Play(8);
        Assert.True(objects["hostObj"].activeSelf);
        Assert.Equal("hostSprite2", SpriteOf("hostObj").name);
        Assert.StartsWith("¡Hola!", HostText);
        Scene.Play(10);
        Assert.True(objects["buybutton8"].GetComponent<Button>().interactable);
        Assert.True(EventMan.event7played);
        Assert.False(objects["event7"].activeSelf);
    }

    [Fact]
    public void TowerYesWinsOverNoAndStartsEventAWithButtonEightLocked()
    {
        objects["event7"].SetActive(true);
        Scene.Play(9);
        EngineLoop.PressKey(KeyCode.Y);
        EngineLoop.PressKey(KeyCode.N);
        Scene.Play(8);
        Assert.StartsWith("Gracias. Necesito tu ayuda.", HostText);
        Assert.True(EventMan.startEventA);
        Assert.False(EventMan.event7played);
        Assert.False(objects["buybutton8"].GetComponent<Button>().interactable);
        Assert.False(objects["event7"].activeSelf);
    }

    [Fact]
    public void EndingHidesThePlayfieldFlashesStaticThenShowsTheCountdownAndReplays()
    {
        // These start hidden so that the checks that they become active show the ending's own
        // effect.
        foreach (string name in new[] { "rauschObj", "black", "countdown", "doc1" })
        {
            objects[name].SetActive(false);
        }
        objects["event1"].SetActive(true);
        Scene.Play(1);
        // Enabling the ending while event1 runs switches event1 off at once, with no Play between.
        objects["endUIChange"].SetActive(true);
        EndUIChange ending = objects["endUIChange"].GetComponent<EndUIChange>();
        Assert.True(ending.changeMusic);
        Assert.False(objects["event1"].activeSelf);
        Assert.False(objects["buildings"].activeSelf);
        Assert.False(objects["shop"].activeSelf);
        Scene.Play(1);
        Assert.True(objects["rauschObj"].activeSelf);
        Assert.StartsWith("hostr", SpriteOf("hostObj").name);
        Assert.Equal(ending.blackCol, objects["messageObj"].GetComponent<Image>().color);
        Assert.Equal(ending.whiteCol, objects["messageObj"].GetComponent<Outline>().effectColor);
        Assert.Equal(ending.whiteCol, objects["messageTxt"].GetComponent<Text>().color);
        // At 4.2 into the ending the static is gone and the black screen is on, while the
        // countdown stays hidden until 5.2.
        Scene.Play(2.2f);
        Assert.False(objects["rauschObj"].activeSelf);
        Assert.True(objects["black"].activeSelf);
        Assert.False(objects["countdown"].activeSelf);
        Scene.Play(1);
        Assert.True(objects["countdown"].activeSelf);
        Assert.True(objects["doc1"].activeSelf);
        // uiChanged is only set after the countdown and document appear, at 6.2.
        Assert.False(ending.uiChanged);
        Scene.Play(1);
        Assert.True(ending.uiChanged);

        // Turning the ending off and on again restarts it from the static screen.
        objects["endUIChange"].SetActive(false);
        objects["endUIChange"].SetActive(true);
        Scene.Play(1);
        Assert.True(objects["rauschObj"].activeSelf);
    }

    [Fact]
    public void MineShowsTwoLinesThenReportsAndTurnsOff()
    {
        objects["event3"].SetActive(true);
        Scene.Play(1);
        Assert.StartsWith("¡Genial! ¡Has construido la mina!", HostText);
        Scene.Play(10);
        Assert.StartsWith("Por cada trabajador en la mina", HostText);
        // After the second line the flag is still false; it is set and the event turned off by 21.
        Assert.False(EventMan.event3played);
        Scene.Play(10);
        Assert.True(EventMan.event3played);
        Assert.False(objects["event3"].activeSelf);
    }
}
