/*
 * Music and sound toggles kept in the PlayerPrefs keys "music" and "sound" as 0 or 1. Start reads
 * both keys to set the labels, the on flags and the sound manager volumes. Each toggle click flips
 * its flag, swaps the label, writes the key and passes the stored value on as the volume.
 */
using UnityEngine;

public class SettingsPopup : GenericPopup 
{
    public TextMesh music;
    public TextMesh sound;

    bool musicOn;
    bool soundOn;
    public override void Start()
    {

        // A missing key reads as 0, so on first run both labels show "关" and both volumes are set
        // to 0.
        music.text =  PlayerPrefs.GetInt("music") == 0 ? "关" : "开";
        musicOn = PlayerPrefs.GetInt("music") == 1;
        Singleton<GameManager>.Instance.GetSoundManager().SetMusicVolume(PlayerPrefs.GetInt("music"));
        sound.text = PlayerPrefs.GetInt("sound") == 0 ? "关" : "开";
        soundOn = PlayerPrefs.GetInt("sound") == 1; 
        Singleton<GameManager>.Instance.GetSoundManager().SetFxVolume(PlayerPrefs.GetInt("sound"));
        base.Start();
    }
    public override void PerformClickActions(GameObject button)
    {
        base.PerformClickActions(button);

        if(button.name == AllButtons.MusicButton_SettingsPopup.ToString())
        {
            // The flag, not the label, is the source of truth; the label and the stored 0 or 1 are
            // derived from it.
            musicOn = !musicOn;
            music.text = musicOn ? "开" : "关" ;
            PlayerPrefs.SetInt("music", musicOn ? 1 : 0);
            // The volume receives the value just stored, so it is always 0 or 1.
            Singleton<GameManager>.Instance.GetSoundManager().SetMusicVolume(PlayerPrefs.GetInt("music") );
        }

        if(button.name == AllButtons.SoundButton_SettingsPopup.ToString())
        {
            soundOn = !soundOn;
            sound.text = soundOn ? "开" : "关";
            PlayerPrefs.SetInt("sound", soundOn ? 1 : 0);
            Singleton<GameManager>.Instance.GetSoundManager().SetFxVolume(PlayerPrefs.GetInt("sound") );
        }

        if(button.name == AllButtons.Confirm_CancelButton.ToString())
        {
            ClosePopup(null);
        }


    }
}
