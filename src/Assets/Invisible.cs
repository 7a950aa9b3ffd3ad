/*
 * Shows ForInvisible in phase 2 and hides it in phase 3. Other phases leave it as it was.
 */
using UnityEngine;

public class Invisible : MonoBehaviour
{
    public PhaseChecking phasechecking;
    public GameObject ForInvisible;

    // Update is called once per frame
    void Update ()
    {
		if(phasechecking.Phase == 3)
        {
            ForInvisible.SetActive(false);
        }
        if(phasechecking.Phase == 2)
        {
            ForInvisible.SetActive(true);
        }
	}
}
