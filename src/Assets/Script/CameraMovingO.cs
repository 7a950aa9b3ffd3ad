/*
 * Orbit control for the orthographic camera, active in phase 3 while hint.able is 1. It uses the
 * same press-region modes and drag rules as the perspective orbit, but zoom changes
 * Ocamera.orthographicSize instead of the orbit distance. The camera still sits on a sphere of
 * radius CDistance around lookTarget, and that radius does not change here. The slider and the
 * scroll wheel both keep the size within 5 to 56.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraMovingO : MonoBehaviour {
	public Vector3 offset = Vector3.zero;
	public float HorizontalAngle;
	public float VerticalAngle = 90;
	public float CDistance = 60;
	public float Length1;
	public PhaseChecking phasechecking;
	public Transform lookTarget;
	private Vector2 firstposition = Vector2.zero;
	public Hint hint;
	public Camera Ocamera;
	public float DeltaX;
	public float DeltaY;
	public GameObject Magnifier;
	public int type = 0;
	void Update() {
		CameraMove();
	}
	void CameraMove() {
		if(phasechecking.Phase == 3  && hint.able == 1) {
			if(Input.GetKeyDown(KeyCode.Mouse1)
				|| Input.GetKeyDown(KeyCode.Mouse2)) {
				if(Input.mousePosition.x < 80
					&& Input.mousePosition.y>21 
					&& Input.mousePosition.y<341) {
					type = 2;
				}
				else if(Input.mousePosition.x>595
					&& Input.mousePosition.y<80) {
					type = 3;
				}
				else {
					type = 1;
				}
			}
			if(Input.GetKeyUp(KeyCode.Mouse1)
				|| Input.GetKeyUp(KeyCode.Mouse2)) {
				type = 0;
			}
			if(Input.GetButtonDown("Fire1")||Input.GetButtonDown("Fire2")) {
				firstposition = Input.mousePosition;
			}
			if (Input.GetButton ("Fire1")||Input.GetButton("Fire2")) {
				if(type == 1) {
					if (firstposition.x != Input.mousePosition.x || firstposition.y != Input.mousePosition.y) {
						// Divides the drag delta by 5 and caps the horizontal step at 5 degrees
						// per frame; pitch is only range-clamped below.
						DeltaX = (Input.mousePosition.x - firstposition.x) / 5f;
						DeltaY = (firstposition.y - Input.mousePosition.y) / 5f;

						DeltaX = Mathf.Clamp (DeltaX, -5f, 5f);

						HorizontalAngle += DeltaX;
						VerticalAngle += DeltaY;
						HorizontalAngle = Mathf.Repeat (HorizontalAngle, 360);
						// Pitch is limited to 0 through just under 90 degrees.
						VerticalAngle = Mathf.Clamp (VerticalAngle, 0, 89.999f);
					}
				}
				else if(type == 2) {
					if(Input.mousePosition.y >= 42f && Input.mousePosition.y <= 319f) {
						// Slider screen y 42..319 maps to local y -164..113; the branches below
						// pin values outside that range to its ends.
						Magnifier.transform.localPosition = new Vector3(-315.5f, Input.mousePosition.y-206, 0f);
					}
					else if(Input.mousePosition.y < 42f) {
						Magnifier.transform.localPosition = new Vector3(-315.5f, -164f, 0f);
					}
					else if(Input.mousePosition.y > 319f) {
						Magnifier.transform.localPosition = new Vector3(-315.5f, 113f, 0f);
					}
					// Local y 113 gives size 5 and -164 gives 56, the same range the scroll clamp
					// uses. For example, -25.5 gives 0.5*51+5 = 30.5.
					Ocamera.orthographicSize = ((-Magnifier.transform.localPosition.y+113)/277)*51+5f;
				}
			}
			if (lookTarget != null) {
				Vector3 lookPos = lookTarget.position + offset;
				// Because orthographic projection ignores depth for scale, this distance only
				// places the camera; zoom comes from orthographicSize.
				Vector3 vDistance = Quaternion.Euler (VerticalAngle, HorizontalAngle, 0f)
					* new Vector3 (0f, 0f, -CDistance);

				transform.position = lookPos + vDistance;
				transform.LookAt (lookPos);
			}
			if (Input.GetAxis ("Mouse ScrollWheel") < 0)
			{
				Ocamera.orthographicSize++;
				Ocamera.orthographicSize = Mathf.Clamp(Ocamera.orthographicSize, 5f, 56f);
			}

			if (Input.GetAxis ("Mouse ScrollWheel") > 0)
			{
				Ocamera.orthographicSize--;
				Ocamera.orthographicSize = Mathf.Clamp(Ocamera.orthographicSize, 5f, 56f);
			}
			// Stored every frame, so the drag delta is per-frame movement.
			firstposition = Input.mousePosition;
		}
	}
}
