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
    Dictionary<string, GameObject> objects = Scene.Build();

    string HostText
    {
        get { return objects["hostText"].GetComponent<Text>().text; }
    }

    EventManagerNew EventMan
    {
        get { return objects["eventMan"].GetComponent<EventManagerNew>(); }
    }

    [Fact]
    public void MineShowsTwoLinesThenReportsAndTurnsOff()
    {
        objects["event3"].SetActive(true);
        Scene.Play(1);
        Assert.StartsWith("¡Genial! ¡Has construido la mina!", HostText);
        Scene.Play(10);
        Assert.StartsWith("Por cada trabajador en la mina", HostText);
        Assert.False(EventMan.event3played);
        Scene.Play(10);
        Assert.True(EventMan.event3played);
        Assert.False(objects["event3"].activeSelf);
    }
}
