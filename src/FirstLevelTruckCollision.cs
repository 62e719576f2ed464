/*
 * When this object's trigger touches a collider tagged terrain or water, it ends the game through
 * tGP and then destroys this object.
 */
using System;
using UnityEngine;

[Serializable]
public class FirstLevelTruckCollision : MonoBehaviour
{
    public TruckGamePlay tGP;

    public FirstLevelTruckCollision()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("terrain") || other.CompareTag("water"))
        {
            tGP.GameOver();
            Destroy(this.gameObject);
        }
    }
}
