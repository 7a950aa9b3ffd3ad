/*
 * Clicking this object while Phase is 1 glides the camera toward the music box over 20 short
 * steps. Phase is held at 1.1 during the move and set to 1.3 at the end.
 */
using UnityEngine;
using System.Collections;

public class MoveToSound : MonoBehaviour {
	public Transform Mtransform;
	public PhaseChecking phasechecking;
	private float Mx;
	private float My;
	void OnMouseDown(){
		if (phasechecking.Phase == 1f) {
			phasechecking.Phase = 1.1f;
			StartCoroutine ("CMRmove");
		}
	}
	IEnumerator CMRmove(){
		for (int i = 0; i < 20; i++) {
			// Across the steps, pitch falls from 38 to 0 and yaw from -1.25 to -25, reversing
			// MoveBack.
			Mx = 40 - (i + 1) * 2;
			My = (i + 1) * -1.25f;
			yield return new WaitForSeconds (0.01f);
			Mtransform.position = new Vector3 (Mtransform.position.x - 0.009f, Mtransform.position.y - 0.02165f, Mtransform.position.z + 0.0473f);
			Mtransform.rotation = Quaternion.Euler (Mx, My, 0f);
		}
		Mtransform.position = new Vector3 (-36.63f, 0.867f, -0.154f);
		Mtransform.rotation = Quaternion.Euler (0f, -25f, 0f);
		phasechecking.Phase = 1.3f;
	}
}
