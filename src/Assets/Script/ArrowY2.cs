/*
 * On click, unless Arrow sits at y 97, sets xYz to -1, clears Xyz and xyZ, and sets move.
 */
using UnityEngine;

public class ArrowY2 : MonoBehaviour {
	public GameObject Arrow;
	public ArrowActive arrowactive;

	public void OnMouseDown() {
		if(Arrow.transform.position.y != 97f) {
		arrowactive.Xyz = 0;
		arrowactive.xYz = -1;
		arrowactive.xyZ = 0;
		arrowactive.move = 1;
	}
}
}
