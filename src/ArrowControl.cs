/*
 * Drives one arrow of a pair of on-screen steering buttons. While it is pressed, FixedUpdate moves
 * value toward DestinValue by one deltaTime per step and sends it to InputController with
 * SetHorizontalInput. After release, it eases value back toward zero and mirrors it onto
 * TheOtherArrow through SyncValue. Pressing one arrow sends DisableAll to the other, so only one
 * of them writes the input at a time.
 */
using System;
using UnityEngine;

[Serializable]
public class ArrowControl : MonoBehaviour
{
    public GameObject InputController;
    public float value;
    /// <summary>
    /// The sign of this value picks the ramp direction; zero leaves value unchanged while pressed,
    /// though it is still sent each step.
    /// </summary>
    public float DestinValue;
    public bool Pressed;
    public bool RecentReleased;
    public GameObject TheOtherArrow;

    public virtual void Start()
    {
    }

    public virtual void DisableAll()
    {
        this.Pressed = false;
        this.RecentReleased = false;
    }

    public virtual void ButtonPressed()
    {
        this.Pressed = true;
        this.RecentReleased = false;
        // Clears the partner's Pressed and RecentReleased so the two arrows never both send
        // SetHorizontalInput in the same step.
        this.TheOtherArrow.SendMessage("DisableAll");
    }

    public virtual void SyncValue(float v)
    {
        this.value = v;
    }

    public virtual void ButtonReleased()
    {
        this.RecentReleased = true;
        this.Pressed = false;
    }

    public virtual void FixedUpdate()
    {
        if (this.Pressed)
        {
            if (this.DestinValue < 0)
            {
                this.value -= Time.deltaTime;
                if (this.value < this.DestinValue)
                {
                    this.value = this.DestinValue;
                }
            }
            if (this.DestinValue > 0)
            {
                this.value += Time.deltaTime;
                if (this.value > this.DestinValue)
                {
                    this.value = this.DestinValue;
                }
            }
            this.InputController.SendMessage("SetHorizontalInput", this.value);
        }
        else if (this.RecentReleased)
        {
            // Rounding to two decimals sets the dead band. For example, 0.047 rounds to 0.05 and
            // falls inside it, so value snaps to 0 and release mode ends; 0.3 stays outside and
            // shrinks by deltaTime each step.
            float rounded = Mathf.Round(this.value * 100f) / 100f;
            if (!(rounded <= 0.05f && rounded >= -0.05f))
            {
                if (rounded > 0.05f)
                {
                    this.value -= Time.deltaTime;
                }
                if (rounded < -0.05f)
                {
                    this.value += Time.deltaTime;
                }
            }
            else
            {
                this.value = 0;
                this.RecentReleased = false;
            }
            // Keeps the other arrow's value in step, so its next press ramps from the current
            // position and not from a stale one.
            this.TheOtherArrow.SendMessage("SyncValue", this.value);
            this.InputController.SendMessage("SetHorizontalInput", this.value);
        }
    }
}
