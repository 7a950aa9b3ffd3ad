/*
 * Start sets a 700×400 fullscreen resolution. A click in phase 0, with tutorial.block at 1, sets
 * phase 0.5 so repeat clicks are ignored. It then runs a 47-step animation that moves the camera
 * by fixed increments and tilts it and the light. Finally it snaps the end pose and enters phase
 * 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameStart : MonoBehaviour {
	public Transform Mtransform;
	public Transform Ltransform;
	private float Mx;
	private float Lx;
	private float Ly;
	public PhaseChecking phasechecking;
	public Tutorial tutorial;
	// Use this for initialization
	void Start () {
		Screen.SetResolution(700, 400, true);
	}
	
	void OnMouseDown() {
		if(phasechecking.Phase == 0 && tutorial.block == 1) {
			phasechecking.Phase = 0.5f;
			StartCoroutine("CMRmove");
		}
	}
	IEnumerator CMRmove() {
		for(int i=0; i<47; i++) {
			// The step sizes are chosen so the 47th step lands on the end pose: 47*1.06383 ≈ 50
			// takes pitch from 90 to 40, 47*1.4893 ≈ 70 takes the light from 120 to 50, and
			// 47*1.915 ≈ 90 gives the light yaw of 90.
			Mx = 90f-((i+1)*1.06383f); 
			Lx = 120f-((i+1)*1.4893f); 
			Ly = ((i+1)*1.915f);
			yield return new WaitForSeconds(0.01f);
		Mtransform.position = new Vector3(Mtransform.position.x-0.77553f, Mtransform.position.y-1.03627f, Mtransform.position.z-0.023404f);
		Mtransform.rotation = Quaternion.Euler(Mx, 0f, 0f);
		Ltransform.rotation = Quaternion.Euler(Lx, Ly, 0f);
		}
		// Snaps the exact end pose to remove drift accumulated by the per-step position
		// increments.
		Mtransform.position = new Vector3(-36.45f, 1.3f, -1.1f);
		Mtransform.rotation = Quaternion.Euler(40f, 0f, 0f);
		Ltransform.rotation = Quaternion.Euler(50f, 90f, 0f);
		phasechecking.Phase = 1;
	}
}
