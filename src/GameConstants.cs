/*
 * Holds static level state that all code reads through the class itself, and a helper that adds a
 * stopped AudioSource for a clip.
 */
using System;
using UnityEngine;

[Serializable]
public class GameConstants
{
    [NonSerialized] public static int LevelLockFrom = 1;

    [NonSerialized] public static int ExcavatorNo;

    [NonSerialized] public static float LevelTime;

    [NonSerialized] public static int LevelNo;

    public virtual void ResetAll()
    {
        PlayerPrefs.SetInt("FirstTime", 0);
    }

    /// <summary>
    /// Each call adds a new component, so two calls on one GameObject leave two sources. The result
    /// is set not to play on awake, not to loop, and to use linear rolloff.
    /// </summary>
    public static AudioSource CreateAudioSource(AudioClip clip, GameObject gameObject)
    {
        var audioSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));

        audioSource.clip = clip;
        audioSource.playOnAwake = false;
        audioSource.loop = false;
        audioSource.rolloffMode = AudioRolloffMode.Linear;
        audioSource.Stop();

        return audioSource;
    }
}
