/*
 * Fills the upgrade or skin confirmation popup once its prefab has appeared in the scene.
 * InstantiateConfirmationPrefab starts Initialize. Initialize registers this component as the
 * static instance and waits frame by frame for the price text and the text manager. It then sets
 * the button label, price and title and plays the popup sound. UpdateUI and DestroyArrow rely on
 * the references that Initialize gathered, and OnDestroy clears the static instance.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Менеджер подтверждения улучшений, в общем менеджер попапа.
/// </summary>
public class UpgradesConfirmation : MonoBehaviour 
{
    public static UpgradesConfirmation instance;

    TextMesh priceNumberText;
    TextMesh buyButtonText;
    TextMesh upgradeTitleText;

    GameObject buyButton_BG;
    IMultilanguage textmanager;
    GameObject cancelButton;

    GameObject arrow;

    GameObject infoBottom;
    GameObject priceBottom;
    TextMesh infoText;

    int curPrice; // текущая цена

    public void InstantiateConfirmationPrefab(string price, string name, bool showShop, int currentSkin)
    {
        StartCoroutine(Initialize(price, name, showShop, currentSkin));
    }

    //задержка блокировки нажатий кнопки отмены после активации этого меню
    IEnumerator DelayButton()
    {
        if (cancelButton != null)
            cancelButton.collider.enabled = false;

        yield return new WaitForSeconds(1.5f);

        if (cancelButton != null)
            cancelButton.collider.enabled = true;
    }

    IEnumerator Initialize(string price, string name, bool showShop, int currentSkin)
    {
        instance = this;

        // Int32.Parse throws on non-numeric text, so price must be an integer string; the free
        // marker "-1" parses to -1.
        curPrice = Int32.Parse(price);

        GameObject priceNumberObject;
        priceNumberObject = GameObject.Find("PriceNumberText");

        //пока не появится текст цены
        while (priceNumberObject == null)
        {
            // Find is repeated every frame until the price text exists, with no timeout.
            priceNumberObject = GameObject.Find("PriceNumberText");
            yield return null;
        }

        cancelButton = GameObject.Find("CancelButton_BG");
        infoBottom = GameObject.Find("Info");
        priceBottom = GameObject.Find("Price");

        infoText = infoBottom.GetComponent<TextMesh>();

        //задержка блокировки нажатий кнопки отмены после активации этого меню
        StartCoroutine(DelayButton());

        upgradeTitleText = GameObject.Find("UpgradeTitleText").GetComponent<TextMesh>();

        // GetTextmanager is polled each frame until it returns non-null, because the label lookups
        // below need it.
        while (textmanager == null)
        {
            textmanager = GameManager.Instance.GetTextmanager();
            yield return null;    
        }

        buyButtonText = GameObject.Find("BuyButtonText").GetComponent<TextMesh>();
        buyButton_BG = GameObject.Find("BuyButton_BG");
        // Every branch below renames the found object to BuyButton_BG, so later lookups by that
        // name succeed whichever object was found.
        if (buyButton_BG == null)
            buyButton_BG = GameObject.Find("Rech_Button_Upgrades2");

        if (showShop)
        {
            // With the shop shown, skins above 2 take the localized buy_id text. Otherwise a
            // currentSkin of -1 picks one fixed label and any other value picks the other.
            if (currentSkin <= 2)
            {
                buyButton_BG.name = "BuyButton_BG";
                buyButtonText.text = currentSkin == -1 ? "升级" : "购买";
            }
            else
            {
                buyButton_BG.name = "BuyButton_BG";
                textmanager.GetTextToMatchCollider(TextIds.buy_id.ToString(), buyButtonText);
            }
        }
        else
        {
            buyButton_BG.name = "BuyButton_BG";
            buyButtonText.text = currentSkin == -1 ? "升级" : "购买";
        }

        priceNumberText = priceNumberObject.GetComponent<TextMesh>();

        //бесплатное улучшение
        if (price == "-1")
        {
            // A free price places an arrow prefab from Resources at PlaceArrowHere and shows the
            // free_id text; DestroyArrow removes the arrow later.
            arrow = Instantiate(Resources.Load("Arrow/ArrowHolder_Menus")) as GameObject;
            arrow.transform.position = GameObject.Find("PlaceArrowHere").transform.position;

            priceNumberText.text = GameManager.Instance.GetTextmanager().GetText(TextIds.free_id.ToString());
        }
        else
        {
            // Paid prices show the number followed by a fixed currency suffix.
            priceNumberText.text = price + "金币";
        }

        upgradeTitleText.text = name;

        GameManager.Instance.GetSoundManager().AddFxSound(SoundNames.U2_PopUp_UpgradesSkinsDetails, false);
    }

    //изменение цены в попапе (исправление ошибки если была поспешная покупка и потом сразу вызвалось это меню снова и вместо надписи информативной покупки была бы перепутана)
    public void UpdateUI(int currentLv, string price, string name)
    {
        // Level 10 hides the price block; every other level shows it.
        priceBottom.SetActive(currentLv != 10);
        priceNumberText.text = price;
        upgradeTitleText.text = name;
    }

    #region Bottom Updates
    
    void UpdateSkinBottomUI() //отображение условия разблокировки скина
    {
        // Checks the lock state of pack index 1 in AllPacks. The buy label changes only when that
        // pack is locked.
        if (!GameManager.Instance.GetGameStatus().AllPacks[1].locked) //если разблокирован
        {
            priceBottom.SetActive(true);
            if (infoBottom != null)
                infoBottom.SetActive(false);
        }
        else //если нет, то показать условия
        {
            priceBottom.SetActive(false);
            infoBottom.SetActive(true);
            infoText.text = "需通关地图1之后才可开启更换此皮肤"; 
            buyButtonText.text = "锁定";
        }
    }

    void UpdateUpgradeBottomUI() //невозможность покупки улучшения старжа при отсутствии денег
    {
        // For example, with 300 coins and curPrice 500 the price block hides, and the info text
        // and button label switch to the shortage texts. Equal amounts count as enough.
        if (GameManager.Instance.GetGameStatus().savedProperties.coinsGlobal >= curPrice)
        {
            priceBottom.SetActive(true);
            if (infoBottom != null)
                infoBottom.SetActive(false);
        }
        else //если денег не хватает
        {
            priceBottom.SetActive(false);
            infoBottom.SetActive(true);
            infoText.text = "金币不足，请到商店购买";
            buyButtonText.text = "金币不足";
        }
    }
    #endregion

    public void DestroyArrow()
    {
        // Unity's bool check on arrow skips both a missing arrow and one that is already
        // destroyed.
        if (arrow)
            Destroy(arrow);
    }

    void OnDestroy()
    {
        // Clearing the static instance keeps other code from reaching a destroyed popup through
        // it.
        instance = null;
    }

}
