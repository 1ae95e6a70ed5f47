/*
 * Describes one named audio clip with volume, looping and an AudioSource slot hidden in the
 * inspector.
 */
using UnityEngine;
using UnityEngine.Audio;


[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume;
    [HideInInspector]
    public AudioSource source;

    public bool loop;
   
}
