/*
 * On click, sets ClearCK to 1, but only while no hint is showing (hint.able 1).
 */
using UnityEngine;

public class ClearButton : MonoBehaviour {
	public PhaseChecking phasechecking;
	public int ClearCK=0;
	public Hint hint;
	public void click() {
	if(hint.able == 1) {
	ClearCK = 1;
	}
	}
}
