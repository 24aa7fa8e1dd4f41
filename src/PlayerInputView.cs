/*
 * Turns in-game HUD button events and keyboard keys into control events on the player input
 * controller, and handles the buttons that switch the vehicle's transform. InitiatePlayerInput
 * starts a coroutine that waits for the input manager and asset loader and subscribes to their
 * events. Once the interface has loaded, press, release and transform-signal handlers are
 * attached. Transform clicks are accepted only between a completed car animation (CarAnimation)
 * and the next accepted click. After a transform, ChangeButton renames the clicked button and
 * swaps the icons.
 */
using System.Collections;
using UnityEngine;

public class PlayerInputView : MonoBehaviour
{
    public Sprite[] buttonSprites;
    public GameObject[] buttons = new GameObject[3];
    public GameObject[] buttonIcons = new GameObject[3];
    /// <summary>
    /// Default button names, restored by index in ChangeButton, so slot i of buttons must match
    /// entry i here.
    /// </summary>
    string[] initialNames = new string[]{"GunButton","DrillButton","HelicopterButton"};
    /// <summary>
    /// One-based number of the current transform, set from CarAnimation's zero-based index and
    /// compared with the digit keys in Update. Static, so every instance shares it.
    /// </summary>
    static public int currentTransformTaste = 1;
    IInput inputManager;
    IPlayerInput playerInputController;
    ILoader assetsLoader;
    SliderPlayerController accelerationSlider;
    /// <summary>
    /// Guards EnableInterface and DisableInterface so each handler is added once and removed once;
    /// a C# event subscribed twice would fire the handler twice.
    /// </summary>
    bool playerInputViewIsActive;
    /// <summary>
    /// The transform button last accepted in PerformButtonClickActions; ChangeButton does nothing
    /// until it is set.
    /// </summary>
    GameObject currentTransformButton;
    InGameInterfaceController inGameInterfaceController;
    bool showFireTutorial;
    bool showChopperTutorial;
    bool showDrillTutorial;
    /// <summary>
    /// Tracks whether PerformButtonClickActions is attached to onButtonDown, so add and remove stay
    /// paired.
    /// </summary>
    bool clickActionsActive;
    /// <summary>
    /// Entry point: stores the controller that later receives every pressed, released and clicked
    /// event, then starts asynchronous setup.
    /// </summary>
    public void InitiatePlayerInput(IPlayerInput inputController)
    {
        playerInputController = inputController;
        StartCoroutine(InitializedScripts());
    }

    IEnumerator InitializedScripts()
    {
        inputManager = Singleton<GameManager>.Instance.GetInputManager();
        assetsLoader = Singleton<GameManager>.Instance.GetAssetLoader();
        // The GameManager may not have created these services yet, so each one is polled once per
        // frame until it is non-null.
        while (inputManager == null) { inputManager = Singleton<GameManager>.Instance.GetInputManager();yield return null; }
        while (assetsLoader == null) { assetsLoader = Singleton<GameManager>.Instance.GetAssetLoader();yield return null; }
        showFireTutorial = Singleton<GameManager>.Instance.GetGameStatus().savedProperties.showFireTutorial;
        showChopperTutorial = Singleton<GameManager>.Instance.GetGameStatus().savedProperties.showChopperTutorial;
        inputManager.SetCamera(CameraManagerGlobal.guiCamera);
        // Handlers are attached only after both services exist, since the loader and input manager
        // are used inside them.
        assetsLoader.onInterfaceWasLoaded += AllWasLoaded;
        TransformController.onCarAnimationComplete += CarAnimation;
        TransformController.onCarAnimationReverseComplete += ChangeButton;
    }

    void AllWasLoaded(string currentInterface)
    {
        // Removes itself so the interface is enabled only on the first load notification.
        assetsLoader.onInterfaceWasLoaded -= AllWasLoaded;
        EnableInterface();
    }

    /// <summary>
    /// Must run before ActivateButtonSignal or ChangeButton, because both read
    /// inGameInterfaceController and the arrays copied from the spawned interface clone here.
    /// </summary>
    public void InitializeButtonTransform()
    {
        inGameInterfaceController = GameObject.Find("InGameInterface(Clone)").GetComponent<InGameInterfaceController>();
        buttons = GameObject.Find("InGameInterface(Clone)").GetComponent<InGameInterfaceController>().buttons;
        buttonIcons = GameObject.Find("InGameInterface(Clone)").GetComponent<InGameInterfaceController>().buttonIcons;
        buttonSprites = GameObject.Find("InGameInterface(Clone)").GetComponent<InGameInterfaceController>().buttonSprites;
    }

    void EnableInterface()
    {
        if (!playerInputViewIsActive)
        {
            playerInputViewIsActive = true;
            inputManager.onButtonPressed += PerformButtonPressedActions;
            inputManager.onButtonUp += PerformButtonUpActions;
            GenericCar.onNextTransform += ActivateButtonSignal;
        }
    }

    void DisableInterface()
    {
        if (playerInputViewIsActive)
        {
            playerInputViewIsActive = false;
            inputManager.onButtonPressed -= PerformButtonPressedActions;
            inputManager.onButtonUp -= PerformButtonUpActions;
            TransformController.onCarAnimationComplete -= CarAnimation;
            TransformController.onCarAnimationReverseComplete -= ChangeButton;
            GenericCar.onNextTransform -= ActivateButtonSignal;
        }
        // Runs even when the interface was already inactive, so click handling is also cleared.
        RemoveClickActions();
    }

    void ActivateButtonSignal(TransformMode transformMode)
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            // Matching is by substring: for a mode whose ToString is "Gun", the button named
            // "GunButton" matches, while the others are reset.
            if (buttons[i].name.Contains(transformMode.ToString()))
            {
                // The matching button gets its scaling component enabled and the "change" tint;
                // every other button is reset to default scale and the "normal" tint.
                buttons[i].GetComponent<ScaleTransformButton>().enabled = true;
                SpriteRenderer[] sprites = buttons[i].GetComponentsInChildren<SpriteRenderer>();
                for (int j = 0; j < sprites.Length; j++)
                {
                    sprites[j].color = inGameInterfaceController.change;
                }
            }
            else
            {
                buttons[i].GetComponent<ScaleTransformButton>().SetDefaultScale();
                SpriteRenderer[] sprites = buttons[i].GetComponentsInChildren<SpriteRenderer>();
                for (int j = 0; j < sprites.Length; j++)
                {
                    sprites[j].color = inGameInterfaceController.normal;
                }
            }
        }
    }

    void CarAnimation(int currentTransform)
    {
        // Converts the zero-based transform index to the one-based value used by Update; an index
        // of 0 becomes 1, so the Alpha1 key is then ignored.
        currentTransformTaste = currentTransform + 1;
        // Restores normal speed and slow motion off before transform clicks are accepted again.
        Time.timeScale = 1;
        GameManager.useSlowMotion = false;
        AddClickActions();
    }

    void AddClickActions()
    {
        // Prevents a second subscription when CarAnimation fires again before a click has removed
        // the handler.
        if (clickActionsActive == false)
        {
            DebugMessages.Write("ADD perform click actions");
            clickActionsActive = true;
            inputManager.onButtonDown += PerformButtonClickActions;
        }
    }

    void RemoveClickActions()
    {
        if (clickActionsActive == true)
        {
            DebugMessages.Write("REMOVE perform click actions");
            clickActionsActive = false;
            inputManager.onButtonDown -= PerformButtonClickActions;
        }
    }

    /// <summary>
    /// Called after the reverse car animation. currentTransformButton is the slot that was clicked,
    /// and it becomes the Truck button unless it already was.
    /// </summary>
    void ChangeButton(int currentTransform, int oldTransform)
    {
        if (currentTransformButton != null)
        {
            currentTransformButton.GetComponent<ScaleTransformButton>().SetDefaultScale();
            bool renameToTruck = true;
            // Example: if "GunButton" was clicked, all names are reset, then that slot is renamed
            // "TruckButton". If "TruckButton" was clicked, the slot just gets its default name
            // back.
            if (currentTransformButton.name.Contains(CarTransforms.Truck.ToString()))
            {
                renameToTruck = false;
            }

            // Writes initialNames.Length entries into buttons, so buttons must hold at least that
            // many.
            for (int i = 0; i < initialNames.Length; i++)
            {
                buttons[i].name = initialNames[i];
            }

            if (renameToTruck == true)
            {
                currentTransformButton.name = CarTransforms.Truck.ToString() + "Button";
            }

            // Each button takes the sprite whose name appears in its new name. buttonIcons is
            // indexed in parallel with buttons, and every match also resets scale and tint.
            for (int i = 0; i < buttons.Length; i++)
            {
                for (int j = 0; j < buttonSprites.Length; j++)
                {
                    if (buttons[i].name.Contains(buttonSprites[j].name))
                    {
                        buttonIcons[i].GetComponent<SpriteRenderer>().sprite = buttonSprites[j];
                        buttons[i].GetComponent<ScaleTransformButton>().SetDefaultScale();
                        SpriteRenderer[] sprites = buttons[i].GetComponentsInChildren<SpriteRenderer>();
                        for (int k = 0; k < sprites.Length; k++)
                        {
                            sprites[k].color = inGameInterfaceController.normal;
                        }
                    }
                }
            }

            // Sets the fire-button icons and the left and right arrows to suit the new transform.
            // Helicopter shows the chopper icon and hides the arrows, Gun shows the fire icon,
            // Drill and Truck clear the icon.
            if (currentTransform == (int)CarTransforms.Helicopter)
            {
                inGameInterfaceController.fireButtonIcon1.sprite = inGameInterfaceController.chopperIcon;
                inGameInterfaceController.fireButtonIcon2.sprite = inGameInterfaceController.chopperIcon;
                inGameInterfaceController.leftArrow.SetActive(false);
                inGameInterfaceController.rightArrow.SetActive(false);
                if (showChopperTutorial)
                {
                    Debug.Log("ShowTutorial");
                    showChopperTutorial = false;
                }
            }

            if (currentTransform == (int)CarTransforms.Gun)
            {
                inGameInterfaceController.fireButtonIcon1.sprite = inGameInterfaceController.fireIcon;
                inGameInterfaceController.fireButtonIcon2.sprite = inGameInterfaceController.fireIcon;
                inGameInterfaceController.leftArrow.SetActive(true);
                inGameInterfaceController.rightArrow.SetActive(true);
            }

            if (currentTransform == (int)CarTransforms.Drill)
            {
                inGameInterfaceController.fireButtonIcon1.sprite = null;
                inGameInterfaceController.fireButtonIcon2.sprite = null;
                inGameInterfaceController.leftArrow.SetActive(true);
                inGameInterfaceController.rightArrow.SetActive(true);   
            }

            if (currentTransform == (int)CarTransforms.Truck)
            {
                inGameInterfaceController.fireButtonIcon1.sprite = null;
                inGameInterfaceController.fireButtonIcon2.sprite = null;
                inGameInterfaceController.leftArrow.SetActive(true);
                inGameInterfaceController.rightArrow.SetActive(true);
            }


            // Re-reads the saved flag, so the one-time gun tutorial can be scheduled again if the
            // saved state still asks for it.
            showFireTutorial = Singleton<GameManager>.Instance.GetGameStatus().savedProperties.showFireTutorial;
        }
    }

    void OnDisable()
    {
        DisableInterface();
    }

    void OnDestroy()
    {
        // assetsLoader is only set once the setup coroutine has run, so it may still be null here.
        if (assetsLoader != null)
            assetsLoader.onInterfaceWasLoaded -= AllWasLoaded;
        // These are static events, so they would keep calling this component after it is destroyed
        // unless they are detached.
        TransformController.onCarAnimationComplete -= CarAnimation;
        TransformController.onCarAnimationReverseComplete -= ChangeButton;
    }

    /// <summary>
    /// Handles taps on the transform buttons by comparing the button's current name, which
    /// ChangeButton rewrites, with the TransformButtons names. An accepted tap plays a sound,
    /// records the button, sends the transform key and detaches this handler until the next
    /// CarAnimation.
    /// </summary>
    void PerformButtonClickActions(GameObject button)
    {
        DebugMessages.Write("PerformButtonClickActions" + button.name);
        // Truck is accepted only outside any tutorial and while no "TimeCounter(Clone)" object
        // exists.
        if (button.name == TransformButtons.TruckButton.ToString() && Singleton<LevelController>.Instance.WhatTutorialType == TutorialType.tutorial_none&&!GameObject.Find("TimeCounter(Clone)"))
        {
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.HUD_ButtonTransform);
            currentTransformButton = button;
            playerInputController.TriggerScreenControllClickedEvent(Keys.transformTruck);
            RemoveClickActions();
        }

        if (button.name == TransformButtons.GunButton.ToString())
        {
            bool isOk = false;
            // While the saved fire tutorial is pending, Gun is accepted only during the gun
            // tutorial step, which also removes the arrow and ends that step. Otherwise it is
            // accepted only outside any tutorial.
            if (Singleton<GameManager>.Instance.GetGameStatus().savedProperties.showFireTutorial)
            {
                if (Singleton<LevelController>.Instance.WhatTutorialType == TutorialType.tutorial_gun)
                {
                    Singleton<LevelController>.Instance.tutorialManager.DestroyFireArrow();
                    Singleton<LevelController>.Instance.GoOnGameExitTutorial();
                    isOk = true;

                }
            }
            else 
            if(Singleton<LevelController>.Instance.WhatTutorialType == TutorialType.tutorial_none)
            {
                isOk = true;

            }

            if (isOk&&!GameObject.Find("TimeCounter(Clone)"))
            {

                // Schedules the fire-tutorial step once, two seconds later. Invoke runs on scaled
                // time and calls the method by its string name.
                if (showFireTutorial)
                {
                    Invoke("LasterShowGun", 2f);
                    showFireTutorial = false;
                }
                Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.HUD_ButtonTransform);                
                currentTransformButton = button;
                playerInputController.TriggerScreenControllClickedEvent(Keys.transformGun);
                RemoveClickActions();
            }
            
         }

        if (button.name == TransformButtons.DrillButton.ToString())
        {
            bool isOk = false;
            // Same gating as Gun, except that accepting during the drill tutorial clears the saved
            // drill flag.
            if (Singleton<GameManager>.Instance.GetGameStatus().savedProperties.showDrillTutorial)
            {
                if (Singleton<LevelController>.Instance.WhatTutorialType == TutorialType.tutorial_drill)
                {
                    Singleton<GameManager>.Instance.GetGameStatus().savedProperties.showDrillTutorial = false;
                    Singleton<LevelController>.Instance.GoOnGameExitTutorial();
                    isOk = true;
                }
            }
            else
            if (Singleton<LevelController>.Instance.WhatTutorialType == TutorialType.tutorial_none)
            {
                isOk = true;
            }
            if (isOk&&!GameObject.Find("TimeCounter(Clone)"))
            {
                Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.HUD_ButtonTransform);
                currentTransformButton = button;
                playerInputController.TriggerScreenControllClickedEvent(Keys.transformDrill);
                RemoveClickActions();
            }
         }

        if (button.name == TransformButtons.HelicopterButton.ToString())
        {
            bool isOk = false;
            // While the saved chopper flag is set, Helicopter is accepted whatever the tutorial
            // type is; the flag is cleared and the "up" tutorial step is scheduled for two seconds
            // later.
            if (Singleton<GameManager>.Instance.GetGameStatus().savedProperties.showChopperTutorial)
            {
                    Singleton<GameManager>.Instance.GetGameStatus().savedProperties.showChopperTutorial = false;
                    Singleton<LevelController>.Instance.GoOnGameExitTutorial();
                Invoke("LasterShowUp", 2.0f);
                    isOk = true;
            }
            else
            if (Singleton<LevelController>.Instance.WhatTutorialType == TutorialType.tutorial_none)
            {
                isOk = true;
            }
            if (isOk&&!GameObject.Find("TimeCounter(Clone)"))
            {
                Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.HUD_ButtonTransform);             
                currentTransformButton = button;
                playerInputController.TriggerScreenControllClickedEvent(Keys.Helicopter);
                RemoveClickActions();
            }
        }   
    }

    /// <summary>
    /// Starts the fire tutorial step; the tutorial_fire type set here is what
    /// PerformButtonPressedActions checks when fire is pressed.
    /// </summary>
    void LasterShowGun()
    { 
        Singleton<LevelController>.Instance.ShowFireArrow();
        Singleton<LevelController>.Instance.WhatTutorialType = TutorialType.tutorial_fire;
        Singleton<LevelController>.Instance.GunGameTutorial();

    }
    void LasterShowUp()
    {
        Singleton<LevelController>.Instance.ShowUpArrow();
        Singleton<LevelController>.Instance.WhatTutorialType = TutorialType.tutorial_up;
        Singleton<LevelController>.Instance.InGameTutorial();

    }
    /// <summary>
    /// Called while a HUD button is held, and maps each control button name to its key's pressed
    /// event. Fire also advances the fire or up tutorial step.
    /// </summary>
    void PerformButtonPressedActions(Object button)
    {
        DebugMessages.Write(" pressed action " + button.name);

       

        if (button.name == AllButtons.AccelerationButton_InGameInterface.ToString())
        {
            playerInputController.TriggerScreenControllPressedEvent(Keys.up);
        }
        if (button.name == AllButtons.BrakeButton_InGameInterface.ToString())
        {
            playerInputController.TriggerScreenControllPressedEvent(Keys.down);
        }
        if (button.name == AllButtons.BackButton_InGameInterface.ToString())
        {
            playerInputController.TriggerScreenControllPressedEvent(Keys.left);
        }
        if (button.name == AllButtons.FrontButton_InGameInterface.ToString())
        {
            playerInputController.TriggerScreenControllPressedEvent(Keys.right);
        }
        if (button.name == AllButtons.FireButton_InGameInterface.ToString())
        {
            playerInputController.TriggerScreenControllPressedEvent(Keys.fire);

            // Ending the fire tutorial restores normal time and runs the player's move for one
            // second through autoAddForceLeft.
            if (Singleton<LevelController>.Instance.IsTutorial && Singleton<LevelController>.Instance.WhatTutorialType == TutorialType.tutorial_fire)
            {
                Time.timeScale = 1;
           
                Singleton<LevelController>.Instance.GoOnGameExitTutorial();
                StartCoroutine(autoAddForceLeft(1));
            }
            else
            if (Singleton<LevelController>.Instance.IsTutorial && Singleton<LevelController>.Instance.WhatTutorialType == TutorialType.tutorial_up)
            {
                Singleton<LevelController>.Instance.ResumeWithScale();
                Singleton<LevelController>.Instance.GoOnGameExitWithOutTutorial();
                Singleton<LevelController>.Instance.tutorialManager.DestoryArrawUp();

            }
        }			
    }

    /// <summary>
    /// Sends a move with right set once per frame until the summed frame time exceeds the given
    /// time. At 60 fps and a time of 1, that is about 61 frames.
    /// </summary>
    IEnumerator autoAddForceLeft(float time)
    {
        float timeCurrent = 0;
        while(timeCurrent <= time)
        {
            UserInput ui = new UserInput();
            ui.right = true;
            Singleton<LevelController>.Instance.GetPlayerController().Move(ui);

            timeCurrent += Time.deltaTime;
            yield return null;
        }
    
    
    }

    /// <summary>
    /// Mirror of PerformButtonPressedActions that sends the released event for the same buttons.
    /// </summary>
    void PerformButtonUpActions(Object button)
    {
        if (button.name == AllButtons.AccelerationButton_InGameInterface.ToString())
        {
            playerInputController.TriggerScreenControllReleasedEvent(Keys.up);
        }
        if (button.name == AllButtons.BrakeButton_InGameInterface.ToString())
        {
            playerInputController.TriggerScreenControllReleasedEvent(Keys.down);
        }
        if (button.name == AllButtons.BackButton_InGameInterface.ToString())
        {
            playerInputController.TriggerScreenControllReleasedEvent(Keys.left);
        }
        if (button.name == AllButtons.FrontButton_InGameInterface.ToString())
        {
            playerInputController.TriggerScreenControllReleasedEvent(Keys.right);
        }
        if (button.name == AllButtons.FireButton_InGameInterface.ToString())
        {
            playerInputController.TriggerScreenControllReleasedEvent(Keys.fire);
        }


    }

    /// <summary>
    /// Keyboard equivalent of the HUD, active only while the interface is enabled. Held keys send
    /// pressed every frame, and key-up sends released.
    /// </summary>
    void Update()
    {
        if (playerInputViewIsActive)
        {
            if (Input.GetKey(KeyCode.UpArrow))
            {
                playerInputController.TriggerScreenControllPressedEvent(Keys.up);
            }
            if (Input.GetKey(KeyCode.DownArrow))
            {
                playerInputController.TriggerScreenControllPressedEvent(Keys.down);
            }
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                playerInputController.TriggerScreenControllPressedEvent(Keys.left);
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                playerInputController.TriggerScreenControllPressedEvent(Keys.right);
            }
            if (Input.GetKey(KeyCode.Space))
            {
                playerInputController.TriggerScreenControllPressedEvent(Keys.fire);
            }
            // Digit keys 1–4 request Truck, Gun, Drill and Helicopter on key-down only, skipped
            // when the number equals currentTransformTaste. They do not go through the
            // click-action or tutorial checks used for HUD taps.
            if (Input.GetKeyDown(KeyCode.Alpha1) && currentTransformTaste != 1)
            {
                playerInputController.TriggerScreenControllClickedEvent(Keys.transformTruck);
            }
            if (Input.GetKeyDown(KeyCode.Alpha2) && currentTransformTaste != 2)
            {
                playerInputController.TriggerScreenControllClickedEvent(Keys.transformGun);
            }
            if (Input.GetKeyDown(KeyCode.Alpha3) && currentTransformTaste != 3)
            {
                playerInputController.TriggerScreenControllClickedEvent(Keys.transformDrill);
            }
            if (Input.GetKeyDown(KeyCode.Alpha4) && currentTransformTaste != 4)
            {
                playerInputController.TriggerScreenControllClickedEvent(Keys.Helicopter);
            }
            if (Input.GetKeyUp(KeyCode.UpArrow))
            {
                playerInputController.TriggerScreenControllReleasedEvent(Keys.up);
            }
            if (Input.GetKeyUp(KeyCode.DownArrow))
            {
                playerInputController.TriggerScreenControllReleasedEvent(Keys.down);
            }
            if (Input.GetKeyUp(KeyCode.LeftArrow))
            {
                playerInputController.TriggerScreenControllReleasedEvent(Keys.left);
            }
            if (Input.GetKeyUp(KeyCode.RightArrow))
            {
                playerInputController.TriggerScreenControllReleasedEvent(Keys.right);
            }
            if (Input.GetKeyUp(KeyCode.Space))
            {
                playerInputController.TriggerScreenControllReleasedEvent(Keys.fire);
            }
        }
    }
}
