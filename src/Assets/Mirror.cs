/*
 * While stage 25 is in phase 3, re-renders the reflection probe every 4th frame: a counts 0 to 3,
 * and the render happens on the frame after a reaches 3.
 */
using UnityEngine;

public class Mirror : MonoBehaviour
{
    public ReflectionProbe probe;
    public PhaseChecking phasechecking;
    public StageSelect stageselect;

    public int a = 0;
	
	// Update is called once per frame
	void Update ()
    {
        if(stageselect.StageNum == 25 && phasechecking.Phase == 3)
        {
            if (a >= 3)
            {
                probe.RenderProbe();
                a = 0;
            }
            else
                a++;
        }
    }
}
