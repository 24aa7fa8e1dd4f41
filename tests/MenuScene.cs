using System;
using UnityEngine;

/// <summary>
/// The menu scene "TitleScreen" and the MenuInterfaces prefabs, built in code with just the
/// objects and components the menu code looks up. Register() before StartGame(): the game then
/// lands on the title screen.
/// </summary>
public static class MenuScene
{
    /// <summary>
    /// Registers the scene (build adds more scene objects) and the TitleScreen, NavigationBar and
    /// Upgrades1 prefabs; clears the game's static menu state a previous test may have left.
    /// </summary>
    public static void Register(Action build = null)
    {
        MenuCarTransformManager.currentTransform = 0;
        TransformController.onCarAnimationComplete = null;
        TransformController.onCarAnimationReverseComplete = null;
        PurchaseManager.onPurchase = null;
        PurchaseManager.giftPos = 0;
        PurchaseManager.buttonType = 1;
        PurchaseManager.priceOpacity = 255;
        PurchaseManager.cheatBuy = true;
        Engine.RegisterScene(SceneNames.TitleScreen.ToString(), () =>
        {
            new GameObject("MenuScriptsHolder").AddComponent<MenuController>();
            Animated(new GameObject("MenuCamera"), Enum.GetNames(typeof(AnimTriggers)));
            Animated(new GameObject("RoundPlatform"), Enum.GetNames(typeof(AnimTriggers)));
            Animated(new GameObject("Logo_Trucksform_2"), "StartLogo", "ReverseLogo");
            foreach (string name in new[] { "Projector", "LevelSelect_CylinderNo1", "LevelSelect_CylinderNo2", "PopUpToRotate" })
            {
                new GameObject(name);
            }
            GameObject body = Child(Child(new GameObject("Truck_Holder"), "Truck"), "Body", typeof(TruckUpgradeCheck));
            Child(body, "Truck0", typeof(SkinnedMeshRenderer));
            new GameObject("PurchaseManager").AddComponent<PurchaseManager>();
            if (build != null)
            {
                build();
            }
        });

        GameObject title = Screen(MenuInterfaces.TitleScreen);
        TitleScreenController titleController = title.AddComponent<TitleScreenController>();
        titleController.aboutus = Button(title, AllButtons.AboutUsButton_TitleScreen.ToString());
        titleController.moregames = Button(title, AllButtons.MoreGameButton_TitleScreen.ToString());
        foreach (AllButtons button in new[] { AllButtons.PlayButton_TitleScreen, AllButtons.SettingsButton_TitleScreen, AllButtons.RewardButton_TitleScreen })
        {
            Button(title, button.ToString());
        }

        GameObject bar = Screen(MenuInterfaces.NavigationBar);
        NavigationBarScript barScript = bar.AddComponent<NavigationBarScript>();
        barScript.money = Child(bar, "Money").transform;
        barScript.shop = Child(bar, "Shop").transform;
        foreach (string name in new[] { "CoinsText", "TruckNameText", "CurUpgradeText", "PathText" })
        {
            Child(bar, name, typeof(TextMesh));
        }

        GameObject upgrades = Screen(MenuInterfaces.Upgrades1);
        Upgrades1Controller upgradesController = upgrades.AddComponent<Upgrades1Controller>();
        upgradesController.grid1 = Child(upgrades, "Grid1", typeof(UIGrid)).GetComponent<UIGrid>();
        upgradesController.grid2 = Child(upgrades, "Grid2", typeof(UIGrid)).GetComponent<UIGrid>();
        upgradesController.gifts = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            upgradesController.gifts[i] = Button((i < 3 ? upgradesController.grid1 : upgradesController.grid2).gameObject, "Gift" + (i + 1) + "_Button");
        }
        upgradesController.coverGo = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            upgradesController.coverGo[i] = Child(upgrades, "Cover" + i);
        }
        upgradesController.vipreward = Button(upgrades, AllButtons.GainVipReward_Button.ToString());
        foreach (string name in "BackButton_Menu Navi_Shop_Button NextButton_Upgrades UpgradeButton_Upgrades SignUpButton_Upgrades NextCarButton_Upgrades PreviousCarButton_Upgrades Normal_0_Trans_Button Gun_1_Trans_Button Drill_2_Trans_Button Helicopter_3_Trans_Button".Split(' '))
        {
            Button(upgrades, name);
        }
    }

    /// <summary>
    /// A registered prefab root at path (the name is its last part) with the given components.
    /// </summary>
    public static GameObject Prefab(string path, params Type[] components)
    {
        GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1), components);
        Resources.Register(path, go);
        return go;
    }

    /// <summary>
    /// A MenuInterfaces prefab whose animator takes StartAnimation and ReverseAnimation.
    /// </summary>
    public static GameObject Screen(MenuInterfaces screen)
    {
        return Animated(Prefab("MenuInterfaces/" + screen), "StartAnimation", "ReverseAnimation");
    }

    public static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        GameObject child = new GameObject(name, components);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// A button: on the Buttons layer with a unit box collider.
    /// </summary>
    public static GameObject Button(GameObject parent, string name)
    {
        GameObject button = Child(parent, name, typeof(BoxCollider));
        button.layer = LayerMask.NameToLayer("Buttons");
        return button;
    }

    /// <summary>
    /// Gives go an animator where each trigger leads, from any state, to a one-second state of
    /// the same name.
    /// </summary>
    public static GameObject Animated(GameObject go, params string[] triggers)
    {
        RuntimeAnimatorController controller = new RuntimeAnimatorController("Idle");
        foreach (string trigger in triggers)
        {
            controller.State(trigger, 1f).Transition("Any", trigger, trigger);
        }
        (go.GetComponent<Animator>() ?? go.AddComponent<Animator>()).runtimeAnimatorController = controller;
        return go;
    }

    /// <summary>
    /// A button up on the scene object of that name, through InputManager's event.
    /// </summary>
    public static void Click(string name)
    {
        GameManager.Instance.GetInputManager().TriggerButtonUpEvent(GameObject.Find(name));
    }

    /// <summary>
    /// The Android side's answer to a paid purchase.
    /// </summary>
    public static void Pay()
    {
        GameObject.Find("PurchaseManager").GetComponent<PurchaseManager>().OnPurchase();
    }
}
