/*
 * A catch plane for Rocked-tagged objects, present only in stage 23 phase 3; otherwise it is
 * parked at y 500.
 */
using UnityEngine;

public class Bottom : MonoBehaviour {


    public PhaseChecking phasechecking;
    public StageSelect stageselect;

    void OnTriggerEnter(Collider other)
    {
        // Gravity is cleared and the object deactivated, so the next RP1 reset starts it without
        // gravity.
        if(other.gameObject.tag == "Rocked")
        {
            Rigidbody R = other.gameObject.GetComponent<Rigidbody>();
            R.useGravity = false;
            other.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update ()
    {
		if(stageselect.StageNum == 23 && phasechecking.Phase == 3)
        {
            transform.position = new Vector3(0, 84, 0);
        }
        else
        {
            transform.position = new Vector3(0, 500, 0);
        }
	}
}
