/*
 * Runs a two-stage loading animation around a screen change. StartInterfaceTransition spawns the
 * loading prefab, which survives scene loads, and after 1.1 s starts it along with the Logo
 * animator. When the logo reaches LoadingLogoReverse, onPositiveTransitionDone is raised. The
 * caller then calls ContinueInterfaceTransition, and once the logo is back in Idle the prefab
 * plays its reverse animation. When that reaches Idle, onNegativeTransitionDone is raised and the
 * prefab destroyed. Update moves through these stages with three flags, each cleared as its stage
 * fires.
 */
using UnityEngine;

public class LoadingAnimationManager : MonoBehaviour, ILoadingAnimation
{

    private GameObject loadingPrefab;
    private float textureDimensionX;
    private float textureDimensionY;
    Animator loadingAnimator;
    Animator logoAnimator;
    bool loadingStarted = false;
    bool endLoadingStarted = false;
    bool canDestroy;
    #region event propagation

    public event PositiveTransitionDone onPositiveTransitionDone;
    public void TriggerPositiveTransitionDoneEvent()
    {
        if (onPositiveTransitionDone != null)
        {
            onPositiveTransitionDone();
        }
    }

    public event NegativeTransitionDone onNegativeTransitionDone;
    public void TriggerNegativeTransitionDoneEvent()
    {
        if (onNegativeTransitionDone != null)
        {
            onNegativeTransitionDone();
        }
    }
    #endregion

    public void LoadPrefab(LoadingDirection direction)
    {
        loadingPrefab = Instantiate(Resources.Load("Loading/" + PopupNames.LoadingPrefab)) as GameObject;
        DontDestroyOnLoad(loadingPrefab);
        loadingAnimator = loadingPrefab.GetComponent<Animator>();
        // Objects named Logo and LoadingText have to exist in the scene at this point; the text
        // starts fully transparent.
        logoAnimator = GameObject.Find("Logo").GetComponent<Animator>();
        GameObject.Find("LoadingText").renderer.material.color = new Color(1, 1, 1, 0);
        // Resetting the time scale lets the Invoke below and the animators run even after a pause,
        // since Invoke counts scaled time.
        Time.timeScale = 1;
        Invoke("StartAnimation", 1.1f);
    }
    void Update()
    {
        if (loadingStarted)
        {
            if (logoAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.LoadingLogoReverse"))
            {
                loadingStarted = false;
                MakePositiveTransition();
            }
        }
        if (endLoadingStarted)
        {
            // While logoAnimator is null, the flag stays set and the check repeats each frame.
            if (logoAnimator != null)
            {
                if (logoAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Idle"))
                {
                    endLoadingStarted = false;
                    StartReverseAnimation();
                }
            }
        }
        if (canDestroy)
        {
            if (loadingAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Idle"))
            {
                canDestroy = false;
                MakeNegativeTransition();
            }
        }
    }

    private void StartAnimation()
    {
        loadingAnimator.SetTrigger("StartAnimation");
        logoAnimator.SetTrigger("StartAnimation");
        loadingStarted = true;
    }



    public void StartInterfaceTransition(LoadingDirection direction)
    {
        LoadPrefab(direction); //load the prefabs for positive / negative screen transition        
    }


    void StartReverseAnimation()
    {
        loadingAnimator.SetTrigger("ReverseAnimation");
        canDestroy = true;
    }
    void StartEndLoading()
    {
        endLoadingStarted = true;
    }

    public void ContinueInterfaceTransition()
    {
        StartEndLoading();
    }

    private void MakePositiveTransition()
    {
        TriggerPositiveTransitionDoneEvent();
    }

    private void MakeNegativeTransition()
    {
        TriggerNegativeTransitionDoneEvent(); //notify manager that the animation is finished and the screen can be unloaded
        Destroy(loadingPrefab);
    }
}
