using UnityEngine;

/// <summary>
/// The game's clips, one per SoundNames value, as the scene wires them; a slot left empty loads
/// Resources/Sounds/&lt;name&gt;.
/// </summary>
public class AllSounds : MonoBehaviour
{
    public AudioClip[] sounds = new AudioClip[System.Enum.GetValues(typeof(SoundNames)).Length];

    public AudioClip GetSound(SoundNames soundName)
    {
        if (sounds[(int)soundName] == null)
        {
            sounds[(int)soundName] = Resources.Load<AudioClip>("Sounds/" + soundName);
        }
        return sounds[(int)soundName];
    }
}
