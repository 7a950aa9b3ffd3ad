/*
 * On click, unless Arrow sits at x -15, sets Xyz to -1, clears xYz and xyZ, and sets move.
 */
using UnityEngine;

public class ArrowX2 : MonoBehaviour {
	public GameObject Arrow;
	public ArrowActive arrowactive;

	public void OnMouseDown() {
		if(Arrow.transform.position.x != -15f) {
			arrowactive.Xyz = -1;
			arrowactive.xYz = 0;
			arrowactive.xyZ = 0;
			arrowactive.move = 1;
		}
	}
}
