/*
 * Each frame, raises this object's local y to 17 while stage 25 is selected, and sets it to 1
 * otherwise.
 */
using UnityEngine;

public class LookTarget : MonoBehaviour {
    public StageSelect stageselect;

	// Update is called once per frame
	void Update ()
    {
        if (stageselect.StageNum == 25)
            transform.localPosition = new Vector3(0f, 17f, 0f);
        else
            transform.localPosition = new Vector3(0f, 1f, 0f);
    }
}
