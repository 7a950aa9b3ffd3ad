/*
 * In Phase 1.3 a click queues a fade of the current track, raises Change and steps MusicNumber up,
 * wrapping 13 to 1.
 */
using UnityEngine;
public class MusicNumberUp : MonoBehaviour {
	public PhaseChecking phasechecking;
	public MusicBoxScreen mbs;
	public void OnMouseUpAsButton () {
		if (phasechecking.Phase == 1.3f) {
			mbs.BeforeM = mbs.MusicNumber;
			mbs.Change = true;
			if (mbs.MusicNumber == 13) {
				mbs.MusicNumber = 1;
			} else {
				mbs.MusicNumber++;
			}
		}
	}
}
