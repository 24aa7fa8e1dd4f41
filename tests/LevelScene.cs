using System;
using UnityEngine;
using Xunit;

/// <summary>
/// A level as the level select starts it: scene Pack0_World0_Level0 with the level's scripts and
/// the truck, the prefabs the level loads (interfaces, popups, effects, arrow), loaded through the
/// loader; helpers to play it.
/// </summary>
public abstract class LevelScene : GameTest
{
    protected const string Scene = "Pack0_World0_Level0";
    protected static readonly string[] Parts = { "Normal", "Gun", "Drill", "Helicopter" };
    protected GameObject truck;

    protected static LevelController Level
    {
        get { return LevelController.Instance; }
    }

    protected static IInput Buttons
    {
        get { return GameManager.Instance.GetInputManager(); }
    }

    protected static GameObject Go(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        return go;
    }

    protected static TextMesh Text(string name)
    {
        return GameObject.Find(name).GetComponent<TextMesh>();
    }

    /// <summary>
    /// Starts the game, loads the level (setup sees its LevelController first) and, unless told
    /// not to, runs the countdown out.
    /// </summary>
    protected void Play(bool animated = false, Action<LevelController> setup = null, bool countdown = true)
    {
        // Listeners an earlier test's screens left when the engine's reset ended them.
        LevelController.onCarScriptChanged = null;
        GenericCar.onLifeChanged = null;
        TransformController.onCarAnimationComplete = null;
        TransformController.onCarAnimationReverseComplete = null;
        StartGame();
        Register();
        Engine.RegisterScene(Scene, () => Build(animated, setup));
        GameStatus.currentLevel = Scene;
        Status.SetCurrentLevel(0, 0, 0);
        Load(Scene);
        if (countdown)
        {
            Assert.True(Engine.RunUntil(() => !Level.isCounting));
            Engine.Frame();
        }
    }

    /// <summary>
    /// Through the loader, as the level select does, or by what start does; until the loader
    /// reports the scene loaded.
    /// </summary>
    protected static void Load(string scene, Action start = null)
    {
        string loaded = null;
        GameManager.Instance.GetAssetLoader().onInterfaceWasLoaded += name => loaded = name;
        if (start == null)
        {
            GameManager.Instance.GetAssetLoader().LoadNewScene(scene, true, LoadingDirection.Default);
        }
        else
        {
            start();
        }
        Assert.True(Engine.RunUntil(() => loaded == scene));
    }

    /// <summary>
    /// A button of the scene or, for the popups' buttons, one of that name; down and up (a few
    /// frames on, so that a popup just opened takes clicks).
    /// </summary>
    protected static void Click(string name)
    {
        Engine.Frames(3);
        GameObject button = GameObject.Find(name) ?? new GameObject(name);
        Buttons.TriggerButtonDownEvent(button);
        Buttons.TriggerButtonUpEvent(button);
        Engine.Frame();
    }

    /// <summary>
    /// A tap on the screen over the button, as the GUI camera sees it.
    /// </summary>
    protected static void Tap(string name)
    {
        Input.mousePosition = CameraManagerGlobal.guiCamera.WorldToScreenPoint(GameObject.Find(name).transform.position);
        Input.SetButton("Fire1", true);
        Engine.Frame();
        Input.SetButton("Fire1", false);
        Engine.Frame();
    }

    /// <summary>
    /// A trigger of the level (a collectable, the finish...) at x.
    /// </summary>
    protected static GameObject Place(string tag, string name, float x)
    {
        GameObject thing = Go(name, null, typeof(BoxCollider));
        thing.tag = tag;
        thing.GetComponent<Collider>().isTrigger = true;
        thing.transform.position = new Vector3(x, 0, 0);
        return thing;
    }

    /// <summary>
    /// Puts the truck on a level object: the engine finds the contact, the next frame shows it.
    /// </summary>
    protected void Touch(GameObject thing)
    {
        truck.transform.position = thing.transform.position;
        Engine.Frames(2);
    }

    /// <summary>
    /// The scripts object, the truck (body with its upgrades and form animator, damage points and
    /// body colliders per form, target finders, wheels with their colliders).
    /// </summary>
    void Build(bool animated, Action<LevelController> setup)
    {
        LevelController level = Go("LevelScripts", null, typeof(LevelController)).GetComponent<LevelController>();
        if (setup != null)
        {
            setup(level);
        }
        truck = Go("Truck", null, typeof(Rigidbody), typeof(BoxCollider), typeof(IntitializeWheels), typeof(CarScriptsManager), typeof(CarTransformManager), typeof(PlayerInputView));
        GameObject body = Go("Body", truck, typeof(TruckUpgradeCheck), typeof(TransformController));
        Go("Truck_U0", body, typeof(SkinnedMeshRenderer));
        if (animated)
        {
            RuntimeAnimatorController forms = new RuntimeAnimatorController("Truck");
            foreach (CarTransforms form in Enum.GetValues(typeof(CarTransforms)))
            {
                forms.State(form + "Reverse", 0.5f).State(form.ToString(), 0.5f)
                    .Transition("Any", form + "Reverse", form + "Reverse").Transition("Any", form.ToString(), form.ToString());
            }
            body.AddComponent<Animator>().runtimeAnimatorController = forms;
        }
        foreach (string holder in new[] { "RayCastDamageDestination", "BodyCollider" })
        {
            GameObject parts = Go(holder, truck);
            foreach (string part in Parts)
            {
                Go(part, parts);
            }
        }
        foreach (string child in new[] { "FindTargetGun", "FindTargetDrill", "CenterOfMass" })
        {
            Go(child, truck);
        }
        IntitializeWheels wheels = truck.GetComponent<IntitializeWheels>();
        wheels.wheelsParent = Go("Wheels", truck).transform;
        Transform[] holders = new Transform[4];
        Collider[] colliders = new Collider[4];
        for (int i = 0; i < 4; i++)
        {
            holders[i] = Go("Wheel" + i, wheels.wheelsParent.gameObject).transform;
            Go("Wheels_U0", holders[i].gameObject, typeof(MeshRenderer));
            Go("Heli_U0", holders[i].gameObject);
            colliders[i] = Go("WheelCollider" + i, truck, typeof(SphereCollider)).GetComponent<Collider>();
        }
        wheels.wheelsFL = holders[0];
        wheels.wheelsFR = holders[1];
        wheels.wheelsRL = holders[2];
        wheels.wheelsRR = holders[3];
        wheels.wheelsFLCollider = colliders[0];
        wheels.wheelsFRCollider = colliders[1];
        wheels.wheelsRLCollider = colliders[2];
        wheels.wheelsRRCollider = colliders[3];
    }

    /// <summary>
    /// The prefabs: the in-game interface, the countdown, the game-over interface, the end and
    /// pause popups, the items' effects and the tutorial arrow.
    /// </summary>
    static void Register()
    {
        Resources.Register("Interfaces/InGameInterface", Hud());
        Resources.Register("Interfaces/TimeCounter", new GameObject("TimeCounter"));
        Resources.Register("Interfaces/GameOver", Go("GameOver", null, typeof(GameOverView), typeof(GenericInterfaceController)));
        Resources.Register("Popups/" + PopupNames.InGameMenu_Popup, Go("Menu", null, typeof(InGameMenuPopup)));
        Resources.Register("Popups/" + PopupNames.LevelFailedContinue_Popup, Go("OutOfTime", null, typeof(OutOfTimePopup)));
        Resources.Register("Popups/" + PopupNames.GameCompleted_Popup, Go("GameDone", null, typeof(InGameGameCompletedPopUp)));
        GameObject completed = Go("Completed", null, typeof(InGameLevelCompletedPopUp));
        foreach (string text in new[] { "ExperienceValueText", "CoinsValueText", "TotalCoinsValueText" })
        {
            Go(text, completed, typeof(TextMesh));
        }
        Resources.Register("Popups/" + PopupNames.LevelCompleted_Popup, completed);
        foreach (string path in new[] { "Effects/HpEffect", "Effects/TimeEffect", "Arrow/ArrowHolder_InGame" })
        {
            Resources.Register(path, new GameObject(path.Substring(path.IndexOf('/') + 1)));
        }
    }

    /// <summary>
    /// The in-game interface: texts, item masks, the transform buttons (GunButton, DrillButton,
    /// HelicopterButton with icons, pulsing off), the fire button, the tilt slider.
    /// </summary>
    static GameObject Hud()
    {
        GameObject hud = Go("InGameInterface", null, typeof(InGameInterfaceView), typeof(InGameInterfaceController));
        InGameInterfaceController controller = hud.GetComponent<InGameInterfaceController>();
        foreach (string text in new[] { "CoinsText", "HealthText", "TimeText", "Item1Num", "Item2Num", "Item3Num", "PowerEffectText" })
        {
            Go(text, hud, typeof(TextMesh));
        }
        for (int i = 1; i <= 3; i++)
        {
            Go("IconMask" + i, hud, typeof(RectMaskEffect));
        }
        Go("HUDEffect", hud);
        Go(AllButtons.FireButton_InGameInterface.ToString(), hud);
        for (int i = 0; i < 3; i++)
        {
            controller.buttons[i] = Go(((TransformButtons)(i + 1)).ToString(), hud, typeof(ScaleTransformButton), typeof(BoxCollider));
            controller.buttons[i].layer = LayerMask.NameToLayer("Buttons");
            controller.buttons[i].transform.position = new Vector3(i * 2, 0, 10);
            controller.buttons[i].GetComponent<ScaleTransformButton>().enabled = false;
            controller.buttonIcons[i] = Go("Icon", controller.buttons[i], typeof(SpriteRenderer));
        }
        controller.buttonSprites = Array.ConvertAll(Enum.GetNames(typeof(CarTransforms)), name => new Sprite { name = name });
        controller.fireButtonIcon1 = Go("FireIcon1", hud, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        controller.fireButtonIcon2 = Go("FireIcon2", hud, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        controller.fireIcon = new Sprite { name = "Fire" };
        controller.chopperIcon = new Sprite { name = "Chopper" };
        controller.leftArrow = Go("LeftArrow", hud);
        controller.rightArrow = Go("RightArrow", hud);
        controller.damageIndicator = Go("DamageIndicator", hud);
        controller.damageIndicator.SetActive(false);
        controller.change = Color.red;
        controller.normal = Color.white;
        SliderPlayerController slider = Go("TiltSlider", hud, typeof(SliderPlayerController)).GetComponent<SliderPlayerController>();
        slider.slideButton = Go("Slide", slider.gameObject);
        slider.leftButton = Go("SlideLeft", slider.gameObject);
        slider.rightButton = Go("SlideRight", slider.gameObject);
        return hud;
    }
}
