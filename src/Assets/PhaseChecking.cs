/*
 * Holds the shared Phase value that other scripts read and write. It shows the back key, clear
 * button and hint only in phase 3 or 2.7.
 */
using UnityEngine;

public class PhaseChecking : MonoBehaviour {

    public float Phase;
    public GameObject BackKey;
    public GameObject ClearButton;
    public GameObject Hint;

    // Update is called once per frame
    void Update ()
    {
		// Any other phase value hides all three.
		if(Phase == 3 || Phase == 2.7f)
        {
            BackKey.SetActive(true);
            ClearButton.SetActive(true);
            Hint.SetActive(true);
        }
        else
        {
            ClearButton.SetActive(false);
            BackKey.SetActive(false);
            Hint.SetActive(false);
        }
	}
}
