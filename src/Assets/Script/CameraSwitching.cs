/*
 * Switches between the two cameras. Switching activates the orthographic camera 150 units above
 * the origin, looking straight down at size 22, and sets Switched. Resetting restores the
 * perspective camera to its rest pose and resets CameraMoving's angles and distance. Other scripts
 * read Switched to know which camera is live.
 */
using UnityEngine;

public class CameraSwitching : MonoBehaviour {
	public GameObject Pcamera;
	public GameObject Ocamera;
	public Camera Ocamera2;
	public StageSelect stageselect;
	public PhaseChecking phasechecking;
	public bool Switched = false;
	public CameraMoving cameramoving;
	public void Switching() {
		Pcamera.SetActive(false);
		Ocamera.SetActive(true);
		Ocamera.transform.position = new Vector3(0, 150, 0);
		Ocamera.transform.rotation = Quaternion.Euler(90, 0, 0);
		Switched = true;
		Ocamera2.orthographicSize = 22f;
	}
	public void Resetting() {
		Pcamera.SetActive(true);
		Ocamera.SetActive(false);
		Switched = false;
		Pcamera.transform.position = new Vector3(-31.36f, 2.75f, 0);
		Pcamera.transform.rotation = Quaternion.Euler(0, 90, 0);
		cameramoving.VerticalAngle = 90f;
		cameramoving.HorizontalAngle = 0f;
		cameramoving.CDistance = 39f;
	}
}
