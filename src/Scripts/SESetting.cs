/*
 * Turns the local x of this slider handle into SEvol, the volume of both shutter sources, where x
 * = 16 means 0 and x = -34 means 1. Dragging moves the handle only in Phase 1.3, and releasing
 * plays one shutter sound as a preview.
 */
using UnityEngine;
public class SESetting : MonoBehaviour {
	public PhaseChecking phasechecking;
	public AudioSource ShutterP;
	public AudioSource ShutterO;
	public float SEvol;
	void Start () {
		transform.localPosition = new Vector3(16f - SEvol * 50f,transform.localPosition.y,transform.localPosition.z);
		ShutterP.volume = SEvol;
		ShutterO.volume = SEvol;
	}
	void OnMouseDrag(){
		if (phasechecking.Phase == 1.3f) {
			if (Input.mousePosition.x > 240f && 
			    Input.mousePosition.x < 600f) {
				// Screen x from 240 to 600 maps linearly onto 16 to about -34. For example, x =
				// 420 gives -8.984, which makes SEvol about 0.5.
				transform.localPosition = new Vector3 (-0.1388f * 
					(Input.mousePosition.x - 240f) + 16f, 6f, 36.5f);
			}
			if (Input.mousePosition.x < 240f) {
				transform.localPosition = new Vector3 (16f, 6f, 36.5f);
			} else if (Input.mousePosition.x > 600f) {
				transform.localPosition = new Vector3 (-34f, 6f, 36.5f);
			}
		}
		SEvol = (-transform.localPosition.x + 16f) / 50f;
		ShutterP.volume = SEvol;
		ShutterO.volume = SEvol;
	}
	void OnMouseUp () {
		if (phasechecking.Phase == 1.3f) {
			ShutterP.Play ();
		}
	}
}
