/*
 * Clicking in phase 1 sets phase 1.5 and runs a 20-step camera move. The move ends at a fixed pose
 * and sets phase 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveToSS : MonoBehaviour
{
    public Transform Mtransform;
    public PhaseChecking phasechecking;
    float Mx;
    float My;

    void OnMouseDown()
    {
        if(phasechecking.Phase == 1)
        {
            // Phase 1.5 blocks repeat clicks while the move runs.
            phasechecking.Phase = 1.5f;
            StartCoroutine("CMRmove");
        }
    }

    IEnumerator CMRmove()
    {
        int i = 0;

        while (i < 20)
        {
            // Pitch falls from 38 to 0 and yaw rises from 4.5 to 90 over the 20 steps.
            Mx = 40-(i + 1) * 2;
            My = (i + 1) * 4.5f;
            yield return new WaitForSeconds(0.01f);
            Mtransform.position = new Vector3(Mtransform.position.x + 0.2545f,
                Mtransform.position.y + 0.0725f,
                Mtransform.position.z + 0.055f);
            Mtransform.rotation = Quaternion.Euler(Mx, My, 0f);
            ++i;
        }

        // Snaps to the exact end pose so the summed steps do not leave drift.
        Mtransform.position = new Vector3(-31.36f, 2.75f, 0f);
        Mtransform.rotation = Quaternion.Euler(0, 90, 0);

        phasechecking.Phase = 2;
    }

}
