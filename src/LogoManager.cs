/*
 * ShowLogo logs, then raises onLogoAnimationComplete after 3 seconds of scaled time; DestroyLogo
 * removes only this component, not its GameObject.
 */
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
        Invoke("TriggerLogoAnimationCompleteEvent", 3f);
     
    }
	
    public void DestroyLogo()
    {
        Destroy(this);
    }
}
