using UnityEngine;

/// <summary>
/// Keeps which buildings have been bought; the tutorial waits for the first one.
/// </summary>
public class UnlockManager : MonoBehaviour
{
    public bool purchased1;
}
