// A plain stand-in of the camera rig: it keeps the target that the camera follows and draws nothing.
using System;
using UnityEngine;

[Serializable]
public class CameraSelection : MonoBehaviour
{
    public Transform target;

    public virtual void SelectedCamera(Transform target)
    {
        this.target = target;
    }
}
