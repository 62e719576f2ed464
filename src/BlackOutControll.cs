/*
 * Deactivates its own GameObject when hide is called.
 */
using System;
using UnityEngine;

[Serializable]
public class BlackOutControll : MonoBehaviour
{
    public BlackOutControll()
    {
    }

    public virtual void hide()
    {
        this.gameObject.SetActive(false);
    }
}
