/*
 * Turns taps on a 7 by 4 screen grid into stage choices and plays the camera moves into a stage or
 * back. OnMouseDown stores the pressed cell in StageNumF and OnMouseUp stores the released cell in
 * StageNum. If both match and datasave marks the stage as owned, it picks a music track, freezes
 * the choice and starts CMRmove, which flies the camera up and activates that stage's object. A
 * release in a column left of the press runs CMBmove and ends in phase 1. Only phase 2 accepts a
 * choice; StageClearP writes Clear and finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StageSelect : MonoBehaviour
{
    /// <summary>
    /// Stage number of the cell where the current press began, set by OnMouseDown.
    /// </summary>
    public int StageNumF;
    /// <summary>
    /// Stage number of the cell where the press was released; this is the stage entered.
    /// </summary>
    public int StageNum;
    public bool Clear;
    public bool finish;
    public Transform Mtransform;
    public Transform Ltransform;
    /// <summary>
    /// Per-step Euler angles for the camera and the light during CMRmove and CMBmove.
    /// </summary>
    float Mx;
    float My;
    float Lx;
    float Ly;
    public PhaseChecking phasechecking;
    public DataSave datasave;
    public CameraSwitching cameraswitching;
    public ArrowActive arrowactive;
    public SICamera sicamera;
    public MusicBoxScreen mbs;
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
    /// <summary>
    /// Music track for the chosen stage; it stays 13 only until a stage is entered, since every
    /// stage from 1 to 28 maps to a track below.
    /// </summary>
    public int B_bgm = 13;
    /// <summary>
    /// While false, neither pointer handler changes StageNum or StageNumF. Entering a stage clears
    /// it, and CMRmove sets it again at its end.
    /// </summary>
    bool activeSS = true;
    
    public void OnMouseUp()
    {
        if (phasechecking.Phase == 2)
        {
            // Moving to 2.5 at once stops a second release from being handled while this one runs.
            phasechecking.Phase = 2.5f;
            // Pointer pixels divided by 100 give 100-pixel cells: columns 1 to 7 from the left,
            // with everything at 600 px or more in column 7.
            float xF = Input.mousePosition.x / 100;
            float yF = Input.mousePosition.y / 100;
            int x;
            int y;
            if (xF < 1)
            {
                x = 1;
            }
            else if (xF < 2)
            {
                x = 2;
            }
            else if (xF < 3)
            {
                x = 3;
            }
            else if (xF < 4)
            {
                x = 4;
            }
            else if (xF < 5)
            {
                x = 5;
            }
            else if (xF < 6)
            {
                x = 6;
            }
            else
            {
                x = 7;
            }
            // Rows count from the top: the bottom 100 px adds 21, the next band 14, then 7, and
            // everything from 300 px up adds 0. A release at (250, 150) gives 3 + 14 = stage 17.
            if (yF < 1)
            {
                y = 21;
            }
            else if (yF < 2)
            {
                y = 14;
            }
            else if (yF < 3)
            {
                y = 7;
            }
            else
            {
                y = 0;
            }
            if (activeSS == true)
            {
                StageNum = (x + y);
            }
            // Entry needs the stage to be owned (StageHave is 0-based, hence StageNum - 1) and the
            // press and release to fall in the same cell.
            if (datasave.StageHave[(StageNum - 1)] == 1 && StageNum == StageNumF)
            {
                activeSS = false;
                if (StageNum == 1 || StageNum == 2 || StageNum == 3 || StageNum == 25)
                {
                    B_bgm = 1;
                }
                else if (StageNum == 4 || StageNum == 5 || StageNum == 6)
                {
                    B_bgm = 2;
                }
                else if (StageNum == 7 || StageNum == 8)
                {
                    B_bgm = 3;
                }
                else if (StageNum == 9 || StageNum == 10 || StageNum == 11 || StageNum == 12 || StageNum == 24)
                {
                    B_bgm = 4;
                }
                else if (StageNum == 13 || StageNum == 14 || StageNum == 15)
                {
                    B_bgm = 5;
                }
                else if (StageNum == 16)
                {
                    B_bgm = 6;
                }
                else if (StageNum == 17 || StageNum == 26)
                {
                    B_bgm = 7;
                }
                else if (StageNum == 18 || StageNum == 19)
                {
                    B_bgm = 8;
                }
                else if (StageNum == 20 || StageNum == 21)
                {
                    B_bgm = 9;
                }
                else if (StageNum == 23 || StageNum == 27)
                {
                    B_bgm = 10;
                }
                else if (StageNum == 22)
                {
                    B_bgm = 11;
                }
                else if (StageNum == 28)
                {
                    B_bgm = 12;
                }
                // Music is switched only when the track differs, and the previous number is kept
                // in BeforeM.
                if (mbs.MusicNumber != B_bgm)
                {
                    mbs.BeforeM = mbs.MusicNumber;
                    mbs.Change = true;
                    mbs.MusicNumber = B_bgm;
                }
                StartCoroutine("CMRmove");
            }
            else if (((StageNum - 1) % 7) < ((StageNumF - 1) % 7))
            {
                StartCoroutine("CMBmove");
                phasechecking.Phase = 1.7f;
            }
            else
            {
                // Any other release returns to phase 2 so a new choice can be made.
                phasechecking.Phase = 2;
            }
        }
    }
    /// <summary>
    /// Uses the same grid mapping as OnMouseUp but runs on every press regardless of phase, so
    /// StageNumF holds the last pressed cell while selection is active.
    /// </summary>
    public void OnMouseDown()
    {
        float xF = Input.mousePosition.x / 100;
        float yF = Input.mousePosition.y / 100;
        int x;
        int y;
        if (xF < 1)
        {
            x = 1;
        }
        else if (xF < 2)
        {
            x = 2;
        }
        else if (xF < 3)
        {
            x = 3;
        }
        else if (xF < 4)
        {
            x = 4;
        }
        else if (xF < 5)
        {
            x = 5;
        }
        else if (xF < 6)
        {
            x = 6;
        }
        else
        {
            x = 7;
        }
        if (yF < 1)
        {
            y = 21;
        }
        else if (yF < 2)
        {
            y = 14;
        }
        else if (yF < 3)
        {
            y = 7;
        }
        else
        {
            y = 0;
        }
        if (activeSS == true)
        {
            StageNumF = (x + y);
        }
    }
    /// <summary>
    /// Over 100 steps of 0.01 s the camera tilts from (0, 90) to about (89.1, 0.9). It rises by
    /// 127.2 in total (143.25 for stage 25) while moving 32.41 across, and the light turns along
    /// with it.
    /// </summary>
    IEnumerator CMRmove()
    {
        for (int i = 0; i < 100; i++)
        {
            Mx = i * 0.9f;
            My = 90f - i * 0.9f;
            Lx = i * 1.2f;
            Ly = 90f - i * 0.9f;
            yield return new WaitForSeconds(0.01f);
            if (StageNum == 25)
            {
                Mtransform.position = new Vector3(Mtransform.position.x + 0.3241f, Mtransform.position.y + 1.4325f, 0);
            }
            else
            {
                Mtransform.position = new Vector3(Mtransform.position.x + 0.3241f, Mtransform.position.y + 1.272f, 0);
            }
            Mtransform.rotation = Quaternion.Euler(Mx, My, 0);
            Ltransform.rotation = Quaternion.Euler(Lx, Ly, 0);
        }
        // Snaps to the final pose; stage 25 ends higher, at 146 instead of 130.
        if (StageNum == 25)
        {
            Mtransform.position = new Vector3(0f, 146, 0f);
        }
        else
        {
            Mtransform.position = new Vector3(0f, 130, 0f);
        }
        Mtransform.rotation = Quaternion.Euler(90f, 0, 0);
        Ltransform.rotation = Quaternion.Euler(120f, 0, 0);
        activeSS = true;
        // These seven stages also call cameraswitching.Switching before their object is activated.
        if (StageNum == 6 || StageNum == 9 || StageNum == 12 || StageNum == 15 || StageNum == 20 || StageNum == 21 || StageNum == 27)
        {
            cameraswitching.Switching();
        }
        // Activates the single scene object that belongs to the chosen stage number.
        if (StageNum == 1)
        {
            StageTutorial.SetActive(true);
        }
        else if (StageNum == 2)
        {
            StageBridge.SetActive(true);
        }
        else if (StageNum == 3)
        {
            StageDepth.SetActive(true);
        }
        else if (StageNum == 4)
        {
            StageCity.SetActive(true);
        }
        else if (StageNum == 5)
        {
            StageCompany.SetActive(true);
        }
        else if (StageNum == 6)
        {
            StageLifeTrick.SetActive(true);
        }
        else if (StageNum == 7)
        {
            StageWar.SetActive(true);
        }
        else if (StageNum == 8)
        {
            StageIdeology.SetActive(true);
        }
        else if (StageNum == 9)
        {
            StageDemocracy.SetActive(true);
        }
        else if (StageNum == 10)
        {
            StageFree.SetActive(true);
        }
        else if (StageNum == 11)
        {
            StageCemetery.SetActive(true);
        }
        else if (StageNum == 12)
        {
            StageTower.SetActive(true);
        }
        else if (StageNum == 13)
        {
            StagePyramid.SetActive(true);
        }
        else if (StageNum == 14)
        {
            StageYinYang.SetActive(true);
        }
        else if (StageNum == 15)
        {
            StageFractal.SetActive(true);
        }
        else if (StageNum == 16)
        {
            StageMusic.SetActive(true);
        }
        else if (StageNum == 17)
        {
            StageTrash.SetActive(true);
        }
        else if (StageNum == 18)
        {
            StageRain.SetActive(true);
        }
        else if (StageNum == 19)
        {
            StageLastLeaf.SetActive(true);
        }
        else if (StageNum == 20)
        {
            StageInvisibleLove.SetActive(true);
        }
        else if (StageNum == 21)
        {
            StageBroken.SetActive(true);
        }
        else if (StageNum == 22)
        {
            StageCreation.SetActive(true);
        }
        else if (StageNum == 23)
        {
            StageRocked.SetActive(true);
        }
        else if (StageNum == 24)
        {
            StageHorizon.SetActive(true);
        }
        else if (StageNum == 25)
        {
            StageI.SetActive(true);
        }
        else if (StageNum == 26)
        {
            StageNature.SetActive(true);
        }
        else if (StageNum == 27)
        {
            StageKey.SetActive(true);
        }
        else if (StageNum == 28)
        {
            StageLast.SetActive(true);
        }
    }
    /// <summary>
    /// Back move over 20 steps: pitch rises to 40 and yaw falls to 0. Starting from (-31.36, 2.75,
    /// 0), the per-step offsets add up to exactly (-36.45, 1.3, -1.1), the snapped pose.
    /// </summary>
    IEnumerator CMBmove()
    {
        for (int i = 0; i < 20; i++)
        {
            Mx = (i + 1) * 2;
            My = 90f - (i + 1) * 4.5f;
            yield return new WaitForSeconds(0.01f);
            Mtransform.position = new Vector3(Mtransform.position.x - 0.2545f, Mtransform.position.y - 0.0725f, Mtransform.position.z - 0.055f);
            Mtransform.rotation = Quaternion.Euler(Mx, My, 0);
        }
        Mtransform.position = new Vector3(-36.45f, 1.3f, -1.1f);
        Mtransform.rotation = Quaternion.Euler(40f, 0, 0);
        // Phase 1 is set only after the move, so the grid stays locked at 1.7 while it plays.
        phasechecking.Phase = 1;
    }
}
