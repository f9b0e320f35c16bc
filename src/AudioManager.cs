using System;
using UnityEngine;

/// <summary>
/// Plays the game's sounds by name, out of the clips that the scene gives it, on the AudioSource of
/// its own object.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public AudioClip[] sounds;

    public void Play(string name)
    {
        AudioSource source = GetComponent<AudioSource>();

        source.clip = Array.Find(sounds, sound => sound.name == name);
        source.Play();
    }
}
