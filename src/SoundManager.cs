using UnityEngine;
using System.Collections.Generic;

public class SoundManager : SingletonForScripts<SoundManager>
{
    public AudioSource BGSoundSource;
    public AudioSource AnimalSoundSource;
    public AudioClip MenuBGSound;
    public AudioClip[] AnimalSounds;
    public List<AudioSource> OtherSoundEffects = new List<AudioSource>();

    void Awake()
    {
        // Kept across scene loads, so the boot sources survive the load of GamePlay.
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Plays the first clip with a matching name. An unknown name plays nothing.
    /// </summary>
    public void playAnimalSound(string Value)
    {
        foreach (AudioClip clip in AnimalSounds)
        {
            if (clip.name == Value)
            {
                AnimalSoundSource.PlayOneShot(clip);
                break;
            }
        }
    }

    public void PlayMenuBGSound()
    {
        BGSoundSource.clip = MenuBGSound;
        BGSoundSource.loop = true;
        BGSoundSource.Play();
    }

    // Gathers the loaded scene's sounds, leaving out this manager's own.
    public void GetAllOtherSoundEffect()
    {
        OtherSoundEffects.Clear();
        foreach (AudioSource source in FindObjectsOfType<AudioSource>())
        {
            // The check compares whole objects, so both of this manager's sources are left out.
            if (source.gameObject != gameObject)
            {
                OtherSoundEffects.Add(source);
            }
        }
    }
}
