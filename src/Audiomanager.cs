using UnityEngine;

/// <summary>
/// Gives each Sound its own AudioSource on this object, and plays or stops a sound by its name.
/// </summary>
public class Audiomanager : MonoBehaviour
{
    public Sound[] sounds;
    void Awake()
    {
        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.loop = s.loop;
        }
    }
    public void play(string name)
    {
        System.Array.Find(sounds, sound => sound.name == name).source.Play();
    }
    public void stop(string name)
    {
        System.Array.Find(sounds, sound => sound.name == name).source.Stop();
    }
}
