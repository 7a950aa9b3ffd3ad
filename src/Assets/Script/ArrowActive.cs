/*
 * Shared state that the arrow click scripts write into; while phasechecking.Phase is 2, each frame
 * parks this object at height 300.
 */
using UnityEngine;

public class ArrowActive : MonoBehaviour {
	public PhaseChecking phasechecking;
	public int move = 0;
	public int Xyz=0;
	public int xYz=0;
	public int xyZ=0;
	public float x;
	public float y;
	public float z;
	public int ArrAxis;
	public bool Activate = false;
	public int touchN = 0;

	void Update () {
		if(phasechecking.Phase == 2f) {
			transform.position = new Vector3(0, 300f, 0);}
	}

}
