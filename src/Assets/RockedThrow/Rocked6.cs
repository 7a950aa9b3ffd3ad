/*
 * While StageClearP.Rocked is 6, enables gravity and adds random torque to this body.
 */
using UnityEngine;

public class Rocked6 : MonoBehaviour {


    public PhaseChecking phasechecking;
    public StageClearP stageclearp;
    public int a = 0;

    // Update is called once per frame
    void Update ()
    {
        // Applies on 5 frames, resets on the 6th, then repeats every 6 frames. Integer
        // Random.Range gives -5 to 4.
        if (stageclearp.Rocked == 6 && a < 5)
        {
            Rigidbody R = GetComponent<Rigidbody>();
            R.AddTorque(new Vector3(Random.Range(-5, 5), Random.Range(-5, 5), Random.Range(-5, 5)));
            R.useGravity = true;
            ++a;
        }
        else
        {
            a = 0;
        }
    }
}
