using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the start-up and services tests: the game's log lines, and small builders of the
/// objects a scene or prefab would hold.
/// </summary>
public abstract class StartupTest : GameTest
{
    protected readonly List<string> log = new List<string>();

    protected StartupTest()
    {
        Debug.onLog = log.Add;
    }

    public override void Dispose()
    {
        Debug.onLog = null;
        base.Dispose();
    }

    protected static GameObject Make(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        return go;
    }

    /// <summary>A button on the Buttons layer with a unit box collider, at a world position.</summary>
    protected static GameObject Button(string name, Vector3 position, GameObject parent = null)
    {
        GameObject button = Make(name, parent);
        button.layer = LayerMask.NameToLayer("Buttons");
        button.AddComponent<BoxCollider>();
        button.transform.position = position;
        return button;
    }

    /// <summary>Clicks a button by name through InputManager's events, then lets frames run.</summary>
    protected static void Click(string name)
    {
        GameManager.Instance.GetInputManager().TriggerButtonUpEvent(GameObject.Find(name) ?? new GameObject(name));
        Engine.Frames(3);
    }

    /// <summary>Holds (or releases) the mouse over a world point seen by the GUI camera, for one frame.</summary>
    protected static void Mouse(Vector3 world, bool held)
    {
        Input.mousePosition = CameraManagerGlobal.guiCamera.WorldToScreenPoint(world);
        Input.SetButton("Fire1", held);
        Engine.Frame();
    }
}
