/*
 * Drives an inset camera through phases: 1.5 turns ICamera on and moves to 2; 2.5 swaps it for
 * ICameraDM at the same pose and moves to 3; 3.5 turns both off and returns to 1. RollBack or the
 * "5" button sets the half steps.
 */
using UnityEngine;

public class SICamera : MonoBehaviour {

    public GameObject ICamera;
    public GameObject ICameraDM;
    public RollBack rollback;

    public float phase = 1f;

    //1 : None
    //1.5 : ICamera ActiveT
    //2 : ICamera On
    //2.5 : ICamera ActiveF
    //3 : ICameraDM On
    //3.5 : Everything OFF

    public void Update()
    {
        // Each press of button "5" adds 0.5, so it can land on a half step handled below in the
        // same frame.
        if (Input.GetButtonDown("5"))
            phase += 0.5f;

        if (phase == 1.5f)
        {
            ICamera.SetActive(true);
            phase = 2f;
        }

        if(phase == 2.5f)
        {
            ICamera.SetActive(false);

            // ICameraDM takes over exactly where ICamera was.
            ICameraDM.transform.position = ICamera.transform.position;
            ICameraDM.transform.rotation = ICamera.transform.rotation;
            ICameraDM.SetActive(true);

            phase = 3f;
        }

        if(phase == 3.5f)
        {
            ICameraDM.SetActive(false);
            ICamera.SetActive(false);

            phase = 1f;
        }
    }
}
