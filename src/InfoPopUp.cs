/*
 * Shows a message in the scene object named ShowText and closes when its close button is clicked.
 */
using UnityEngine;

public class InfoPopUp : GenericPopup
{
    TextMesh messageText;

    public override void PerformClickActions(GameObject button)
    {
        base.PerformClickActions(button);

        if(button.name == AllButtons.CloseBtn_Info_PopUp.ToString())
        {
            ClosePopup(null);
        }
    }
    public void SetText(string message)
    {
        // The ShowText object is looked up on each call, so SetText works without Start having
        // cached it, but the object must be in the scene.
        messageText = GameObject.Find("ShowText").GetComponent<TextMesh>();
        messageText.text = message;
    }
}
