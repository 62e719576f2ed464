/*
 * Animates a help dialog in and out and swaps the help and close buttons to match. Start shows the
 * dialog and schedules its automatic hide after six seconds. HelpClick toggles it. Each phase
 * schedules its follow-up with Invoke after the clip length, and isHelpShow records the state
 * being moved toward.
 */
using System;
using UnityEngine;

[Serializable]
public class GPHelpController : MonoBehaviour
{
    public bool isHelpShow;

    public GameObject HelpMenu;

    public GameObject HelpBtn;

    public GameObject CloseBtn;

    public virtual void Start()
    {
        this.HelpMenuShow();
        this.Invoke("HelpMenuHideFirstTime", 6f);
        // Runs at once, so the close button shows without waiting; HelpMenuShow's Invoke calls it
        // again once the clip has played.
        this.HelpMenuappear();
    }

    public virtual void HelpClick()
    {
        // Clicks that land while a show or hide animation is running are ignored, so the Invoke
        // chains cannot interleave.
        if (!this.HelpMenu.GetComponent<UnityEngine.Animation>().isPlaying)
        {
            if (this.isHelpShow)
            {
                this.isHelpShow = false;
                this.HelpMenu.GetComponent<UnityEngine.Animation>().Play("DialogAnimHide");
                // The delay is the length of the Animation's default clip, not a lookup of the
                // clip that was just played.
                this.Invoke("HelpMenuHide", this.HelpMenu.GetComponent<UnityEngine.Animation>().clip.length);
            }
            else
            {
                this.HelpMenuShow();
            }
        }
    }

    public virtual void HelpMenuShow()
    {
        this.isHelpShow = true;
        this.HelpMenu.SetActive(true);
        this.HelpMenu.GetComponent<UnityEngine.Animation>().Play("DialogAnimShow");
        this.Invoke("HelpMenuappear", this.HelpMenu.GetComponent<UnityEngine.Animation>().clip.length);
    }

    public virtual void HelpMenuappear()
    {
        this.HelpBtn.SetActive(false);
        this.CloseBtn.SetActive(true);
    }

    public virtual void HelpMenuHide()
    {
        // The dialog object stays active after hiding; only the two buttons swap.
        this.HelpMenu.SetActive(true);
        this.HelpBtn.SetActive(true);
        this.CloseBtn.SetActive(false);
    }

    public virtual void HelpMenuHideFirstTime()
    {
        this.isHelpShow = false;
        this.HelpMenu.GetComponent<UnityEngine.Animation>().Play("DialogAnimHide");
        this.Invoke("HelpMenuHide", this.HelpMenu.GetComponent<UnityEngine.Animation>().clip.length);
    }
}
