/*
 * Hides five help panels at Start and gives each one a button handler that hides it again. Nothing
 * in this class activates them.
 */
using System;
using UnityEngine;

[Serializable]
public class HelpController : MonoBehaviour
{
    public GameObject RaceHelp;

    public GameObject ExcavatorModeSwitchHelp;

    public GameObject ExGearBoxHelp;

    public GameObject TruckGearBoxHelp;

    public GameObject AboutDirtHelp;
    public virtual void Start()
    {
        RaceHelp.SetActive(false);
        ExcavatorModeSwitchHelp.SetActive(false);
        ExGearBoxHelp.SetActive(false);
        TruckGearBoxHelp.SetActive(false);
        AboutDirtHelp.SetActive(false);
    }

    public virtual void FirstTimeShowObjectiveHelp()
    {
    }

    public virtual void RaceButton()
    {
        // FirstTimeShowObjectiveHelp has an empty body, so this call has no effect here.
        FirstTimeShowObjectiveHelp();
        RaceHelp.SetActive(false);
    }

    public virtual void ExcavatorModeSwitchButton()
    {
        ExcavatorModeSwitchHelp.SetActive(false);
    }

    public virtual void ExGearBoxButton()
    {
        ExGearBoxHelp.SetActive(false);
    }

    public virtual void TruckGearBoxButton()
    {
        TruckGearBoxHelp.SetActive(false);
    }

    public virtual void AboutDirtButton()
    {
        AboutDirtHelp.SetActive(false);
    }
}
