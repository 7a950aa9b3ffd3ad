/*
 * When the clear button flag is raised or Jump is pressed in Phase 3, checks whether the
 * orthographic camera's size and angles match the current stage's target view. On a match it runs
 * the clear sequence. The sequence flashes the screen, opens a panel and types the stage's
 * message, then waits for a tap and closes the panel. It then eases the camera and light back to a
 * home pose over 100 steps, unlocks stages in datasave and finally calls
 * CameraSwitching.Resetting. Phase stays at 2.9 during the message and moves to 2.5 after it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class StageClearO : MonoBehaviour {
	public StageSelect stageselect;
	public CameraMovingO cameramovingo;
	public Text Cleartext;
	public PhaseChecking phasechecking;
	public DataSave datasave;
	public ClearButton clearbutton;
	public CameraSwitching cameraswitching;
	public PuzzleManage puzzlemanage;
	public TW_MultiStrings_Regular tw;
	public Image Screen;
	public Image Flesh;
	public AudioSource Shutter;
	public int toggle;
	public Camera Ocamera;
	public Transform Ltransform;
	private float Mx;
	private float My;
	private float Lx;
	private float Ly;
	void Start () {
		Cleartext.text = string.Empty;
	}
	void Update () {
		if (clearbutton.ClearCK == 1 || Input.GetButtonDown ("Jump")) {
			if (phasechecking.Phase == 3f && toggle == 0) {
				// The flag is cleared whatever the outcome, so one press of the clear button makes
				// exactly one check.
				clearbutton.ClearCK = 0;
				toggle = 1;
				// Stage 6 accepts two views. The first one found stores 0.3 or 0.7 in
				// StageClear[5], since entries are indexed by StageNum - 1, and finding the other
				// later raises the value to 0.9.
				if (stageselect.StageNum == 6) {
					if (Ocamera.orthographicSize > 12f && cameramovingo.VerticalAngle > 25f && cameramovingo.VerticalAngle < 29f && cameramovingo.HorizontalAngle > 269f && cameramovingo.HorizontalAngle < 271f) {
						tw.index_of_string = 6;
						phasechecking.Phase = 2.9f;
						if (datasave.StageClear [5] == 0f) {
							datasave.StageClear [5] = 0.3f;
						} else if (datasave.StageClear [5] > 0.6f && datasave.StageClear [5] < 0.8f) {
							datasave.StageClear [5] = 0.9f;
						}
						StartCoroutine ("CMRmove");
					}
					if (Ocamera.orthographicSize > 15f && cameramovingo.VerticalAngle > 17f && cameramovingo.VerticalAngle < 21f && cameramovingo.HorizontalAngle > 89f && cameramovingo.HorizontalAngle < 91f) {
						tw.index_of_string = 7;
						phasechecking.Phase = 2.9f;
						if (datasave.StageClear [5] == 0f) {
							datasave.StageClear [5] = 0.7f;
						} else if (datasave.StageClear [5] > 0.2f && datasave.StageClear [5] < 0.4f) {
							datasave.StageClear [5] = 0.9f;
						}
						StartCoroutine ("CMRmove");
					}
				} else if (stageselect.StageNum == 15) {
					// Taking the horizontal angle modulo 90 accepts any of the four diagonal
					// views, near 45, 135, 225 or 315 degrees.
					if (Ocamera.orthographicSize > 54f && cameramovingo.VerticalAngle > 34.25 && cameramovingo.VerticalAngle < 36.25 && cameramovingo.HorizontalAngle % 90  > 44f && cameramovingo.HorizontalAngle % 90 < 46f) {
						tw.index_of_string = 16;
						phasechecking.Phase = 2.9f;
						StartCoroutine ("CMRmove");
					}
				} else if (stageselect.StageNum == 9) {
					if (Ocamera.orthographicSize > 24f && cameramovingo.VerticalAngle > 43f && cameramovingo.VerticalAngle < 47f && cameramovingo.HorizontalAngle > 178f && cameramovingo.HorizontalAngle < 182f) {
						tw.index_of_string = 10;
						phasechecking.Phase = 2.9f;
						StartCoroutine ("CMRmove");
					}
				} else if (stageselect.StageNum == 20) {
					if (Ocamera.orthographicSize > 13f && cameramovingo.VerticalAngle > 10f && cameramovingo.VerticalAngle < 80f) {
						// This horizontal window wraps through 0, covering 300 to 360 and 0 to 60.
						if (cameramovingo.HorizontalAngle > 300f || cameramovingo.HorizontalAngle < 60f ) {
							tw.index_of_string = 21;
							phasechecking.Phase = 2.9f;
							StartCoroutine ("CMRmove");
						}
					}
				} else if (stageselect.StageNum == 21) {
					if (Ocamera.orthographicSize > 27f && cameramovingo.VerticalAngle > 17f && cameramovingo.VerticalAngle < 23f && cameramovingo.HorizontalAngle > 227f && cameramovingo.HorizontalAngle < 233f) {
						tw.index_of_string = 22;
						phasechecking.Phase = 2.9f;
						StartCoroutine ("CMRmove");
					}
				} else if (stageselect.StageNum == 12) {
					if (Ocamera.orthographicSize > 17f && cameramovingo.VerticalAngle > 32.7 && cameramovingo.VerticalAngle < 37.7 && cameramovingo.HorizontalAngle > 222f && cameramovingo.HorizontalAngle < 228f) {
						tw.index_of_string = 13;
						phasechecking.Phase = 2.9f;
						StartCoroutine ("CMRmove");
					}
				} else if (stageselect.StageNum == 27) {
					// Stage 27 also needs the puzzle opened. Its message depends on whether
					// StageClear[22] is 0 or 1; any other value leaves the index as it was.
					if (Ocamera.orthographicSize > 41f && cameramovingo.VerticalAngle > 33.26 && cameramovingo.VerticalAngle < 37.26 && cameramovingo.HorizontalAngle > 133f && cameramovingo.HorizontalAngle < 137f && puzzlemanage.open) {
						if (datasave.StageClear [22] == 0f) {
							tw.index_of_string = 28;
						} else if (datasave.StageClear [22] == 1f) {
							tw.index_of_string = 29;
						}
						phasechecking.Phase = 2.9f;
						StartCoroutine ("CMRmove");
					}
				}
				toggle = 0;
			}
		}
	}
	/// <summary>
	/// Runs only after Phase is set to 2.9, so Update ignores further presses until Phase returns
	/// to 3.
	/// </summary>
	IEnumerator CMRmove(){
		Shutter.Play ();
		Color color = Flesh.color;
		color.a = 1f;
		Flesh.color = color;
		int ClearCheck = 0;
		// Flash alpha drops by 0.05 per step, from 1 at i = 0 to 0 at i = 20.
		for (int i = 0; i < 21; i++) {
			color.a = 1f - 0.05f * i;
			Flesh.color = color;
			yield return new WaitForSeconds (0.01f);
		}
		yield return new WaitForSeconds (0.5f);
		for (float i = 0; i < 21f; i++) {
			// Width follows -0.585(i - 20)^2 + 234, giving 0 at i = 0 and 234 at i = 20. It grows
			// fast at first and eases into full width.
			Screen.rectTransform.localScale = new Vector3 (-0.585f * (i - 20f) * (i - 20f) + 234f, 1f, 1f);
			yield return new WaitForSeconds (0.015f);
		}
		tw.StartTypewriter();
		// Loops until the typewriter shows the whole string; a tap or click during typing skips to
		// the end.
		while (Cleartext.text != tw.MultiStrings[tw.index_of_string]) {
			if (Input.touchCount >= 1 || Input.GetMouseButtonDown(0)) {
				tw.SkipTypewriter();
			}
			yield return new WaitForSeconds (0f);
		}
		// Waiting for a held single touch to lift keeps the tap that skipped the text from also
		// dismissing it.
		while (Input.touchCount == 1) {
			yield return new WaitForSeconds (0f);
		}
		while (Input.touchCount == 0 && !Input.GetMouseButtonDown(0)) {
			yield return new WaitForSeconds (0f);
		}
		// Read before Clear is set, this records whether the stage was already fully cleared. The
		// first-clear unlocks for stages 21 and 25 below depend on it.
		if (datasave.StageClear [stageselect.StageNum - 1] == 1f) {
			ClearCheck = 1;
		}
		stageselect.Clear = true;
		phasechecking.Phase = 2.5f;
		yield return new WaitForSeconds (0.2f);
		Cleartext.text = string.Empty;
		for (float i = 0; i < 21f; i++) {
			// Mirrors the opening curve, shrinking from 234 at i = 0 to 0 at i = 20.
			Screen.rectTransform.localScale = new Vector3 (0.585f * (i - 20f) * (i - 20f), 1f, 1f);
			yield return new WaitForSeconds (0.015f);
		}
		yield return new WaitForSeconds (0.3f);
		// Offsets from the home pose at (-31.36, 2.75, 0), facing yaw 90, are taken once, so each
		// of the 100 steps moves a fixed hundredth of them.
		float DeltaRX = cameramovingo.VerticalAngle;
		float DeltaRY = cameramovingo.HorizontalAngle - 90f;
		float DeltaPX = this.transform.position.x + 31.36f;
		float DeltaPY = this.transform.position.y - 2.75f;
		float DeltaPZ = this.transform.position.z;
		for (int i = 0; i < 100; i++) {
			Mx = DeltaRX - DeltaRX / 100f * i;
			// Pitch runs from VerticalAngle toward 0 and yaw from HorizontalAngle toward 90,
			// stopping 1% short at i = 99 before the snap below.
			My = cameramovingo.HorizontalAngle - DeltaRY / 100f * i;
			// The light turns from (120, 0) toward (50.7, 89.1) and is then snapped to (50, 90).
			Lx = 120f - i * 0.7f;
			Ly = i * 0.9f;
			yield return new WaitForSeconds (0.01f);
			this.transform.position = new Vector3(this.transform.position.x - DeltaPX / 100f, this.transform.position.y - DeltaPY / 100f, this.transform.position.z - DeltaPZ / 100f);
			this.transform.rotation = Quaternion.Euler (Mx, My, 0f);
			Ltransform.rotation = Quaternion.Euler (Lx, Ly, 0f);
			// Dividing the remaining gap to 2.2 by the number of steps left makes the zoom linear
			// and exact. With size 12.2 every step removes 0.1, and at i = 99 the divisor is 1, so
			// the size lands on 2.2.
			Ocamera.orthographicSize = Ocamera.orthographicSize - (Ocamera.orthographicSize - 2.2f) / (100 - i);
		}
		this.transform.position = new Vector3 (-31.36f, 2.75f, 0f);
		this.transform.rotation = Quaternion.Euler (0f, 90f, 0f);
		Ltransform.rotation = Quaternion.Euler (50f, 90f, 0f);
		stageselect.finish = true;
		cameramovingo.VerticalAngle = 90f;
		cameramovingo.HorizontalAngle = 0f;
		int StageHaveChecker = 0;
		for (int i = 0; i < 21; i++) {
			if (datasave.StageHave [i] == 1) {
				StageHaveChecker++;
			}
		}
		int StageClearChecker = 0;
		for (int i = 0; i < 21; i++) {
			if (datasave.StageClear [i] == 1f) {
				StageClearChecker++;
			}
		}
		// A first clear of stage 21 opens StageHave[24], and a first clear of stage 25 opens [23]
		// and [25]. A repeat clear of either falls through to the final else, because StageNum is
		// not below 21, and sets Phase to 2.
		if (stageselect.StageNum == 21 && ClearCheck == 0) {
			datasave.StageHave [24] = 1;
		} else if (stageselect.StageNum == 25 && ClearCheck == 0) {
			datasave.StageHave [23] = 1;
			datasave.StageHave [25] = 1;
		} else if (stageselect.StageNum == 23) {
			if (datasave.StageClear [26] == 1f && datasave.StageHave [21] != 1) {
				datasave.StageHave [21] = 1;
				datasave.StageHave [27] = 1;
			} else {
				phasechecking.Phase = 2f;
			}
		} else if (datasave.StageHave [stageselect.StageNum] == 0 && stageselect.StageNum < 21) {
			datasave.StageHave [stageselect.StageNum] = 1;
		} else {
			phasechecking.Phase = 2f;
		}
		cameraswitching.Resetting ();
	}
}
