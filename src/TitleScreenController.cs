/*
 * On start, attaches the title view, runs base menu setup, starts the menu car's automatic
 * transform and looping title music, and shows the more-games object only when its flag is 1.
 */
using UnityEngine;

public class TitleScreenController : GenericMenuInterfaceController
{
	GameObject playBtn;

    public GameObject aboutus, moregames;

	public TitleScreenController ()
	{
	}

	public override void Start ()
	{
		gameObject.AddComponent <TitleScreenView> ();
        base.Start ();
		Singleton<MenuController>.Instance.menuCarTransformManager.StartAutotransform ();
		Singleton<GameManager>.Instance.GetSoundManager ().AddLoopSound (SoundNames.TS_Music,true,true);

        moregames.SetActive(PurchaseManager.moreGamesControl == 1);
	}

	public override void OnDestroy ()
	{
		base.OnDestroy ();
	}
}
