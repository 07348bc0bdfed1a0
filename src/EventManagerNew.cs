using UnityEngine;

/// <summary>
/// Records which host events have played, and whether the A branch was chosen.
/// </summary>
public class EventManagerNew : MonoBehaviour
{
    public bool event1played;
    public bool event2played;
    public bool event3played;
    public bool event4played;
    public bool event5played;
    public bool event6played;
    public bool event7played;
    public bool startEventA;
}
