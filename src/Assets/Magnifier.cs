/*
 * In phase 3, places this object and shows the gauge. Outside phase 3, it parks the object at x
 * -500 and hides the gauge.
 */
using UnityEngine;

public class Magnifier : MonoBehaviour
{
    public CameraMoving cameramoving;
    public CameraMovingO cameramovingo;
    public PhaseChecking phasechecking;
    public CameraSwitching cameraswitching;
    public GameObject Gauge;
    /// <summary>
    /// Makes the phase-3 placement run once per entry into phase 3.
    /// </summary>
    bool toggle = true;

	// Update is called once per frame
	void Update ()
    {
		if(phasechecking.Phase == 3 && toggle)
        {
            // The y is chosen from the camera switch state at entry only; toggle stays false until
            // the phase changes.
            if(cameraswitching.Switched)
                transform.localPosition = new Vector3(-315.5f, 25.333f, transform.localPosition.z);
            else
                transform.localPosition = new Vector3(-315.5f, -12.70666f, transform.localPosition.z);
            Gauge.SetActive(true);
            toggle = false;
        }
        else if(phasechecking.Phase != 3)
        {
            transform.localPosition = new Vector3(-500f, transform.localPosition.y, transform.localPosition.z);
            Gauge.SetActive(false);
            toggle = true;
        }
	}
}
