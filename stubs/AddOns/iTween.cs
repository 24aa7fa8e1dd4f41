// Small working replacement for the iTween add-on: each tween is a component on its object that eases a position, scale, rotation, colour or value over time.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    // The game eases every tween linearly (EaseType.linear, or "linear" by name).
    public enum EaseType
    {
        linear
    }

    private string kind;
    private bool from;
    private Hashtable args;
    private float time;
    private float delay;
    private bool isLocal;
    private string onComplete;
    private GameObject completeTarget;
    private string onUpdate;
    private GameObject updateTarget;

    private float elapsed;
    private bool begun;
    private Vector3 start;
    private Vector3 end;
    private Quaternion startRotation;
    private List<Component> parts;
    private Color[] startColors;
    private Color[] endColors;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        // An odd number of arguments throws here, because the last key has no value; iTween itself
        // logs an error and returns null instead.
        for (int i = 0; i < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", false); }
    public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, "move", true); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", false); }
    public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, "scale", true); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", false); }
    public static void RotateFrom(GameObject target, Hashtable args) { Launch(target, args, "rotate", true); }
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, "rotateby", false); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, "fade", false); }
    public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, args, "fade", true); }
    public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, "color", false); }
    public static void ColorFrom(GameObject target, Hashtable args) { Launch(target, args, "color", true); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value", false); }

    // A From tween jumps to its given value at once; a To tween reads its start when its delay is over.
    private static void Launch(GameObject target, Hashtable args, string kind, bool from)
    {
        // Each call adds a separate component. iTween stops a running tween of the same kind on
        // the object when a new one starts; here all of them keep running together and overwrite
        // each other's values every frame.
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.from = from;
        tween.args = args;
        tween.time = args.Contains("time") ? (float)args["time"] : 1f;
        tween.delay = args.Contains("delay") ? (float)args["delay"] : 0f;
        tween.isLocal = args.Contains("islocal") && (bool)args["islocal"];
        tween.onComplete = (string)args["oncomplete"];
        tween.completeTarget = args["oncompletetarget"] != null ? (GameObject)args["oncompletetarget"] : target;
        tween.onUpdate = (string)args["onupdate"];
        tween.updateTarget = args["onupdatetarget"] != null ? (GameObject)args["onupdatetarget"] : target;
        if (from)
        {
            tween.Begin();
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay)
        {
            return;
        }
        if (!begun)
        {
            Begin();
        }
        // The "easetype" key is never read, so every tween here progresses evenly whatever ease
        // the caller asked for. iTween shapes the progress by the ease, using easeOutExpo when
        // none is given.
        float t = time > 0f ? (elapsed - delay) / time : 1f;
        if (t < 1f)
        {
            Apply(t);
            return;
        }
        Apply(1f);
        if (onComplete != null)
        {
            completeTarget.SendMessage(onComplete, null, SendMessageOptions.DontRequireReceiver);
        }
        Destroy(this);
    }

    private void Begin()
    {
        begun = true;
        if (kind == "fade" || kind == "color")
        {
            parts = new List<Component>();
            foreach (Renderer part in gameObject.GetComponentsInChildren<Renderer>())
            {
                // A renderer with no material has no colour to tween.
                if (part is SpriteRenderer || part.sharedMaterial != null)
                {
                    parts.Add(part);
                }
            }
            parts.AddRange(gameObject.GetComponentsInChildren<TextMesh>());
            startColors = new Color[parts.Count];
            endColors = new Color[parts.Count];
            for (int i = 0; i < parts.Count; i++)
            {
                Color current = GetColor(parts[i]);
                Color given = current;
                if (kind == "fade")
                {
                    given.a = (float)args["alpha"];
                }
                else
                {
                    given = (Color)args["color"];
                }
                startColors[i] = from ? given : current;
                endColors[i] = from ? current : given;
            }
        }
        else if (kind == "value")
        {
            start = ToVector(args["from"]);
            end = ToVector(args["to"]);
        }
        else if (kind == "rotateby")
        {
            startRotation = transform.localRotation;
            start = Vector3.zero;
            end = Axes(Vector3.zero) * 360f;
        }
        else
        {
            Vector3 current = Read();
            Vector3 given = Axes(current);
            start = from ? given : current;
            end = from ? current : given;
            if (kind == "rotate")
            {
                end = start + new Vector3(Mathf.DeltaAngle(start.x, end.x), Mathf.DeltaAngle(start.y, end.y), Mathf.DeltaAngle(start.z, end.z));
            }
        }
        if (from)
        {
            Apply(0f);
        }
    }

    private Vector3 Axes(Vector3 current)
    {
        return new Vector3(args.Contains("x") ? (float)args["x"] : current.x,
            args.Contains("y") ? (float)args["y"] : current.y,
            args.Contains("z") ? (float)args["z"] : current.z);
    }

    private static Vector3 ToVector(object value)
    {
        return value is float ? new Vector3((float)value, 0f, 0f) : (Vector3)value;
    }

    private Vector3 Read()
    {
        if (kind == "move")
        {
            return isLocal ? transform.localPosition : transform.position;
        }
        if (kind == "scale")
        {
            return transform.localScale;
        }
        return isLocal ? transform.localEulerAngles : transform.eulerAngles;
    }

    // f is the progress (0 to 1); at 1 the end value is set exactly.
    private void Apply(float f)
    {
        if (parts != null)
        {
            for (int i = 0; i < parts.Count; i++)
            {
                SetColor(parts[i], f == 1f ? endColors[i] : startColors[i] + (endColors[i] - startColors[i]) * f);
            }
            return;
        }
        Vector3 v = f == 1f ? end : start + (end - start) * f;
        if (kind == "move" && isLocal)
        {
            transform.localPosition = v;
        }
        else if (kind == "move")
        {
            transform.position = v;
        }
        else if (kind == "scale")
        {
            transform.localScale = v;
        }
        else if (kind == "rotate" && isLocal)
        {
            transform.localEulerAngles = v;
        }
        else if (kind == "rotate")
        {
            transform.eulerAngles = v;
        }
        else if (kind == "rotateby")
        {
            transform.localRotation = startRotation * Quaternion.Euler(v);
        }
        else if (onUpdate != null)
        {
            object value = args["from"] is float ? (object)v.x : v;
            updateTarget.SendMessage(onUpdate, value, SendMessageOptions.DontRequireReceiver);
        }
    }

    private static Color GetColor(Component part)
    {
        if (part is SpriteRenderer)
        {
            return ((SpriteRenderer)part).color;
        }
        if (part is TextMesh)
        {
            return ((TextMesh)part).color;
        }
        return ((Renderer)part).material.color;
    }

    private static void SetColor(Component part, Color color)
    {
        if (part is SpriteRenderer)
        {
            ((SpriteRenderer)part).color = color;
        }
        else if (part is TextMesh)
        {
            ((TextMesh)part).color = color;
        }
        else
        {
            ((Renderer)part).material.color = color;
        }
    }
}
