/*
 * Scrolls the renderer's main texture horizontally, with an offset of elapsed time times
 * scrollSpeed, which is 0.5 units per second.
 */
using UnityEngine;

public class TestScript : MonoBehaviour
{

    public Renderer rend;
    public float scrollSpeed = 0.5f;

    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    void Update()
    {
        float offset = Time.time * scrollSpeed;
        rend.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
    }

}
