/*
 * Handles a passenger pickup zone. While the Player-tagged vehicle stays in the trigger,
 * WaitForStop runs every 0.04 s and grows a progress bar by 0.01; leaving the zone cancels and
 * resets it. When the bar reaches 1 after about 100 ticks, it switches to the pick camera, hides
 * the zone and drive controls, pins the rickshaw at RickShawPickPosition, and schedules
 * ReachDestination. That method schedules ResetMapPoint and Reset, and Reset schedules ResetHelp,
 * which restores cameras, physics and controls.
 */
using System;
using UnityEngine;

[Serializable]
public class PickPassengerHandler : MonoBehaviour
{
    public virtual void Start()
    {
        this.Destination.SetActive(false);
        this.PickCamera.SetActive(false);
        this.parkingStop.SetActive(false);
        this.passengerAnimator = (Animator)this.Passenger.GetComponent(typeof(Animator));
        this.stopImageObj.transform.localScale = new Vector3(this.parkingScale, 1, 1);
    }

    public virtual void WaitForStop()
    {
        // Checked before the bar is drawn, so the tick that reaches 1 goes straight to the pickup
        // sequence and does not draw a full bar.
        this.parkingScale += 0.01f;

        if (this.parkingScale >= 1f)
        {
            this.parkingScale = 0;
            this.parkingStop.SetActive(false);
            this.isVehicleStop = false;
            this.CancelInvoke("WaitForStop");
            this.PickCamera.SetActive(true);
            this.MainCamera.SetActive(false);
            this.gameObject.SetActive(false);
            this.gController.GameDriveControlls.SetActive(false);
            this.gController.BlackOut.SetActive(true);
            this.gController.SelectedRickShaw.transform.position = this.RickShawPickPosition.transform.position;
            this.gController.SelectedRickShaw.transform.rotation = this.RickShawPickPosition.transform.rotation;
            // Kinematic with no gravity holds the rickshaw at the pick position; Reset undoes both
            // settings.
            this.gController.SelectedRickShaw.GetComponent<Rigidbody>().isKinematic = true;
            this.gController.SelectedRickShaw.GetComponent<Rigidbody>().useGravity = false;
            this.gController.ObjectiveText.text = "Drop to the Destination ";
            this.HelpMenu.GetComponent<Animation>().Play("DialogAnimShow");
            this.Invoke("ReachDestination", 2f);
        }

        if (this.isVehicleStop)
        {
            this.parkingStop.SetActive(true);
            this.stopImageObj.transform.localScale = new Vector3(this.parkingScale, 1, 1);
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        Debug.Log("name " + other.name);
        if (other.CompareTag("Player"))
        {
            // Progress starts from zero on each entry. If a second Player collider enters before
            // an exit, another repeating invoke is added and progress runs twice as fast.
            this.parkingScale = 0;
            this.isVehicleStop = true;
            this.InvokeRepeating("WaitForStop", 0.04f, 0.04f);
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            this.parkingStop.SetActive(false);
            this.isVehicleStop = false;
            this.parkingScale = 0;
            // CancelInvoke by name stops every pending repeat of WaitForStop.
            this.CancelInvoke("WaitForStop");
        }
    }

    public virtual void ReachDestination()
    {
        this.passengerAnimator.SetBool("isPassengerSit", true);
        this.Invoke("Reset", 5f);
        // Only active markers are destroyed. Destroy removes objects at the end of the frame, so
        // the child indices stay valid during this loop.
        for (var i = 0; i < this.MarkerArr.transform.GetChildCount(); i++)
            if (this.MarkerArr.transform.GetChild(i))
                if (this.MarkerArr.transform.GetChild(i).gameObject.activeSelf)
                    Destroy(this.MarkerArr.transform.GetChild(i).gameObject);

        this.Invoke("ResetMapPoint", 3f);
    }

    public virtual void ResetMapPoint()
    {
        this.gameObject.SetActive(false);
        this.Destination.SetActive(true);
    }

    public virtual void Reset()
    {
        this.Passenger.SetActive(false);
        this.gController.AutoPassenger.SetActive(true);
        this.PickCamera.SetActive(false);
        this.MainCamera.SetActive(true);
        this.gController.SelectedRickShaw.GetComponent<Rigidbody>().isKinematic = false;
        this.gController.SelectedRickShaw.GetComponent<Rigidbody>().useGravity = true;
        this.Invoke("ResetHelp", 3f);
        this.gController.BlackOut.SetActive(true);
        var controls = this.gController.GameDriveControlls.transform;
        controls.gameObject.SetActive(true);
        // Expects at least three children under the drive controls; each one receives
        // ResetControlls.
        controls.GetChild(0).gameObject.SendMessage("ResetControlls");
        controls.GetChild(1).gameObject.SendMessage("ResetControlls");
        controls.GetChild(2).gameObject.SendMessage("ResetControlls");
    }

    public virtual void ResetHelp()
    {
        this.HelpMenu.GetComponent<Animation>().Play("DialogAnimHide");
    }

    public GameObject stopImageObj;

    public GameObject parkingStop;

    public GameObject HelpMenu;

    public GameObject MainCamera;

    public GameObject PickCamera;

    public GameObject RickShawPickPosition;

    public TruckGamePlay gController;

    public GameObject Destination;

    public GameObject MarkerArr;

    public GameObject Passenger;

    /// <summary>
    /// Cached in Start from Passenger so that ReachDestination does not look it up again.
    /// </summary>
    private Animator passengerAnimator;

    private bool isVehicleStop;

    private float parkingScale;
}
