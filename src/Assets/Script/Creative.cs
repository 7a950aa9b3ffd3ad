/*
 * When clicked while stageclearp.Ready is 1, turns this object's grid position into a stage
 * number, activates the matching stage object and records it in stageselect.StageNum. A coroutine
 * then lowers StageCreation, hides it and starts the stage. Ready goes to 2 during the animation,
 * which blocks repeat clicks, and to 3 when it ends.
 */
using UnityEngine;
using System.Collections;

public class Creative : MonoBehaviour {
	public StageSelect stageselect;
	public SICamera sicamera;
	public StageClearP stageclearp;
	public StageStart stagestart;
	public GameObject StageCity;
	public GameObject StageCemetery;
	public GameObject StageCompany;
	public GameObject StageWar;
	public GameObject StagePyramid;
	public GameObject StageIdeology;
	public GameObject StageTrash;
	public GameObject StageTutorial;
	public GameObject StageYinYang;
	public GameObject StageRain;
	public GameObject StageDemocracy;
	public GameObject StageInvisibleLove;
	public GameObject StageFree;
	public GameObject StageMusic;
	public GameObject StageDepth;
	public GameObject StageBridge;
	public GameObject StageLastLeaf;
	public GameObject StageLifeTrick;
	public GameObject StageNature;
	public GameObject StageBroken;
	public GameObject StageFractal;
	public GameObject StageTower;
	public GameObject StageCreation;
	public GameObject StageHorizon;
	public GameObject StageI;
	public GameObject StageRocked;
	public GameObject StageKey;
	public GameObject StageLast;
	public int Find;

	public void OnMouseUpAsButton() {
		if(stageclearp.Ready == 1) {
		stageclearp.Ready = 2;
		// Reads the cell from 15-unit grid coordinates: x -15..15 adds 1..3, each 15 drop in y
		// below 121 adds 9, and z 15, 0, -15 adds 0, 3, 6. For example, (-15, 121, 15) gives
		// -1+2+0*9+0 = 1, which is Tutorial.
		Find = (int)((transform.position.x / 15f) + 2f + (2f - ((transform.position.y-91) / 15f)) * 9f + (transform.position.z / 15f -1) * (-3));
		// Shifts values above 21 up by one, so computed 22 through 27 select 23 through 28.
		if(Find > 21) {
			Find++;
		}
		if(Find==1) StageTutorial.SetActive(true);
		else if(Find==2) StageBridge.SetActive(true);
		else if(Find==3) StageDepth.SetActive(true);
		else if(Find==4) StageCity.SetActive(true);
		else if(Find==5) StageCompany.SetActive(true);
		else if(Find==6) StageLifeTrick.SetActive(true);
		else if(Find==7) StageWar.SetActive(true);
		else if(Find==8) StageIdeology.SetActive(true);
		else if(Find==9) StageDemocracy.SetActive(true);
		else if(Find==10) StageFree.SetActive(true);
		else if(Find==11) StageCemetery.SetActive(true);
		else if(Find==12) StageTower.SetActive(true);
		else if(Find==13) StagePyramid.SetActive(true);
		else if(Find==14) StageYinYang.SetActive(true);
		else if(Find==15) StageFractal.SetActive(true);
		else if(Find==16) StageMusic.SetActive(true);
		else if(Find==17) StageTrash.SetActive(true);
		else if(Find==18) StageRain.SetActive(true);
		else if(Find==19) StageLastLeaf.SetActive(true);
		else if(Find==20) StageInvisibleLove.SetActive(true);
		else if(Find==21) StageBroken.SetActive(true);
		else if(Find==22) StageCreation.SetActive(true);
		else if(Find==23) StageRocked.SetActive(true);
		else if(Find==24) StageHorizon.SetActive(true);
		else if(Find==25) StageI.SetActive(true);
		else if(Find==26) StageNature.SetActive(true);
		else if(Find==27) StageKey.SetActive(true);
		else if(Find==28) StageLast.SetActive(true);
		StartCoroutine("CMRmove");
		// Set immediately on click, before the lowering animation finishes.
		stageselect.StageNum = Find;
	}}
	private IEnumerator CMRmove () {
		// 51 steps of at least 0.025 s each lower StageCreation by 51 units in total before it is
		// hidden.
		for (int i=0; i<51; i++) {
			yield return new WaitForSeconds (0.025f);
			StageCreation.transform.position = new Vector3(StageCreation.transform.position.x,
				StageCreation.transform.position.y-1, StageCreation.transform.position.z);
		}
		StageCreation.SetActive(false);
		stagestart.Activate = true;
		stageclearp.Ready = 3;
	}
}
