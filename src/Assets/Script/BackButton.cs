/*
 * Animates the return from play to the stage-select view when clicked in phase 3. Switched chooses
 * which camera to animate: the perspective camera driven by CameraMoving or the orthographic one
 * driven by CameraMovingO. Each coroutine blends the camera position, its rotation and the light
 * rotation over 100 steps toward a rest pose at (-31.36, 2.75, 0) facing yaw 90. It then snaps the
 * final pose, sets phase 2 and stageselect.finish, and resets the controller's angles.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BackButton : MonoBehaviour {
	public PhaseChecking phasechecking;
	public StageSelect stageselect;
	public GameObject MCamera;
	public GameObject Ocamera;
	public Camera Ocamera2;
	public Transform lookTarget;
	public CameraMoving cameramoving;
	public CameraMovingO cameramovingo;
	public CameraSwitching cameraswitching;
	public Transform Ltransform;
	public SICamera sicamera;
	private float Mx;
	private float My;
	private float Lx;
	private float Ly;


	public void click() {
		if(phasechecking.Phase == 3) {
			if(cameraswitching.Switched == false) {
			StartCoroutine("CMRmoveP");}
			else {
			StartCoroutine("CMRmoveO");
			}
	}}
	private IEnumerator CMRmoveP() {
		// Phase 2.7 makes click ignore further presses, and the camera controllers only act in
		// phase 3, so they cannot fight the animation.
		phasechecking.Phase = 2.7f;
		float DeltaRX = cameramoving.VerticalAngle;
		float DeltaRY = cameramoving.HorizontalAngle-90;
		// Offsets from the rest position; subtracting one hundredth of each per step lands on it
		// after 100 steps. For example, camera x 8.64 gives DeltaPX 40, so x drops by 0.4 per
		// step.
		float DeltaPX = MCamera.transform.position.x+31.36f;
		float DeltaPY = MCamera.transform.position.y-2.75f;
		float DeltaPZ = MCamera.transform.position.z;
		for(int i=0; i<100; i++) {
			Mx = DeltaRX - DeltaRX/100*i;
			// Yaw moves from HorizontalAngle toward 90; i only reaches 99, so the last step stays
			// one hundredth short until the snap below.
			My = cameramoving.HorizontalAngle-DeltaRY/100*i;
			Lx = 120f-(i*0.7f);
			Ly = (i*0.9f);
			yield return new WaitForSeconds(0.01f);
			MCamera.transform.position = new Vector3(MCamera.transform.position.x-DeltaPX/100,
				MCamera.transform.position.y-DeltaPY/100,
				MCamera.transform.position.z-DeltaPZ/100);
			MCamera.transform.rotation = Quaternion.Euler(Mx, My, 0);
			Ltransform.rotation = Quaternion.Euler(Lx, Ly, 0);
		}
		// Snaps to the exact rest pose, covering the final rotation step that the loop never
		// reaches and any float drift.
		MCamera.transform.position = new Vector3(-31.36f, 2.75f, 0);
		MCamera.transform.rotation = Quaternion.Euler(0, 90, 0);
		Ltransform.rotation = Quaternion.Euler(50, 90, 0);
		phasechecking.Phase = 2;
		stageselect.finish = true;
		// Resets the orbit so the next play session starts from the default view.
		cameramoving.VerticalAngle = 90f;
		cameramoving.HorizontalAngle = 0f;
		cameramoving.CDistance = 39f;
		sicamera.phase = 3.5f;
	}
	private IEnumerator CMRmoveO() {
		phasechecking.Phase = 2.7f;

			float DeltaRX = cameramovingo.VerticalAngle;
			float DeltaRY = cameramovingo.HorizontalAngle-90;
			float DeltaPX = Ocamera.transform.position.x+31.36f;
			float DeltaPY = Ocamera.transform.position.y-2.75f;
			float DeltaPZ = Ocamera.transform.position.z;
			for(int i=0; i<100; i++) {
			Mx = DeltaRX - DeltaRX/100*i;
			My = cameramovingo.HorizontalAngle-DeltaRY/100*i;
			Lx = 120f-(i*0.7f);
			Ly = (i*0.9f);
				yield return new WaitForSeconds(0.01f);
			Ocamera.transform.position = new Vector3(Ocamera.transform.position.x-DeltaPX/100,
				Ocamera.transform.position.y-DeltaPY/100,
				Ocamera.transform.position.z-DeltaPZ/100);
			Ocamera.transform.rotation = Quaternion.Euler(Mx, My, 0);
			Ltransform.rotation = Quaternion.Euler(Lx, Ly, 0);
			// Divides the remaining gap to 2.2 by the steps left, so the divisor is 1 at i = 99
			// and the size ends at exactly 2.2. For example, size 22 at i = 0 becomes 22 -
			// 19.8/100 = 21.802.
			Ocamera2.orthographicSize = Ocamera2.orthographicSize-((Ocamera2.orthographicSize-2.2f)/(100-i));
			}
			Ocamera.transform.position = new Vector3(-31.36f, 2.75f, 0);
			Ocamera.transform.rotation = Quaternion.Euler(0, 90, 0);
			Ltransform.rotation = Quaternion.Euler(50, 90, 0);
			phasechecking.Phase = 2;
			stageselect.finish = true;
			cameramovingo.VerticalAngle = 90f;
			cameramovingo.HorizontalAngle = 0f;
		// Reactivates the perspective camera and clears Switched after the orthographic animation
		// ends.
		cameraswitching.Resetting();
	}
}
