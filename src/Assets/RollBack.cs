/*
 * A clickable button that advances SICamera's phase and spins itself in 10-degree steps: 9 steps
 * (90 degrees) on opening, or 18 steps (180 degrees) on closing. Phase 2.5 of PhaseChecking resets
 * it.
 */
using UnityEngine;

public class RollBack : MonoBehaviour
{
    public SICamera sicamera;
    public PhaseChecking phasechecking;
    float angle;

    public int stop = 9;
    //false == 0
    //true == 9

    public void OnMouseUpAsButton()
    {
        // Phase 1 starts opening, and phase 2 ignores clicks. Any other phase with stop 9 requests
        // phase 3.5 and counts from -9 for 18 steps.
        if(sicamera.phase == 1.0f && stop == 9)
        {
            sicamera.phase = 1.5f;
            stop = 0;
        }
        else if(sicamera.phase == 2.0f)
        {

        }
        else
        {
            if (stop == 9)
            {
                sicamera.phase = 3.5f;
                stop = -9;
            }
                
        }
    }
    
	void Update ()
    {
        if(stop != 9)
        {
            // Angle gains 1 per frame, so each 10-degree step takes 10 frames.
            angle = angle + 1;

            // Wraps so the modulo check and the rotation stay within 0 to 359.
            if (angle == 360)
                angle = 0;
            
            if(angle % 10 == 0)
            {
                transform.rotation = Quaternion.Euler(0f, 0f, angle);
                ++stop;
            }
        }

        if (phasechecking.Phase == 2.5f)
        {
            angle = 0;
            stop = 9;
            transform.rotation = Quaternion.Euler(0f, 0f, angle);
        }
    }
}
