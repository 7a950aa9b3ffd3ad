/*
 * Click, when able is 1, picks a hint string at index (StageNum-1)*3 + textCycle, or 64 when
 * StageNumF is 22. For example, stage 4 with textCycle 1 gives index 10. A "*" entry falls back to
 * that stage's first hint, and textCycle cycles 0, 1, 2. Update waits until the typed text matches
 * the full string, then after 1 s clears and hides it and sets able back to 1, which other scripts
 * check.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hint : MonoBehaviour {
	public GameObject HintText;
	public GameObject HintBG;
	public StageSelect stageselect;
	public PhaseChecking phasechecking;
	public TW_MultiStrings_Regular tw;
	public int textCycle;
	public Text HintT;
	public bool Timer;
	public float timerr;
	public int able = 1;

	public void Click() {
		if(able == 1) {
		if(stageselect.StageNumF != 22) {
		tw.index_of_string = ((stageselect.StageNum-1)*3)+textCycle;
		}
		else {
			tw.index_of_string = 64;
		}
		if(tw.MultiStrings[tw.index_of_string] == "*") {tw.index_of_string -= textCycle;}
		if(textCycle == 2) {textCycle = 0;}
		else {textCycle++;}
		
		able = 0;
		HintBG.SetActive(true);
		HintText.SetActive(true);
		tw.StartTypewriter();
	}
	}
	void Update() {
		if(HintT.text == tw.MultiStrings[tw.index_of_string]) {
			Timer = true;
		}
		if(Timer) {
			timerr += Time.deltaTime;
		}

		if(timerr >= 1f) {
			HintT.text = string.Empty;
			Timer = false;
			timerr = 0;
			HintBG.SetActive(false);
			HintText.SetActive(false);
			able = 1;
		}
	}
}
