/*
 * On click, unless Arrow sits at z 15, sets xyZ to 1, clears Xyz and xYz, and sets move.
 */
using UnityEngine;

public class ArrowZ1 : MonoBehaviour {
	public GameObject Arrow;
	public ArrowActive arrowactive;

	public void OnMouseDown() {
		if(Arrow.transform.position.z != 15f) {
		arrowactive.Xyz = 0;
		arrowactive.xYz = 0;
		arrowactive.xyZ = 1;
		arrowactive.move = 1;
	}
}
}
