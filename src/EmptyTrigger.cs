using UnityEngine;

/// <summary>
/// One target slot of the hidden file's puzzle: empty while no puzzle piece lies on it.
/// </summary>
public class EmptyTrigger : MonoBehaviour
{
    public bool emptySquare = true;

    void OnTriggerEnter2D(Collider2D other)
    {
        emptySquare = false;
    }

    void OnTriggerExit2D(Collider2D other)
    {
        emptySquare = true;
    }
}
