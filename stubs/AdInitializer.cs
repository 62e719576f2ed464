// A plain stand-in of the ad network's object: it shows no ad, it logs which ad it would show.
using System;
using UnityEngine;

[Serializable]
public class AdInitializer : MonoBehaviour
{
    public virtual void ShowStartButtonPressAddNonStatic() => Show("start button press");

    public virtual void ShowGamePlayStartAddNonStatic() => Show("gameplay start");

    public virtual void ShowGamePausedAddNonStatic() => Show("game paused");

    public virtual void ShowGameCompleteScreenAddNonStatic() => Show("game complete screen");

    public virtual void ShowGameFaillScreenAddNonStatic() => Show("game fail screen");

    public virtual void ShowBackToMainMenuScreenAddNonStatic() => Show("back to main menu");

    public virtual void ShowSelectionScreenEntredAdNonStatic() => Show("selection screen entered");

    public virtual void ShowGameStartedAddNonStatic() => Show("game started");

    public virtual void Show(string ad)
    {
        Debug.Log("ad: " + ad);
    }
}
