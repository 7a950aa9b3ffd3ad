/*
 * Clicking this object while Phase is 1.3 saves data, then glides the camera back over 20 short
 * steps, holding Phase at 1.2 during the move and setting it to 1 once it settles.
 */
using UnityEngine;
using System.Collections;

public class MoveBack : MonoBehaviour {
	public Transform Mtransform;
	public PhaseChecking phasechecking;
	public DataSave datasave;
	private float Mx;
	private float My;
	void OnMouseDown(){
		if (phasechecking.Phase == 1.3f) {
			phasechecking.Phase = 1.2f;
			datasave.SaveData ();
			StartCoroutine ("CMRmove");
		}
	}
	IEnumerator CMRmove(){
		for (int i = 0; i < 20; i++) {
			Mx = (i + 1) * 2;
			My = -25f + (i + 1) * 1.25f;
			yield return new WaitForSeconds (0.01f);
			Mtransform.position = new Vector3 (Mtransform.position.x + 0.009f, Mtransform.position.y + 0.02165f, Mtransform.position.z - 0.0473f);
			Mtransform.rotation = Quaternion.Euler (Mx, My, 0f);
		}
		// Starting from MoveToSound's end pose, the 20 steps add up to this pose; the snap removes
		// any rounding drift.
		Mtransform.position = new Vector3 (-36.45f, 1.3f, -1.1f);
		Mtransform.rotation = Quaternion.Euler (40f, 0f, 0f);
		phasechecking.Phase = 1f;
	}
}
