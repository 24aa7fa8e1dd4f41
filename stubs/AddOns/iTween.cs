// Small working replacement for the iTween add-on: each tween is a component on its object that eases a position, scale, rotation, colour or value over time.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad,
        easeOutQuad,
        easeInOutQuad,
        easeInCubic,
        easeOutCubic,
        easeInOutCubic,
        easeInQuart,
        easeOutQuart,
        easeInOutQuart,
        easeInQuint,
        easeOutQuint,
        easeInOutQuint,
        easeInSine,
        easeOutSine,
        easeInOutSine,
        easeInExpo,
        easeOutExpo,
        easeInOutExpo,
        easeInCirc,
        easeOutCirc,
        easeInOutCirc,
        linear,
        spring,
        easeInBounce,
        easeOutBounce,
        easeInOutBounce,
        easeInBack,
        easeOutBack,
        easeInOutBack,
        easeInElastic,
        easeOutElastic,
        easeInOutElastic,
        punch
    }

    private string kind;
    private bool from;
    private Hashtable args;
    private float time;
    private float delay;
    private EaseType easeType;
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
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.from = from;
        tween.args = args;
        tween.time = args.Contains("time") ? (float)args["time"] : 1f;
        tween.delay = args.Contains("delay") ? (float)args["delay"] : 0f;
        object ease = args["easetype"];
        if (ease is string)
        {
            tween.easeType = (EaseType)Enum.Parse(typeof(EaseType), (string)ease);
        }
        else
        {
            tween.easeType = ease != null ? (EaseType)ease : EaseType.easeOutExpo;
        }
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
        float t = time > 0f ? (elapsed - delay) / time : 1f;
        if (t < 1f)
        {
            Apply(Ease(easeType, t));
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

    // f is the eased progress (0 to 1, may overshoot); at 1 the end value is set exactly.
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

    // In/Out/InOut variants are built from one "in" curve per family: out(t) = 1 - in(1 - t).
    private static float Ease(EaseType type, float t)
    {
        string name = type.ToString();
        if (name.StartsWith("easeInOut"))
        {
            string curve = name.Substring(9);
            return t < 0.5f ? EaseIn(curve, t * 2f) / 2f : 1f - EaseIn(curve, 2f - t * 2f) / 2f;
        }
        if (name.StartsWith("easeIn"))
        {
            return EaseIn(name.Substring(6), t);
        }
        if (name.StartsWith("easeOut"))
        {
            return 1f - EaseIn(name.Substring(7), 1f - t);
        }
        if (type == EaseType.spring)
        {
            return 1f - Mathf.Pow(1f - t, 3f) * Mathf.Cos(t * Mathf.PI * 2.5f);
        }
        return t;
    }

    private static float EaseIn(string curve, float t)
    {
        switch (curve)
        {
            case "Quad":
                return t * t;
            case "Cubic":
                return t * t * t;
            case "Quart":
                return t * t * t * t;
            case "Quint":
                return t * t * t * t * t;
            case "Sine":
                return 1f - Mathf.Cos(t * Mathf.PI / 2f);
            case "Expo":
                return t == 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
            case "Circ":
                return 1f - Mathf.Sqrt(1f - t * t);
            case "Back":
                return t * t * (2.70158f * t - 1.70158f);
            case "Bounce":
                return 1f - BounceOut(1f - t);
            case "Elastic":
                return t == 0f || t == 1f ? t : -Mathf.Pow(2f, 10f * t - 10f) * Mathf.Sin((t * 10f - 10.75f) * Mathf.PI * 2f / 3f);
        }
        return t;
    }

    private static float BounceOut(float t)
    {
        if (t < 1f / 2.75f)
        {
            return 7.5625f * t * t;
        }
        if (t < 2f / 2.75f)
        {
            t -= 1.5f / 2.75f;
            return 7.5625f * t * t + 0.75f;
        }
        if (t < 2.5f / 2.75f)
        {
            t -= 2.25f / 2.75f;
            return 7.5625f * t * t + 0.9375f;
        }
        t -= 2.625f / 2.75f;
        return 7.5625f * t * t + 0.984375f;
    }
}
