using UnityEngine;

public class TextScript : MonoBehaviour
{

    // Transform of the camera to shake. Grabs the gameObject's transform
    // if null.
    public Transform camTransform;

    // How long the object should shake for.
    public float shakeDuration = 10f;

    // Amplitude of the shake. A larger value shakes the camera harder.
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1;

    Vector3 originalPos;

    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    void OnEnable()
    {
        // The shake always centres on, and settles back to, the position held when the component
        // was enabled.
        originalPos = camTransform.localPosition;
    }

    void Update()
    {
        if (shakeDuration > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

            // A decreaseFactor of 1 counts down in real seconds, and 2 ends the shake twice as
            // fast.
            shakeDuration -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            // Once time runs out, the position is reset every frame and held at originalPos.
            shakeDuration = 0f;
            camTransform.localPosition = originalPos;
        }
    }

}
