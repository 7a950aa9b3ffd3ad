/*
 * While StageClearP.Rocked is 2, enables gravity and adds random torque to this body.
 */
using UnityEngine;

public class Rocked2 : MonoBehaviour
{
    public PhaseChecking phasechecking;
    public StageClearP stageclearp;

    int a = 0;

    void Update()
    { 
        // Applies on 5 frames, resets on the 6th, then repeats. Integer Random.Range gives -5 to
        // 4.
        if (stageclearp.Rocked == 2 && a < 5)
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
