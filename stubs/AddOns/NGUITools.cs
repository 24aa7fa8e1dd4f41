// Small working replacement for NGUI's NGUITools: only AddChild, which instantiates a prefab under a parent.
using UnityEngine;

public static class NGUITools
{
    // The copy sits at the parent's origin, unrotated, at scale one, on the parent's layer; null when there is no prefab.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        if (prefab == null)
        {
            return null;
        }
        GameObject child = (GameObject)Object.Instantiate(prefab);
        if (parent != null)
        {
            Transform t = child.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            child.layer = parent.layer;
        }
        return child;
    }
}
