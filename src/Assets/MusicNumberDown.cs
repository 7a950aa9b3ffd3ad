/*
 * In Phase 1.3 a click marks the current track for fading, raises Change and steps MusicNumber
 * down, wrapping 1 to 13.
 */
using UnityEngine;
public class MusicNumberDown : MonoBehaviour {
	public PhaseChecking phasechecking;
	public MusicBoxScreen mbs;
	public void OnMouseUpAsButton () {
		if (phasechecking.Phase == 1.3f) {
			mbs.BeforeM = mbs.MusicNumber;
			mbs.Change = true;
			if (mbs.MusicNumber == 1) {
				mbs.MusicNumber = 13;
			} else {
				mbs.MusicNumber--;
			}
		}
	}
}
