/*
 * Shows and hides a map panel through the Animator bool showMap and swaps the map and close
 * buttons after a fixed 0.5 second delay. MapClick has no animation guard, so each click flips
 * isMapShow and schedules its own follow-up, even if the previous transition has not finished.
 */
using System;
using UnityEngine;

[Serializable]
public class GPMapController : MonoBehaviour
{
    public bool isMapShow;

    public GameObject MapMenu;

    public GameObject MapBtn;

    public GameObject CloseBtn;

    public Animator animator;

    public virtual void Start()
    {
        this.MapMenuShow();
    }

    public virtual void MapClick()
    {
        if (this.isMapShow)
        {
            this.isMapShow = false;
            this.animator.SetBool("showMap", false);
            this.Invoke("MapMenuHide", 0.5f);
        }
        else
        {
            this.MapMenuShow();
        }
    }

    public virtual void MapMenuShow()
    {
        this.isMapShow = true;
        this.MapMenu.SetActive(true);
        this.animator.SetBool("showMap", true);
        this.Invoke("MapMenuappear", 0.5f);
    }

    public virtual void MapMenuappear()
    {
        this.MapBtn.SetActive(false);
        this.CloseBtn.SetActive(true);
    }

    public virtual void MapMenuHide()
    {
        // MapMenu is left active; the hidden look comes from the Animator state.
        this.MapMenu.SetActive(true);
        this.MapBtn.SetActive(true);
        this.CloseBtn.SetActive(false);
    }

    public virtual void MapMenuHideFirstTime()
    {
        this.isMapShow = false;
        this.animator.SetBool("showMap", false);
        this.Invoke("MapMenuHide", 0.5f);
    }
}
