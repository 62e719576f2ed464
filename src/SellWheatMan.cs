/*
 * Puts this object back to initialPosition's position and rotation whenever its trigger touches a
 * collider tagged Boundry, and logs every trigger contact.
 */
using System;
using UnityEngine;

[Serializable]
public class SellWheatMan : MonoBehaviour
{
    public Transform initialPosition;

    public virtual void OnTriggerEnter(Collider other)
    {
        Debug.Log("other " + other.name);
        if (other.CompareTag("Boundry"))
        {
            Debug.Log("Boundry  " + other.name);
            gameObject.transform.position = initialPosition.position;
            gameObject.transform.rotation = initialPosition.rotation;
        }
    }
}
