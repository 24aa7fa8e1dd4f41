using UnityEngine;

public class LogoManager : MonoBehaviour,ILogo
{
    public event LogoAnimationComplete onLogoAnimationComplete;
    public void TriggerLogoAnimationCompleteEvent()
    {
        if (onLogoAnimationComplete != null)
        {
            onLogoAnimationComplete();
        }
    }
	
    public void ShowLogo()
    {
        DebugMessages.Write("Logo shown");
     
    }
	
    public void DestroyLogo()
    {
        Destroy(this);
    }
}
