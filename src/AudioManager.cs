/*
 * Plays a sound effect by name through one AudioSource, and Awake publishes the last instance to
 * wake as Instance; a name that matches no clip plays nothing.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    public AudioSource effectSource;
    public AudioClip[] effectClips;

    private void Awake()
    {
        Instance = this;
    }

    public void PlayEffect(string _name, float _volume = 1f)
    {
        for (int i = 0; i < effectClips.Length; i++)
        {
            if (effectClips[i].name == _name)
            {
                effectSource.PlayOneShot(effectClips[i], _volume);
                return;
            }
        }
    }
}
