/*
 * Shows the selected track's title and keeps that track's volume matched to BGMvol while Phase is
 * 1.3 or 1.31. It also starts whichever of the thirteen AudioSources MusicNumber names, and fades
 * out the previous one. MusicNumberUp and MusicNumberDown change MusicNumber, store the old number
 * in BeforeM and raise Change. The next Update starts the new source at full BGM volume and then
 * launches the fade coroutine, so the two tracks briefly overlap. PlayNumber records which source
 * was last started, so Play is called once per change rather than every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MusicBoxScreen : MonoBehaviour {
	public PhaseChecking phasechecking;
	public Text MusicBox;
	/// <summary>
	/// Track numbers 1 to 13 map, in the order listed below, to start through title. Any other
	/// value matches no branch, so no source is started or adjusted.
	/// </summary>
	public int MusicNumber = 13;
	/// <summary>
	/// Number of the source Update most recently started. With these defaults the first Update
	/// compares 13 with 1 and calls title.Play again, restarting the track that Start began, then
	/// stores 13.
	/// </summary>
	public int PlayNumber = 1;
	/// <summary>
	/// Track to fade out, written by the up and down buttons just before they change MusicNumber.
	/// </summary>
	public int BeforeM;
	public int BeforeG;
	/// <summary>
	/// Raised by those buttons; Update clears it so that each press starts one fade.
	/// </summary>
	public bool Change;
	public AudioSource start;
	public AudioSource society;
	public AudioSource war;
	public AudioSource vision;
	public AudioSource mystery;
	public AudioSource music;
	public AudioSource nature;
	public AudioSource love;
	public AudioSource woe;
	public AudioSource puzzle;
	public AudioSource creation;
	public AudioSource hope;
	public AudioSource title;
	public BGMSetting bgmsetting;
	void Start () {
		title.Play ();
		title.volume = bgmsetting.BGMvol;
	}
	void Update () {
		// Outside the music box phases the text is cleared and no volume is touched, so changes to
		// BGMvol reach the playing track only while the box is open.
		if (phasechecking.Phase != 1.3f && phasechecking.Phase != 1.31f) {
			MusicBox.text = string.Empty;
		} else {
			if (MusicNumber == 1) {
				MusicBox.text = "No. 1 When we started";
			} else if (MusicNumber == 2) {
				MusicBox.text = "No. 2 People, life, society, People";
			} else if (MusicNumber == 3) {
				MusicBox.text = "No. 3 March to death";
			} else if (MusicNumber == 4) {
				MusicBox.text = "No. 4 Challenge? - yes";
			} else if (MusicNumber == 5) {
				MusicBox.text = "No. 5 Walk in through to ancient jungle city";
			} else if (MusicNumber == 6) {
				MusicBox.text = "No. 6 A quiet explosion";
			} else if (MusicNumber == 7) {
				MusicBox.text = "No. 7 Wind to the shadow of giant tree";
			} else if (MusicNumber == 8) {
				MusicBox.text = "No. 8 Heartache by love";
			} else if (MusicNumber == 9) {
				MusicBox.text = "No. 9 Heart beat by love";
			} else if (MusicNumber == 10) {
				MusicBox.text = "No. 10 Mild step in Maze";
			} else if (MusicNumber == 11) {
				MusicBox.text = "No. 11 title by you, something...anyway.";
			} else if (MusicNumber == 12) {
				MusicBox.text = "No. 12 HOPE IS IN OUR INSIDE";
			} else if (MusicNumber == 13) {
				MusicBox.text = "No. 13 Hello, worl...you!";
			}
			// Re-applies BGMvol every frame, so a change to it is heard at once on the current
			// track.
			if (MusicNumber == 1) {
				start.volume = bgmsetting.BGMvol;
			} else if (MusicNumber == 2) {
				society.volume = bgmsetting.BGMvol;
			} else if (MusicNumber == 3) {
				war.volume = bgmsetting.BGMvol;
			} else if (MusicNumber == 4) {
				vision.volume = bgmsetting.BGMvol;
			} else if (MusicNumber == 5) {
				mystery.volume = bgmsetting.BGMvol;
			} else if (MusicNumber == 6) {
				music.volume = bgmsetting.BGMvol;
			} else if (MusicNumber == 7) {
				nature.volume = bgmsetting.BGMvol;
			} else if (MusicNumber == 8) {
				love.volume = bgmsetting.BGMvol;
			} else if (MusicNumber == 9) {
				woe.volume = bgmsetting.BGMvol;
			} else if (MusicNumber == 10) {
				puzzle.volume = bgmsetting.BGMvol;
			} else if (MusicNumber == 11) {
				creation.volume = bgmsetting.BGMvol;
			} else if (MusicNumber == 12) {
				hope.volume = bgmsetting.BGMvol;
			} else if (MusicNumber == 13) {
				title.volume = bgmsetting.BGMvol;
			}
		}
		// Runs in every phase. When MusicNumber differs from PlayNumber, the matching source is
		// started from its beginning and PlayNumber is updated, so later frames skip it.
		if (MusicNumber == 1) {
			if (PlayNumber != 1) {
				start.Play ();
				start.volume = bgmsetting.BGMvol;
				PlayNumber = 1;
			}
		} else if (MusicNumber == 2) {
			if (PlayNumber != 2) {
				society.Play ();
				society.volume = bgmsetting.BGMvol;
				PlayNumber = 2;
			}
		} else if (MusicNumber == 3) {
			if (PlayNumber != 3) {
				war.Play ();
				war.volume = bgmsetting.BGMvol;
				PlayNumber = 3;
			}
		} else if (MusicNumber == 4) {
			if (PlayNumber != 4) {
				vision.Play ();
				vision.volume = bgmsetting.BGMvol;
				PlayNumber = 4;
			}
		} else if (MusicNumber == 5) {
			if (PlayNumber != 5) {
				mystery.Play ();
				mystery.volume = bgmsetting.BGMvol;
				PlayNumber = 5;
			}
		} else if (MusicNumber == 6) {
			if (PlayNumber != 6) {
				music.Play ();
				music.volume = bgmsetting.BGMvol;
				PlayNumber = 6;
			}
		} else if (MusicNumber == 7) {
			if (PlayNumber != 7) {
				nature.Play ();
				nature.volume = bgmsetting.BGMvol;
				PlayNumber = 7;
			}
		} else if (MusicNumber == 8) {
			if (PlayNumber != 8) {
				love.Play ();
				love.volume = bgmsetting.BGMvol;
				PlayNumber = 8;
			}
		} else if (MusicNumber == 9) {
			if (PlayNumber != 9) {
				woe.Play ();
				woe.volume = bgmsetting.BGMvol;
				PlayNumber = 9;
			}
		} else if (MusicNumber == 10) {
			if (PlayNumber != 10) {
				puzzle.Play ();
				puzzle.volume = bgmsetting.BGMvol;
				PlayNumber = 10;
			}
		} else if (MusicNumber == 11) {
			if (PlayNumber != 11) {
				creation.Play ();
				creation.volume = bgmsetting.BGMvol;
				PlayNumber = 11;
			}
		} else if (MusicNumber == 12) {
			if (PlayNumber != 12) {
				hope.Play ();
				hope.volume = bgmsetting.BGMvol;
				PlayNumber = 12;
			}
		} else if (MusicNumber == 13) {
			if (PlayNumber != 13) {
				title.Play ();
				title.volume = bgmsetting.BGMvol;
				PlayNumber = 13;
			}
		}
		// The fade begins only after the new track has started, and clearing Change limits each
		// press to one coroutine.
		if (Change) {
			StartCoroutine ("CMRmove");
			Change = false;
		}
	}
	/// <summary>
	/// Fades the BeforeM source from its starting volume to silence in 40 steps of about 0.01 s
	/// each, then stops it.
	/// </summary>
	IEnumerator CMRmove(){
		// The volume is captured once, so a BGM change made during the fade does not alter the
		// curve.
		float now = bgmsetting.BGMvol;
		if (BeforeM == 1) {
			for(int i = 0;i < 40;i++){
				yield return new WaitForSeconds (0.01f);
				// If the player steps back to this track during the fade, the fade is abandoned.
				// Update has already restarted the track at BGMvol.
				if (MusicNumber == 1) {
					yield break;
				}
				// Example with BGMvol 0.8: i = 0 keeps 0.8, i = 20 gives 0.4 and i = 39 gives
				// 0.02, after which the source is stopped rather than set to zero.
				start.volume = now * (40 - i) / 40f;
				if (i == 39) {
					start.Stop ();
				}
			}
		} else if (BeforeM == 2) {
			for(int i = 0;i < 40;i++){
				yield return new WaitForSeconds (0.01f);
				if (MusicNumber == 2) {
					yield break;
				}
				society.volume = now * (40 - i) / 40f;
				if (i == 39) {
					society.Stop ();
				}
			}
		} else if (BeforeM == 3) {
			for(int i = 0;i < 40;i++){
				yield return new WaitForSeconds (0.01f);
				if (MusicNumber == 3) {
					yield break;
				}
				war.volume = now * (40 - i) / 40f;
				if (i == 39) {
					war.Stop ();
				}
			}
		} else if (BeforeM == 4) {
			for(int i = 0;i < 40;i++){
				yield return new WaitForSeconds (0.01f);
				if (MusicNumber == 4) {
					yield break;
				}
				vision.volume = now * (40 - i) / 40f;
				if (i == 39) {
					vision.Stop ();
				}
			}
		} else if (BeforeM == 5) {
			for(int i = 0;i < 40;i++){
				yield return new WaitForSeconds (0.01f);
				if (MusicNumber == 5) {
					yield break;
				}
				mystery.volume = now * (40 - i) / 40f;
				if (i == 39) {
					mystery.Stop ();
				}
			}
		} else if (BeforeM == 6) {
			for(int i = 0;i < 40;i++){
				yield return new WaitForSeconds (0.01f);
				if (MusicNumber == 6) {
					yield break;
				}
				music.volume = now * (40 - i) / 40f;
				if (i == 39) {
					music.Stop ();
				}
			}
		} else if (BeforeM == 7) {
			for(int i = 0;i < 40;i++){
				yield return new WaitForSeconds (0.01f);
				if (MusicNumber == 7) {
					yield break;
				}
				nature.volume = now * (40 - i) / 40f;
				if (i == 39) {
					nature.Stop ();
				}
			}
		} else if (BeforeM == 8) {
			for(int i = 0;i < 40;i++){
				yield return new WaitForSeconds (0.01f);
				if (MusicNumber == 8) {
					yield break;
				}
				love.volume = now * (40 - i) / 40f;
				if (i == 39) {
					love.Stop ();
				}
			}
		} else if (BeforeM == 9) {
			for(int i = 0;i < 40;i++){
				yield return new WaitForSeconds (0.01f);
				if (MusicNumber == 9) {
					yield break;
				}
				woe.volume = now * (40 - i) / 40f;
				if (i == 39) {
					woe.Stop ();
				}
			}
		} else if (BeforeM == 10) {
			for(int i = 0;i < 40;i++){
				yield return new WaitForSeconds (0.01f);
				if (MusicNumber == 10) {
					yield break;
				}
				puzzle.volume = now * (40 - i) / 40f;
				if (i == 39) {
					puzzle.Stop ();
				}
			}
		} else if (BeforeM == 11) {
			for(int i = 0;i < 40;i++){
				yield return new WaitForSeconds (0.01f);
				if (MusicNumber == 11) {
					yield break;
				}
				creation.volume = now * (40 - i) / 40f;
				if (i == 39) {
					creation.Stop ();
				}
			}
		} else if (BeforeM == 12) {
			for(int i = 0;i < 40;i++){
				yield return new WaitForSeconds (0.01f);
				if (MusicNumber == 12) {
					yield break;
				}
				hope.volume = now * (40 - i) / 40f;
				if (i == 39) {
					hope.Stop ();
				}
			}
		} else if (BeforeM == 13) {
			for(int i = 0;i < 40;i++){
				yield return new WaitForSeconds (0.01f);
				if (MusicNumber == 13) {
					yield break;
				}
				title.volume = now * (40 - i) / 40f;
				if (i == 39) {
					title.Stop ();
				}
			}
		}
	}
}
