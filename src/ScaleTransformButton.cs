using UnityEngine;

/// <summary>
/// A transform button pulses while enabled (the form the level asks for); SetDefaultScale stops it
/// at its own scale.
/// </summary>
public class ScaleTransformButton : MonoBehaviour
{
    public float pulse = 0.2f;
    public float pulsesPerSecond = 2f;
    Vector3 defaultScale;

    void Awake()
    {
        defaultScale = transform.localScale;
    }

    void Update()
    {
        transform.localScale = defaultScale * (1 + pulse * Mathf.PingPong(Time.time * pulsesPerSecond * 2, 1));
    }

    public void SetDefaultScale()
    {
        enabled = false;
        transform.localScale = defaultScale;
    }
}
