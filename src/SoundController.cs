/*
 * At Start, creates an AudioSource for each clip that is assigned, so menus can play the button
 * and photo sounds through the public source fields.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundController : MonoBehaviour
{
    /// <summary>
    /// Hidden from the Inspector and set only in Start, so it stays null when ButtonAudioClip is
    /// unassigned.
    /// </summary>
    [HideInInspector] public AudioSource ButtonAudioSource;

    public AudioClip ButtonAudioClip;

    [HideInInspector] public AudioSource photoAudioSource;

    public AudioClip photoAudioClip;

    public virtual void Start()
    {
        if (this.ButtonAudioClip)
        {
            this.ButtonAudioSource = GameConstants.CreateAudioSource(this.ButtonAudioClip, this.gameObject);
        }

        if (this.photoAudioClip)
        {
            this.photoAudioSource = GameConstants.CreateAudioSource(this.photoAudioClip, this.gameObject);
        }
    }

    /// <summary>
    /// Needs ButtonAudioClip to be assigned before Start; otherwise no source is ever created.
    /// </summary>
    public virtual void ButtonClick()
    {
        this.ButtonAudioSource.Play();
    }
}
