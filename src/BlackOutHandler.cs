/*
 * Controls a blackout overlay and an objective panel. ShowO slows time to a tenth and shows
 * Objective, but only when the FreeMode pref is 0. HideO restores normal speed.
 */
using System;
using UnityEngine;

[Serializable]
public class BlackOutHandler : MonoBehaviour
{
    public GameObject Objective;
    public GameObject Image;

    public BlackOutHandler()
    {
    }

    public virtual void HideBO()
    {
        this.gameObject.SetActive(false);
    }

    public virtual void ShowO()
    {
        if (PlayerPrefs.GetInt("FreeMode") == 0)
        {
            Time.timeScale = 0.1f;
            if (this.Objective)
            {
                this.Objective.SetActive(true);
            }
        }
    }

    public virtual void HideO()
    {
        // Time is reset here even in free mode, where ShowO never slowed it.
        Time.timeScale = 1f;
        if (PlayerPrefs.GetInt("FreeMode") == 0 && this.Objective)
        {
            this.Objective.SetActive(false);
        }
    }

    public virtual void ShowBOImge()
    {
        if (this.Image)
        {
            this.Image.SetActive(true);
        }
    }
}
