using UnityEngine;
/// <summary>
/// Plays the game's sounds, each the clip Resources/Sound/name.
/// </summary>
public class Sound : MonoBehaviour
{
    public static Sound Instance;

    public AudioSource audioSource;

    void Awake()
    {
        Instance = this;
    }

    public void PlayAudioByName(string name)
    {
        audioSource.PlayOneShot(Resources.Load<AudioClip>("Sound/" + name));
    }
}
