// A plain stand-in of the vehicle physics: it keeps the driver's input and moves nothing.
using System;
using UnityEngine;

[Serializable]
public class VehicleController : MonoBehaviour
{
    public float horizontalInput;

    public bool isReverse;

    public bool isRacePressed;

    public virtual void SetHorizontalInput(float value)
    {
        this.horizontalInput = value;
    }

    public virtual void ToggleGear()
    {
        this.isReverse = !this.isReverse;
        Debug.Log(this.isReverse ? "gear: reverse" : "gear: forward");
    }

    public virtual void RaceDidPressed()
    {
        this.isRacePressed = true;
        Debug.Log("throttle: pressed");
    }

    public virtual void RaceDidUnPressed()
    {
        this.isRacePressed = false;
        Debug.Log("throttle: released");
    }
}
