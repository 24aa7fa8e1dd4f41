/*
 * Extends the menu scene for the upgrades and level select tests. Register clears
 * Upgrades2Controller.isDisable, passes BuildScene to MenuScene.Register, and builds the
 * Upgrades2, Upgrades2_Menu, Upgrades2_Preview, Skins and LevelSelect screens plus three popup
 * prefabs from named children. BuildScene gives the truck Body an animator with a state for each
 * CarTransforms name and its Reverse, adds a wheel with three upgrade models, and fills the
 * platform with level select states, five pack slots and three worlds of five levels. The tests
 * find these objects by name and by path, such as ChangingObjects_2/LvText, so renaming or moving
 * a child changes what they find.
 */
using System;
using UnityEngine;
using static MenuScene;

/// <summary>
/// What the upgrades screens and level select add to the menu scene (the truck's animated forms,
/// a menu wheel, the level select platform) and their prefabs, built with just the objects the
/// code looks up.
/// </summary>
public static class UpgradeScene
{
    /// <summary>
    /// Set by BuildScene to the scene's PopUpToRotate object after its three text children are
    /// added.
    /// </summary>
    public static GameObject levelPopup;

    public static void Register()
    {
        // isDisable is static, so each registration clears it.
        Upgrades2Controller.isDisable = false;
        // BuildScene is handed to MenuScene.Register to be run for the scene's part. The screens
        // below are built here, in Register itself.
        MenuScene.Register(BuildScene);

        GameObject u2 = Screen(MenuInterfaces.Upgrades2);
        Upgrades2Controller u2c = u2.AddComponent<Upgrades2Controller>();
        // Four covers, Cover0 to Cover3, one per truck form. The tests expect Cover1 to be shown
        // after moving to the next truck.
        u2c.coverGo = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            u2c.coverGo[i] = Child(u2, "Cover" + i);
        }
        Child(Child(u2, "AlignLeft"), "LeftSide");
        Buttons(u2, "NextCarButton_Upgrades", "SkinsButton_Upgrades2", "UpgradesButton_Upgrades2", "NextButton_Upgrades2", "BackButton_Menu");

        GameObject menu = Screen(MenuInterfaces.Upgrades2_Menu);
        GameObject quick = Child(Child(menu, "CenterElements"), "QuickSecondUpgrades");
        Button(quick, "QuickButton_Upgrades2");
        Child(quick, "QuickButtonText");
        Child(menu, "UpgradesBg", typeof(SpriteRenderer));
        Child(menu, "SkinsBg", typeof(SpriteRenderer));
        GameObject panel = Child(menu, "PrefabUpgrades");
        // Two upgrade panels, for u = 1 and 2. Each has a Locked marker and a holder whose
        // ChangingObjects_u slot holds the texts, selection mark, button and an UpgradeTexture
        // given its panel number u.
        for (int u = 1; u <= 2; u++)
        {
            Child(panel, "Upgrades_" + u + "_Locked");
            GameObject slot = Child(Child(panel, "Upgrades_" + u + "_Holder"), "ChangingObjects_" + u);
            Texts(slot, "LvText", "NameText", "NumText", "PriceText", "PowerText");
            Child(slot, "SelectedUpgrade");
            Button(slot, "UpgradeButton");
            Child(slot, "UpgradeTexture", typeof(MeshRenderer), typeof(UpgradeTexture)).GetComponent<UpgradeTexture>().upgrade = u;
        }

        GameObject preview = Screen(MenuInterfaces.Upgrades2_Preview);
        Texts(preview, "PriceNumberText", "Info", "UpgradeTitleText", "BuyButtonText");
        Child(preview, "Price");
        Buttons(preview, "CancelButton_BG", "BuyButton_BG");

        GameObject skins = Screen(MenuInterfaces.Skins);
        SkinsPrefabManager skinsManager = skins.AddComponent<SkinsPrefabManager>();
        Transform[] pages = new Transform[3];
        for (int p = 0; p < 3; p++)
        {
            pages[p] = Child(skins, "Skins" + p).transform;
        }
        // Sixteen skin holders are split over three pages: i from 0 to 5 goes to Skins0, 6 to 11
        // to Skins1, and 12 to 15 to Skins2. For example, SkinButton_10 ends up on Skins1.
        for (int i = 0; i < 16; i++)
        {
            GameObject holder = Child(pages[i < 6 ? 0 : i < 12 ? 1 : 2].gameObject, "Texture_" + i + "_ButtonHolder");
            Child(holder, "Cover");
            Button(holder, "SkinButton_" + i);
            Child(holder, "Selected");
        }
        skinsManager.skin1 = pages[0];
        skinsManager.skin2 = pages[1];
        skinsManager.skin3 = pages[2];
        // Texts returns the TextMesh it created, so a single name can be assigned straight to a
        // field.
        skinsManager.text1 = Texts(skins, "Text1");
        skinsManager.text2 = Texts(skins, "Text2");
        skinsManager.skinBg1 = Child(skins, "SkinBg1");
        skinsManager.skinBg2 = Child(skins, "SkinBg2");
        Button(skins, "NextSkin_Button");

        GameObject select = Screen(MenuInterfaces.LevelSelect);
        SelectLevelController selectController = select.AddComponent<SelectLevelController>();
        selectController.arrow1 = Child(select, "Arrow1");
        selectController.arrow2 = Child(select, "Arrow2");
        selectController.startgame = Button(select, "StartGame_Button");
        selectController.item1Price = Texts(select, "Item1Count");
        selectController.item2Price = Texts(select, "Item2Count");
        selectController.item3Price = Texts(select, "Item3Count");
        Buttons(select, "Item1", "Item2", "Item3", "NextWorldButton_LevelSelect");

        // Each popup prefab is registered under Popups/ with its script component and the button
        // the tests click to leave it.
        Buttons(Prefab("Popups/" + PopupNames.CoinNotEnough_Popup, typeof(CoinNotEnoughPopup)), "Confirm_EnterButton");
        Buttons(Prefab("Popups/" + PopupNames.QuickLevel_Popup, typeof(QuickLevelPopup)), "Quick_CancelButton");
        GameObject story = Prefab("Popups/" + PopupNames.StoryTelling_Popup, typeof(StoryTellingPopup));
        // The story text object carries both a TextMesh and a RetroPrinterScriptBasic.
        Child(story, "StoryPopupText", typeof(TextMesh), typeof(RetroPrinterScriptBasic));
        Buttons(story, "CloseButton_StoryPopup");
    }

    /// <summary>
    /// The scene's part: the truck body switches forms through "&lt;Form&gt;Reverse" and "&lt;Form&gt;"
    /// states; a wheel with its upgrade models; the platform's level select states and objects.
    /// </summary>
    static void BuildScene()
    {
        // Body has to exist in the scene MenuScene builds. Its parent also receives the Wheel.
        GameObject body = GameObject.Find("Body");
        RuntimeAnimatorController forms = new RuntimeAnimatorController("Truck");
        foreach (string form in Enum.GetNames(typeof(CarTransforms)))
        {
            // Each CarTransforms name gets two states, the form and its Reverse, and each has a
            // transition from Any keyed by the same name.
            forms.State(form, 0.3f).State(form + "Reverse", 0.3f).Transition("Any", form, form).Transition("Any", form + "Reverse", form + "Reverse");
        }
        body.AddComponent<Animator>().runtimeAnimatorController = forms;
        GameObject wheel = Child(body.transform.parent.gameObject, "Wheel", typeof(WheelComponentMenu));
        for (int u = 0; u < 3; u++)
        {
            // Three wheel models, Wheels_U0 to Wheels_U2, each with a MeshRenderer whose material
            // the tests read.
            Child(wheel, "Wheels_U" + u, typeof(MeshRenderer));
        }

        // Camera and the two cylinders are only created by name.
        new GameObject("Camera", typeof(Camera));
        new GameObject("Cylinder1ToRotate");
        new GameObject("Cylinder2ToRotate");
        levelPopup = GameObject.Find("PopUpToRotate");
        Texts(levelPopup, "PackNameText", "LevelTimeText", "LevelCoinsText");

        GameObject platform = GameObject.Find("RoundPlatform");
        // The platform's controller gets three states and three transitions from Any, keyed
        // StartCarReverse, StartReverseCylinder2 and StartSelectedLevel.
        platform.GetComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController("Idle")
            .State("Platform_Cylinder1", 1.5f).State("Platform_CylinderNo2", 0.5f).State("Platform_CylinderNo2_PopUp", 0.5f)
            .Transition("Any", "StartCarReverse", "Platform_Cylinder1")
            .Transition("Any", "StartReverseCylinder2", "Platform_CylinderNo2")
            .Transition("Any", "StartSelectedLevel", "Platform_CylinderNo2_PopUp");
        LevelSelectObjects objects = platform.AddComponent<LevelSelectObjects>();
        // Five packs. The slot objects are numbered from 0, while the Pack_ buttons are numbered
        // from 1. Each button's object also gets a MeshRenderer.
        objects.levelSelectPacks = new LevelSelectPack[5];
        for (int p = 0; p < 5; p++)
        {
            LevelSelectPack pack = objects.levelSelectPacks[p] = new LevelSelectPack();
            GameObject slot = Child(platform, "PackSlot" + p);
            pack.text = Texts(slot, "Text").gameObject;
            pack.packText = Texts(slot, "PackText").gameObject;
            pack.phaseNameText = Texts(slot, "PhaseText").gameObject;
            pack.storyText = Texts(slot, "StoryText").gameObject;
            pack.storyText2 = Texts(slot, "StoryText2").gameObject;
            pack.collider = Button(slot, "Pack_" + (p + 1)).collider;
            pack.collider.gameObject.AddComponent<MeshRenderer>();
        }
        // Three worlds with five levels each. Each level has parallel arrays of texts and locked,
        // done and selected marks, all sharing index l, with the Level_ and World_ buttons
        // numbered from 1.
        objects.levelSelectWorld = new LevelSelectWorld[3];
        for (int w = 0; w < 3; w++)
        {
            LevelSelectWorld world = objects.levelSelectWorld[w] = new LevelSelectWorld();
            GameObject slot = Child(platform, "WorldSlot" + w);
            world.titleText = Texts(slot, "Title").gameObject;
            world.bg = Button(slot, "World_" + (w + 1));
            world.bg.AddComponent<MeshRenderer>();
            world.levels = new GameObject[5];
            world.texts = new GameObject[5];
            world.locked = new GameObject[5];
            world.done = new GameObject[5];
            world.selected = new GameObject[5];
            for (int l = 0; l < 5; l++)
            {
                GameObject level = Child(slot, "LevelSlot" + l);
                world.levels[l] = Button(level, "Level_" + (l + 1));
                world.levels[l].AddComponent<MeshRenderer>();
                world.texts[l] = Texts(level, "Text").gameObject;
                world.locked[l] = Child(level, "Locked");
                world.done[l] = Child(level, "Done");
                world.selected[l] = Child(level, "Selected");
            }
        }
    }

    static void Buttons(GameObject parent, params string[] names)
    {
        foreach (string name in names)
        {
            // Only the created objects' names and parent are set here; the button setup is left to
            // MenuScene.Button.
            Button(parent, name);
        }
    }

    /// <summary>
    /// TextMesh children; returns the last.
    /// </summary>
    static TextMesh Texts(GameObject parent, params string[] names)
    {
        // Starts as null, so a call with no names returns null.
        TextMesh text = null;
        foreach (string name in names)
        {
            text = Child(parent, name, typeof(TextMesh)).GetComponent<TextMesh>();
        }
        return text;
    }
}
