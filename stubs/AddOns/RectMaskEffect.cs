// Small working replacement for the RectMaskEffect cool-down mask: a child "Mask" over an icon shrinks away over duration seconds.
using UnityEngine;

public class RectMaskEffect : MonoBehaviour
{
    public float duration = 5f;

    private float elapsed;

    public bool isRunning { get; private set; }

    // Shows the mask at full height; it shrinks to nothing (local y scale 1 -> 0) in scaled time.
    // Without a "Mask" child only the countdown runs.
    public void StartMaskEffect()
    {
        elapsed = 0f;
        isRunning = true;
        Transform mask = transform.Find("Mask");
        if (mask != null)
        {
            mask.gameObject.SetActive(true);
        }
        SetMaskHeight(1f);
    }

    void Update()
    {
        if (!isRunning)
        {
            return;
        }
        elapsed += Time.deltaTime;
        if (elapsed >= duration)
        {
            isRunning = false;
            SetMaskHeight(0f);
        }
        else
        {
            SetMaskHeight(1f - elapsed / duration);
        }
    }

    private void SetMaskHeight(float height)
    {
        Transform mask = transform.Find("Mask");
        if (mask != null)
        {
            Vector3 s = mask.localScale;
            s.y = height;
            mask.localScale = s;
        }
    }
}
