/*
 * Level-select menu view that turns touches or mouse input into input-manager events by raycasting
 * against the "Buttons" layer. It attaches the SelectLevelController's handlers while the view is
 * enabled. It opens gift and shop popups, walks the controller's step flags back on the Back
 * button, and shows item counts. Update does nothing until AllWasLoaded has found the camera.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectLevelView : GenericMenuInterfaceView
{
    RaycastHit hit;
    Ray ray;
    Touch touch;
    Camera activeCamera;
    /// <summary>
    /// Makes the first EnableGenericInterfaceView call do nothing but set this flag; only later
    /// calls subscribe and enable.
    /// </summary>
    bool activate = false;

    [HideInInspector]
    public TextMesh item1Num, item2Num, item3Num;

    SelectLevelController selectLevelController;
    bool shopIsOpened=false;
    static Dictionary<string, int> fb;

    public override void Start()
    {
        base.Start();
        selectLevelController = gameObject.GetComponent<SelectLevelController>();
    }

    /// <summary>
    /// Finds the scene object named "Camera"; until this runs, activeCamera is null and Update
    /// sends no input.
    /// </summary>
    public override void AllWasLoaded(string currentInterface)
    {
        base.AllWasLoaded(currentInterface);
        activeCamera = GameObject.Find("Camera").camera;
    }

    public void OpenFreeGift1()
    {
        // Each gift opener sets the same gift position, disables this view without the reverse
        // animation, then asks the asset loader for the popup.
        PurchaseManager.giftPos = 2;
        DisableGenericInterfaceView(false);
        Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.FreeGift1_Popup.ToString(), gameObject);
    }

    public void OpenFreeGift2()
    {
        PurchaseManager.giftPos = 2;
        DisableGenericInterfaceView(false);
        Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.FreeGift2_Popup.ToString(), gameObject);
    }
    public void OpenGift(string value)
    {
        PurchaseManager.giftPos = 2;
        DisableGenericInterfaceView(false);
        // Values "1" to "6" load the matching gift popup; any other value loads no popup.
        switch (value)
        {
            case "1":
                Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Gift1_Popup.ToString(), gameObject);
                break;
            case "2":
                Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Gift2_Popup.ToString(), gameObject);
                break;
            case "3":
                Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Gift3_Popup.ToString(), gameObject);
                break;
            case "4":
                Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Gift4_Popup.ToString(), gameObject);
                break;
            case "5":
                Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Gift5_Popup.ToString(), gameObject);
                break;
            case "6":
                Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Gift6_Popup.ToString(), gameObject);
                break;
            default:
                break;
        }
    }

    public override void EnableGenericInterfaceView()
    {
        // Example: the first call only sets activate, and the second call attaches the
        // controller's touch, button-down and button-up handlers plus the click handler.
        if (activate == true)
        {
            if (viewIsEnabled == false)
            {
                inputManager.onScreenTouch += selectLevelController.ScreenTouchEvent;
                inputManager.onButtonDown += selectLevelController.PerformButtonDownActions3D;
                inputManager.onButtonUp += selectLevelController.ReleaseTouch;
                EnableGenericInterfaceClicks();
            }
            base.EnableGenericInterfaceView();
        }
        activate = true;
    }

    public override void DisableGenericInterfaceView(bool needReverseAnimation = true)
    {
        // Detaches handlers only if the view was enabled, matching the subscribe guard; the base
        // call always runs.
        if (viewIsEnabled == true)
        {
            inputManager.onScreenTouch -= selectLevelController.ScreenTouchEvent;
            inputManager.onButtonDown -= selectLevelController.PerformButtonDownActions3D;
            inputManager.onButtonUp -= selectLevelController.ReleaseTouch;
            DisableGenericInterfaceClicks();
        }
        base.DisableGenericInterfaceView(needReverseAnimation);
    }

    public override void EnableGenericInterfaceClicks()
    {
        // The flag is checked before the base call, so ButtonDownClickActions is attached once.
        if (clicksEnebled == false)
        {
            inputManager.onButtonDown += ButtonDownClickActions;
        }
        base.EnableGenericInterfaceClicks();
    }

    public override void DisableGenericInterfaceClicks()
    {
        if (clicksEnebled == true)
        {
            inputManager.onButtonDown -= ButtonDownClickActions;
        }
        base.DisableGenericInterfaceClicks();
    }

    void ButtonDownClickActions(Object button)
    {
        if (button.name == AllButtons.PreviousWorldButton_LevelSelect.ToString())
        {
            selectLevelController.RotateSlides(button.name);
        }

        if (button.name == AllButtons.NextWorldButton_LevelSelect.ToString())
        {
            selectLevelController.RotateSlides(button.name);
        }

        if (button.name == AllButtons.StartGame_Button.ToString())
        {
            selectLevelController.isCurrentLevel = true;
        }
        // shopIsOpened is refreshed every frame in Update, so a second shop popup is not loaded
        // while one is in the scene.
        if ((button.name == AllButtons.Navi_Shop_Button.ToString())&&(!shopIsOpened))
        {
            Singleton<GameManager>.Instance.GetSoundManager().AddFxSound(SoundNames.Buttons_Small, false);
            DisableGenericInterfaceView(false);
            Singleton<GameManager>.Instance.GetAssetLoader().LoadPopup(PopupNames.Shop_Popup.ToString(), gameObject);

        }
        
    }

    public override void PerformClickActions(GameObject button)
    {
        base.PerformClickActions(button);
        if (button.name == AllButtons.BackButton_Menu.ToString())
        {
            menuController.LoadMenu(MenuInterfaces.Upgrades1, gameObject, 0, true);
            selectLevelController.DisableSelectLevelController();

            // Walks the step flags back by one. Example: [false, true, false] becomes [true,
            // false, false], and [false, false, true] becomes [false, true, false]. step needs at
            // least three entries.
            if (!selectLevelController.step[0])
            {
                
                for (int i = 0; i <= 2; i++)
                {
                    if (selectLevelController.step[i])
                    {
                        selectLevelController.step[i] = false;
                        selectLevelController.step[i-1] = true;
                    }
                }
                selectLevelController.ActivatePacks();
            }
        }
    }


    public override void Update()
    {
        base.Update();
        // Converting the found object to bool gives true when an object named "Shop_Popup" exists.
        shopIsOpened = GameObject.Find("Shop_Popup");

        if (activeCamera)
        {
            if (GeneralFunctions.IsMobile())
            {
                if (Input.touchCount > 0)
                {
                    for (int i = 0; i < Input.touchCount; i++)
                    {
                        touch = Input.GetTouch(i);
                        inputManager.TriggerScreenTouchEvent(touch.position);

                        if (touch.phase == TouchPhase.Ended)
                        {
                            inputManager.TriggerScreenTouchEndedEvent(touch.position);
                        }


                        ray = activeCamera.ScreenPointToRay(Input.GetTouch(i).position);

                        // The mask 1 << layer index limits the raycast to the single "Buttons"
                        // layer.
                        if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("Buttons")))
                        {
                            if (touch.phase == TouchPhase.Began)
                            {
                                inputManager.TriggerButtonDownEvent(hit.collider.gameObject);
                            }
                            if (touch.phase == TouchPhase.Ended)
                            {
                                inputManager.TriggerButtonUpEvent(hit.collider.gameObject);
                            }
                            if (touch.phase == TouchPhase.Moved)
                            {
                                inputManager.TriggerScreenMovedEvent(touch.position, hit.collider.gameObject);
                            }

                            // Touch phases other than Began, Ended or Moved (stationary or
                            // canceled) count as a held press; hover is sent for every hit.
                            if (touch.phase != TouchPhase.Began && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Moved)
                            {
                                inputManager.TriggerButtonPressedEvent(hit.collider.gameObject);
                            }
                            inputManager.TriggerButtonHoverEvent(hit.collider.gameObject);
                        }
                    }
                }
            }
            else
            {
                // Desktop path: Fire1 held sends pressed each frame, its first frame sends down
                // and its release sends up, all on the button under the mouse.
                ray = activeCamera.ScreenPointToRay(Input.mousePosition);
                if (Input.GetButton("Fire1"))
                {
                    inputManager.TriggerScreenTouchEvent(Input.mousePosition);
                }

                if (Input.GetButtonUp("Fire1"))
                {
                    inputManager.TriggerScreenTouchEndedEvent(Input.mousePosition);
                }

                if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("Buttons")))
                {
                    if (Input.GetButton("Fire1"))
                    {
                        inputManager.TriggerButtonPressedEvent(hit.collider.gameObject);
                    }
                    if (Input.GetButtonDown("Fire1"))
                    {
                        inputManager.TriggerButtonDownEvent(hit.collider.gameObject);
                    }
                    if (Input.GetButtonUp("Fire1"))
                    {
                        inputManager.TriggerButtonUpEvent(hit.collider.gameObject);
                    }

                    inputManager.TriggerButtonHoverEvent(hit.collider.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Writes the three saved item counts after a fixed label into the text meshes, which must
    /// already be assigned.
    /// </summary>
    public void UpdateItemCount()
    {
        item1Num.text = "已拥有:" + Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propPowerCount.ToString();
        item2Num.text = "已拥有:" + Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propMaintainCount.ToString();
        item3Num.text = "已拥有:" + Singleton<GameManager>.Instance.GetGameStatus().savedProperties.propTimeCount.ToString();
    }
}
