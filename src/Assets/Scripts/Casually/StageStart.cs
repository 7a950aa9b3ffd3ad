/*
 * Runs the opening of each stage. FixedUpdate raises this object until it passes y 90, then starts
 * CMRmove. CMRmove widens the Screen bar, types the stage's intro text and waits for a tap after
 * each line, then closes the bar and sets Phase to 3, which lets the puzzle blocks take taps. When
 * StageSelect raises finish, FixedUpdate drops the object back to y 40, clears the stage flags and
 * hides the finished stage's object, and the same rise starts again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StageStart : MonoBehaviour
{
    public Text StartText;              //시작 텍스트
    public PhaseChecking phasechecking; //페이즈 체크
    public StageSelect stageselect;     //스테이지 셀렉
    public StageClearP stageclearp;     //스테이지 클리어 페이크
    public TW_MultiStrings_Regular tw;  //TW스크립트    멀티스트링
    public DataSave datasave;           //데이터 세이브
    public Image Screen;                //화면
    /// <summary>
    /// When true, FixedUpdate keeps raising the object. It goes false once the top is reached, so
    /// CMRmove starts only once per stage, and the finish reset sets it true again.
    /// </summary>
    public bool Activate = true;        //한 번 작동만 하게 하는 불딸

    public GameObject viewpoint;        //시점
    public GameObject StageCity;        //스테이지 도시
    public GameObject StageCemetery;    //스테이지 무덤
    public GameObject StageCompany;     //스테이지 회사
    public GameObject StageWar;         //스테이지 전쟁
    public GameObject StagePyramid;     //스테이지 피라미드
    public GameObject StageIdeology;    //스테이지 이념
    public GameObject StageTrash;       //스테이지 쓰레기
    public GameObject StageTutorial;    //스테이지 튜토리얼
    public GameObject StageYinYang;      //스테이지 음양
    public GameObject StageRain;        //스테이지 비
    public GameObject StageDemocracy;   //스테이지 민주주의
    public GameObject StageInvisibleLove;//스테이지 무형적사랑
    public GameObject StageFree;        //스테이지 자유
    public GameObject StageMusic;       //스테이지 음악
    public GameObject StageDepth;       //스테이지 깊이
    public GameObject StageBridge;      //스테이지 다리
    public GameObject StageLastLeaf;    //스테이지 마지막잎새
    public GameObject StageLifeTrick;   //스테이지 인생트릭
    public GameObject StageNature;      //스테이지 자연
    public GameObject StageBroken;      //스테이지 깨진 감성
    public GameObject StageFractal;     //스테이지 프랙탈
    public GameObject StageTower;       //스테이지 탑
    public GameObject StageCreation;    //스테이지 창조
    public GameObject StageHorizon;     //스테이지 지평선
    public GameObject StageI;           //스테이지 아이
    public GameObject StageRocked;      //스테이지 뒤집어진
    public GameObject StageKey;         //스테이지 열쇠
    public GameObject StageLast;        //스테이지 마지막에서 두 번째

    void FixedUpdate()
    {
        if (Activate)                                       //문이 움직임
        {
            // Rises at 30 units per second. From the reset height of 40 it passes 90 after about
            // 50 / 30 ≈ 1.7 seconds.
            transform.Translate(new Vector3(0, 1, 0) * 30 * Time.deltaTime);
            if (transform.position.y > 90)
            {
                // Snaps to exactly 91 so any overshoot from the last step is removed before the
                // intro starts.
                transform.position = new Vector3(0, 91, 0);
                Activate = false;
                // Typewriter strings are zero-based, so stage 1 shows string 0 and stage 22 shows
                // string 21.
                tw.index_of_string = stageselect.StageNum - 1;
                // Started by name, so the string must match the coroutine's method name exactly.
                StartCoroutine("CMRmove");
            }
        }
        // The reset runs in the same FixedUpdate. Putting the object at 40 with Activate true
        // makes the next frames raise it again and replay the intro for the next stage.
        if (stageselect.finish)                             //새로운 시작
        {
            transform.position = new Vector3(0, 40, 0);
            stageselect.Clear = false;
            stageselect.finish = false;
            // Putting Ready back to 0 means the next CMRmove runs the full bar-and-text intro,
            // since the intro is skipped only while Ready is 2.
            stageclearp.Ready = 0;
            Activate = true;
            // StageNum picks which stage object to hide, in play order, which is not the order the
            // fields are declared in. A value outside 1 to 28 hides nothing.
            if (stageselect.StageNum == 1)
            {
                StageTutorial.SetActive(false);
            }
            else if (stageselect.StageNum == 2)
            {
                StageBridge.SetActive(false);
            }
            else if (stageselect.StageNum == 3)     
            {
                StageDepth.SetActive(false);
            }
            else if (stageselect.StageNum == 4)
            {
                StageCity.SetActive(false);
            }
            else if (stageselect.StageNum == 5)
            {
                StageCompany.SetActive(false);
            }
            else if (stageselect.StageNum == 6)
            {
                StageLifeTrick.SetActive(false);
            }
            else if (stageselect.StageNum == 7)
            {
                StageWar.SetActive(false);
            }
            else if (stageselect.StageNum == 8)
            {
                StageIdeology.SetActive(false);
            }
            else if (stageselect.StageNum == 9)
            {
                StageDemocracy.SetActive(false);
            }
            else if (stageselect.StageNum == 10)
            {
                StageFree.SetActive(false);
            }
            else if (stageselect.StageNum == 11)
            {
                StageCemetery.SetActive(false);
            }
            else if (stageselect.StageNum == 12)
            {
                StageTower.SetActive(false);
            }
            else if (stageselect.StageNum == 13)
            {
                StagePyramid.SetActive(false);
            }
            else if (stageselect.StageNum == 14)
            {
                StageYinYang.SetActive(false);
            }
            else if (stageselect.StageNum == 15)
            {
                StageFractal.SetActive(false);
            }
            else if (stageselect.StageNum == 16)
            {
                StageMusic.SetActive(false);
            }
            else if (stageselect.StageNum == 17)
            {
                StageTrash.SetActive(false);
            }
            else if (stageselect.StageNum == 18)
            {
                StageRain.SetActive(false);
            }
            else if (stageselect.StageNum == 19)
            {
                StageLastLeaf.SetActive(false);
            }
            else if (stageselect.StageNum == 20)
            {
                StageInvisibleLove.SetActive(false);
            }
            else if (stageselect.StageNum == 21)
            {
                StageBroken.SetActive(false);
            }
            else if (stageselect.StageNum == 22)
            {
                StageCreation.SetActive(false);
            }
            else if (stageselect.StageNum == 23)
            {
                StageRocked.SetActive(false);
            }
            else if (stageselect.StageNum == 24)
            {
                StageHorizon.SetActive(false);
            }
            else if (stageselect.StageNum == 25)
            {
                StageI.SetActive(false);
                // Stage 25 also moves the viewpoint's local position to (0, 15, 0) when it is
                // left.
                viewpoint.transform.localPosition = new Vector3(0, 15, 0);
            }
            else if (stageselect.StageNum == 26)
            {
                StageNature.SetActive(false);
            }
            else if (stageselect.StageNum == 27)
            {
                StageKey.SetActive(false);
            }
            else if (stageselect.StageNum == 28)
            {
                StageLast.SetActive(false);
            }
        }
    }

    IEnumerator CMRmove()
    {
        // While Ready is 2, the whole bar and text sequence is skipped and the coroutine goes
        // straight to the stage 22 check and the phase change.
        if (stageclearp.Ready != 2)
        {
            for (float i = 0; i < 21; i++)
            {
                // Width = -0.585 * (i - 20)^2 + 234. At i = 0 it is -234 + 234 = 0, and at i = 20
                // it is 234. The bar opens fast at first and slows near full width over 21 steps.
                Screen.rectTransform.localScale = new Vector3(-0.585f * (i - 20) * (i - 20) + 234, 1, 1);
                yield return new WaitForSeconds(0.015f);
            }

            // Types the string chosen in FixedUpdate (StageNum - 1).
            tw.StartTypewriter();                   //첫 단어 판정

            if (stageselect.StageNum == 1)
            {
                // Waits until StartText shows exactly the current string. A touch or click jumps
                // the typewriter toward the end of the line instead of waiting for every
                // character.
                while (StartText.text != tw.MultiStrings[tw.index_of_string])
                {
                    if (Input.touchCount >= 1 || Input.GetMouseButtonDown(0))
                        tw.SkipTypewriter();
                    yield return new WaitForSeconds(0);
                }
                // First waits for a held finger to lift, so the touch that skipped the line does
                // not also advance it. Then it waits for a new touch or click, then pauses 0.2 s.
                while (Input.touchCount == 1)
                    yield return new WaitForSeconds(0);
                while (Input.touchCount == 0 && !Input.GetMouseButtonDown(0))
                    yield return new WaitForSeconds(0);
                yield return new WaitForSeconds(0.2f);

                // Stage 1 follows its own line with strings 28, 29 and 30. Each uses the same
                // type, skip and wait-for-tap steps.
                tw.index_of_string = 28;
                tw.StartTypewriter();
                while (StartText.text != tw.MultiStrings[tw.index_of_string])
                {
                    if (Input.touchCount >= 1 || Input.GetMouseButtonDown(0))
                        tw.SkipTypewriter();
                    yield return new WaitForSeconds(0);
                }
                while (Input.touchCount == 1)
                    yield return new WaitForSeconds(0);
                while (Input.touchCount == 0 && !Input.GetMouseButtonDown(0))
                    yield return new WaitForSeconds(0);
                yield return new WaitForSeconds(0.2f);

                tw.index_of_string = 29;
                tw.StartTypewriter();
                while (StartText.text != tw.MultiStrings[tw.index_of_string])
                {
                    if (Input.touchCount >= 1 || Input.GetMouseButtonDown(0))
                        tw.SkipTypewriter();
                    yield return new WaitForSeconds(0);
                }
                while (Input.touchCount == 1)
                    yield return new WaitForSeconds(0);
                while (Input.touchCount == 0 && !Input.GetMouseButtonDown(0))
                    yield return new WaitForSeconds(0);
                yield return new WaitForSeconds(0.2f);

                tw.index_of_string = 30;
                tw.StartTypewriter();
            }
            // This shared wait covers the last string, which is string 30 on stage 1 and StageNum
            // - 1 on every other stage.
            while (StartText.text != tw.MultiStrings[tw.index_of_string])
            {
                if (Input.touchCount >= 1 || Input.GetMouseButtonDown(0))
                    tw.SkipTypewriter();
                yield return new WaitForSeconds(0);
            }
            while (Input.touchCount == 1)
                yield return new WaitForSeconds(0);
            while (Input.touchCount == 0 && !Input.GetMouseButtonDown(0))
                yield return new WaitForSeconds(0);
            yield return new WaitForSeconds(0.2f);

            // The text is cleared before the bar closes, so no text is left over a shrinking bar.
            StartText.text = string.Empty;

            for (float i = 0; i < 21; i++)
            {
                // Width = 0.585 * (i - 20)^2. It is 234 at i = 0 and 0 at i = 20, mirroring the
                // opening curve.
                Screen.rectTransform.localScale = new Vector3(0.585f * (i - 20) * (i - 20), 1, 1);
                yield return new WaitForSeconds(0.015f);
            }
        }
        // Stage 22 sets Ready to 1 on both paths, whether or not the intro ran.
        if(stageselect.StageNum == 22)
        {
            stageclearp.Ready = 1;
        }
        // Phase 3 is the value every MovePuzzle script needs before a block can be selected.
        phasechecking.Phase = 3;               //문 연후 판정 전환
    }
}
