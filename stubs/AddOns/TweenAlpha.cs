// Small working replacement for NGUI's TweenAlpha: while enabled, the object's alpha goes back and forth between from and to.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
    public float from = 1f;
    public float to = 0f;
    public float duration = 1f;

    private float elapsed;

    void OnEnable()
    {
        elapsed = 0f;
    }

    // One way from -> to takes duration seconds, then back; applied to a SpriteRenderer,
    // else a TextMesh, else the renderer's material colour.
    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration > 0f ? Mathf.PingPong(elapsed / duration, 1f) : 1f;
        float alpha = Mathf.Lerp(from, to, t);
        SpriteRenderer sprite = GetComponent<SpriteRenderer>();
        TextMesh text = GetComponent<TextMesh>();
        Renderer rend = GetComponent<Renderer>();
        if (sprite != null)
        {
            Color c = sprite.color;
            c.a = alpha;
            sprite.color = c;
        }
        else if (text != null)
        {
            Color c = text.color;
            c.a = alpha;
            text.color = c;
        }
        else if (rend != null && rend.material != null)
        {
            Color c = rend.material.color;
            c.a = alpha;
            rend.material.color = c;
        }
    }
}
