using UnityEngine;

/// <summary>
/// Plays the game's sounds by name on this object's AudioSource.
/// </summary>
public class Audios : MonoBehaviour
{
    public AudioClip[] clips;
    static Audios instance;

    void Start()
    {
        instance = this;
    }

    public static void PlaySound(string clipName)
    {
        foreach (AudioClip clip in instance.clips)
        {
            if (clip.name == clipName)
            {
                instance.GetComponent<AudioSource>().PlayOneShot(clip);
            }
        }
    }
}
