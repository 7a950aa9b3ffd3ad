/*
 * Decides when a stage is solved and plays the clear sequence. Each frame in phase 3, Update waits
 * for the clear button flag or the Jump button. It then compares the orbit camera's distance and
 * angles, or another component's state, against a window kept for the current stage number. A
 * match picks a typewriter string, sets the phase to 2.9 and starts CMRmove. CMRmove flashes,
 * opens the text panel, waits for taps, closes it, eases the camera back to a rest pose and
 * unlocks further stages in the save data. Stage 23 also needs five viewpoints found in order,
 * tracked in Rocked, with RKmove timing the last steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StageClearP : MonoBehaviour
{
    public StageSelect stageselect;
    public CameraMoving cameramoving;
    public Text Cleartext;
    public PhaseChecking phasechecking;
    public DataSave datasave;
    public ClearButton clearbutton;
    public SICamera sicamera;
    public Nature nature;
    public TW_MultiStrings_Regular tw;
    public Rain rain;
    public RollBack rollback;
    public Image Screen;
    public Image Flesh;
    public AudioSource Shutter;
    public Transform Ltransform;
    /// <summary>
    /// Euler angles for the camera (Mx, My) and the light (Lx, Ly), recomputed on every step of
    /// CMRmove's return loop.
    /// </summary>
    float Mx;
    float My;
    float Lx;
    float Ly;
    /// <summary>
    /// Ready equal to 3 bypasses the per-stage checks and clears with string 30; CMRmove sets it
    /// back to 0 at its very end.
    /// </summary>
    public int Ready;
    /// <summary>
    /// Set to 1 the first time stage 2 is cleared from its second viewpoint.
    /// </summary>
    public int Bridge;
    /// <summary>
    /// flesh at 1 runs the frame-by-frame fade of the Flesh image in Update; fleshPower counts the
    /// frames of that fade.
    /// </summary>
    public int flesh;
    public int fleshPower;
    /// <summary>
    /// Camera distance saved at the first stage-25 step; the windows of the second step are
    /// measured from it.
    /// </summary>
    public float SIcdistance;
    /// <summary>
    /// Progress through stage 23's viewpoint sequence: 0 to 5 are reached by matched views, 6 and 7
    /// are set by RKmove over time.
    /// </summary>
    public int Rocked;
    /// <summary>
    /// Set to 1 while one press is evaluated and back to 0 at the end of that same block.
    /// </summary>
    public int toggle;
    void Update()
    {
        // On returning to phase 2 the stage 23 sequence is forgotten, so entering that stage again
        // starts from the first viewpoint.
        if (phasechecking.Phase == 2)
        {
            Rocked = 0;
        }
        if (flesh == 1)
        {
            Color COL2 = Flesh.color;
            // An alpha of exactly 0 means no fade is running yet, so the fade starts over from
            // fully opaque with the frame count at 0.
            if (COL2.a == 0f)
            {
                COL2.a = 1f;
                fleshPower = 0;
            }
            // Alpha drops 0.05 per frame: frame 0 gives 1, frame 20 gives 0, frame 21 gives -0.05,
            // which ends the fade just below.
            COL2.a = 1f - 0.05f * fleshPower;
            fleshPower += 1;
            Flesh.color = COL2;
            if (COL2.a < 0)
            {
                COL2.a = 0;
                flesh = 0;
                fleshPower = 0;
            }
        }
        // Either the clear button's ClearCK flag or the Jump button asks for a clear check.
        if (clearbutton.ClearCK == 1 || Input.GetButtonDown("Jump"))
        {
            // Only phase 3 is evaluated. Each match sets the phase to 2.9, so further presses are
            // ignored while CMRmove runs.
            if (phasechecking.Phase == 3 && toggle == 0)
            {
                clearbutton.ClearCK = 0;
                toggle = 1;
                // Ready equal to 3 overrides every per-stage condition and shows string 30.
                if (Ready == 3)
                {
                    tw.index_of_string = 30;
                    phasechecking.Phase = 2.9f;
                    StartCoroutine("CMRmove");
                }
                else if (stageselect.StageNum == 1)
                {
                    // Typical window: the camera must be farther than a minimum distance, with
                    // vertical and horizontal angles inside open ranges and all bounds strict.
                    // Stage 1 needs distance over 65, vertical 39 to 43 and horizontal 221 to 230.
                    if (cameramoving.CDistance > 65f && 39f < cameramoving.VerticalAngle && cameramoving.VerticalAngle < 43f && 221f < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 230f)
                    {
                        tw.index_of_string = 0;
                        phasechecking.Phase = 2.9f;
                        StartCoroutine("CMRmove");
                    }
                }
                else if (stageselect.StageNum == 4)
                {
                    if (cameramoving.CDistance > 60f && 40f < cameramoving.VerticalAngle && cameramoving.VerticalAngle < 50f && 27f < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 34f)
                    {
                        tw.index_of_string = 4;
                        phasechecking.Phase = 2.9f;
                        StartCoroutine("CMRmove");
                    }
                }
                else if (stageselect.StageNum == 3)
                {
                    if (cameramoving.CDistance > 60f && 22f < cameramoving.VerticalAngle && cameramoving.VerticalAngle < 28f && 241.5 < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 245.1)
                    {
                        tw.index_of_string = 3;
                        phasechecking.Phase = 2.9f;
                        StartCoroutine("CMRmove");
                    }
                }
                else if (stageselect.StageNum == 8)
                {
                    if (cameramoving.CDistance > 75f && 39.5 < cameramoving.VerticalAngle && cameramoving.VerticalAngle < 41.5 && 179.5 < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 180.5)
                    {
                        tw.index_of_string = 9;
                        phasechecking.Phase = 2.9f;
                        StartCoroutine("CMRmove");
                    }
                }
                else if (stageselect.StageNum == 14)
                {
                    if (cameramoving.CDistance > 65f && 11f < cameramoving.VerticalAngle && cameramoving.VerticalAngle < 15f && 268f < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 272f)
                    {
                        tw.index_of_string = 15;
                        phasechecking.Phase = 2.9f;
                        StartCoroutine("CMRmove");
                    }
                }
                else if (stageselect.StageNum == 19)
                {
                    // The allowed vertical band slides down as the camera moves out. The limit is
                    // 46.5 - distance / 5 * 2, and the angle must lie within the 3 degrees below
                    // it. At distance 50 the limit is 26.5, so the vertical angle must be between
                    // 23.5 and 26.5.
                    double verticalLimit = 46.5 - (cameramoving.CDistance / 5) * 2;
                    if (cameramoving.CDistance > 35f && cameramoving.CDistance < 66f && verticalLimit - 3 < cameramoving.VerticalAngle && cameramoving.VerticalAngle < verticalLimit && 213f < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 219f)
                    {
                        tw.index_of_string = 20;
                        phasechecking.Phase = 2.9f;
                        StartCoroutine("CMRmove");

                    }
                }
                else if (stageselect.StageNum == 11)
                {
                    if (cameramoving.CDistance > 75f && 55f < cameramoving.VerticalAngle && cameramoving.VerticalAngle < 63f && 175f < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 186f)
                    {
                        tw.index_of_string = 12;
                        phasechecking.Phase = 2.9f;
                        StartCoroutine("CMRmove");
                    }
                }
                else if (stageselect.StageNum == 16)
                {
                    if (cameramoving.CDistance > 78f && 14.2 < cameramoving.VerticalAngle && cameramoving.VerticalAngle < 17.8 && 180f < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 184f)
                    {
                        tw.index_of_string = 17;
                        phasechecking.Phase = 2.9f;
                        StartCoroutine("CMRmove");
                    }
                }
                else if (stageselect.StageNum == 7)
                {
                    if (cameramoving.CDistance > 72f && 32.2 < cameramoving.VerticalAngle && cameramoving.VerticalAngle < 36.2 && 49f < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 57f)
                    {
                        tw.index_of_string = 8;
                        phasechecking.Phase = 2.9f;
                        StartCoroutine("CMRmove");
                    }
                }
                else if (stageselect.StageNum == 10)
                {
                    // Stage 10 bounds the distance on both sides and the vertical angle only from
                    // above, so the view must be almost level.
                    if (cameramoving.CDistance < 70f && cameramoving.CDistance > 65f && cameramoving.VerticalAngle < 1.5f && 133.5f < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 136.5f)
                    {
                        tw.index_of_string = 11;
                        phasechecking.Phase = 2.9f;
                        StartCoroutine("CMRmove");
                    }
                }
                else if (stageselect.StageNum == 17)
                {
                    if (cameramoving.CDistance > 68f && 47.5 < cameramoving.VerticalAngle && cameramoving.VerticalAngle < 50.5 && 120f < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 130f)
                    {
                        tw.index_of_string = 18;
                        phasechecking.Phase = 2.9f;
                        StartCoroutine("CMRmove");
                    }
                }
                else if (stageselect.StageNum == 18)
                {
                    // Stage 18 ignores the camera and clears once rain.buff / 30 drops under 0.1,
                    // that is, when buff is below 3.
                    if (rain.buff / 30f < 0.1f)
                    {

                        tw.index_of_string = 19;
                        phasechecking.Phase = 2.9f;
                        StartCoroutine("CMRmove");
                    }
                }
                else if (stageselect.StageNum == 5)
                {
                    if (cameramoving.CDistance > 69f && 13f < cameramoving.VerticalAngle && cameramoving.VerticalAngle < 17f && 125f < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 131f)
                    {
                        tw.index_of_string = 5;
                        phasechecking.Phase = 2.9f;
                        StartCoroutine("CMRmove");
                    }
                }
                else if (stageselect.StageNum == 13)
                {
                    if (cameramoving.CDistance > 30f && 25f < cameramoving.VerticalAngle && cameramoving.VerticalAngle < 35f && 43f < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 57f)
                    {
                        tw.index_of_string = 14;
                        phasechecking.Phase = 2.9f;
                        StartCoroutine("CMRmove");
                    }
                }
                else if (stageselect.StageNum == 2)
                {
                    // Stage 2 has two viewpoints with different strings. Their vertical ranges (26
                    // to 33 and 0 to 6.6) do not overlap, so one press starts at most one CMRmove.
                    if (cameramoving.CDistance > 63f && 26f < cameramoving.VerticalAngle && cameramoving.VerticalAngle < 33f && 42f < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 48f)
                    {
                        tw.index_of_string = 1;
                        phasechecking.Phase = 2.9f;
                        StartCoroutine("CMRmove");
                    }
                    if (cameramoving.CDistance > 72f && 0f < cameramoving.VerticalAngle && cameramoving.VerticalAngle < 6.6 && 220f < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 225f)
                    {
                        tw.index_of_string = 2;
                        phasechecking.Phase = 2.9f;
                        // Bridge is only raised from 0; a later clear from this view leaves it at
                        // 1.
                        if (Bridge == 0)
                        {
                            Bridge = 1;
                        }
                        StartCoroutine("CMRmove");
                    }
                }
                else if (stageselect.StageNum == 23)
                {
                    // Each press checks only the view for the current step and advances Rocked by
                    // at most one, so the five views must be found in order. A press at a wrong
                    // view leaves the step unchanged.
                    if (Rocked == 0)
                    {
                        if (cameramoving.CDistance > 75f && 27.4 < cameramoving.VerticalAngle && cameramoving.VerticalAngle < 37.4 && 327.6 < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 337.6)
                        {
                            Rocked = 1;
                        }
                    }
                    else if (Rocked == 1)
                    {
                        if (cameramoving.CDistance < 54f && cameramoving.CDistance > 44f && cameramoving.VerticalAngle < 2f && 251.8 < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 257.8)
                        {
                            Rocked = 2;
                        }
                    }
                    else if (Rocked == 2)
                    {
                        if (cameramoving.CDistance > 55f && 44.6 < cameramoving.VerticalAngle && cameramoving.VerticalAngle < 52.6 && 314.2 < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 324.6)
                        {
                            Rocked = 3;
                        }
                    }
                    else if (Rocked == 3)
                    {
                        if (cameramoving.CDistance > 79f && cameramoving.VerticalAngle < 5f && 50f < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 54f)
                        {
                            Rocked = 4;
                        }
                    }
                    else if (Rocked == 4)
                    {
                        if (cameramoving.CDistance > 30f && 23f < cameramoving.VerticalAngle && cameramoving.VerticalAngle < 29f && 173f < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 181f)
                        {
                            Rocked = 5;
                            // After the fifth view, RKmove moves Rocked to 6 and then 7 over 4.5
                            // seconds; presses while it is 5 or 6 match no branch and do nothing.
                            StartCoroutine("RKmove");
                        }
                    }
                    else if (Rocked == 7)
                    {
                        if (cameramoving.CDistance > 21f && cameramoving.VerticalAngle < 45f)
                        {
                            // Horizontal angles wrap at 360, so a window around 0 is written as
                            // above 355 or below 5.
                            if (cameramoving.HorizontalAngle > 355f || cameramoving.HorizontalAngle < 5f)
                            {
                                // The final string depends on whether StageClear slot 26 is 0 or
                                // 1.
                                if (datasave.StageClear[26] == 0f)
                                {
                                    tw.index_of_string = 26;
                                }
                                else if (datasave.StageClear[26] == 1f)
                                {
                                    tw.index_of_string = 27;
                                }
                                phasechecking.Phase = 2.9f;
                                StartCoroutine("CMRmove");
                            }
                        }
                    }
                }
                else if (stageselect.StageNum == 24)
                {
                    if (cameramoving.CDistance > 42f && cameramoving.VerticalAngle < 16f)
                    {
                        if (cameramoving.HorizontalAngle > 350f || cameramoving.HorizontalAngle < 10f)
                        {
                            tw.index_of_string = 24;
                            phasechecking.Phase = 2.9f;
                            StartCoroutine("CMRmove");
                        }
                    }
                }
                else if (stageselect.StageNum == 25)
                {
                    // Stage 25 takes two steps. The first needs sicamera in phase 2 and
                    // rollback.stop at 9, plus a close (under 20), level view at horizontal 315 to
                    // 321. It moves sicamera to 2.5, resets stop, saves the distance and starts
                    // the flash fade.
                    if (sicamera.phase == 2 && rollback.stop == 9 && cameramoving.VerticalAngle < 1 && 315 < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 321 && cameramoving.CDistance < 20)
                    {
                        sicamera.phase = 2.5f;
                        rollback.stop = 0;
                        SIcdistance = cameramoving.CDistance;
                        flesh = 1;
                    }
                    // The second step runs once sicamera reaches phase 3 and stop is 9 again. With
                    // SIcdistance 10, the distance must be between 21 and 28 and the vertical
                    // lower bound is 6 - 2 = 4. At distance 24 the upper bound is 6 + 2^(4 - 2) +
                    // (24 - 10 - 12) / 5 * 7 = 12.8.
                    if (sicamera.phase == 3 && rollback.stop == 9 && 6f - SIcdistance / 5 < cameramoving.VerticalAngle && cameramoving.VerticalAngle < 6 + (Mathf.Pow(2, (4 - SIcdistance / 5))) + ((cameramoving.CDistance - SIcdistance - 12f) / 5 * 7) && 315 < cameramoving.HorizontalAngle && cameramoving.HorizontalAngle < 321 && SIcdistance + 11 < cameramoving.CDistance && cameramoving.CDistance < SIcdistance + 18 && cameramoving.CDistance < 30)
                    {
                        tw.index_of_string = 23;
                        phasechecking.Phase = 2.9f;
                        rollback.stop = 0;
                        StartCoroutine("CMRmove");
                    }
                }
                else if (stageselect.StageNum == 26)
                {
                    // Stage 26 clears on the nature.check flag rather than on the camera.
                    if (nature.check == 1)
                    {
                        tw.index_of_string = 25;
                        phasechecking.Phase = 2.9f;
                        StartCoroutine("CMRmove");
                    }
                }
                else if (stageselect.StageNum == 28)
                {
                    if (cameramoving.CDistance > 68f && 42f < cameramoving.VerticalAngle && cameramoving.VerticalAngle < 48f)
                    {
                        if (cameramoving.HorizontalAngle > 356f || cameramoving.HorizontalAngle < 4f)
                        {
                            tw.index_of_string = 31;
                            phasechecking.Phase = 2.9f;
                            StartCoroutine("CMRmove");
                        }
                    }
                }
                // Reached after any press in phase 3, whether or not a stage matched, so the next
                // press is evaluated again.
                toggle = 0;
            }
        }
    }
    /// <summary>
    /// Runs the whole clear sequence across frames, moving the phase from 2.9 to 2.5 and then,
    /// depending on the unlock rules, to 2 or leaving it at 2.5.
    /// </summary>
    IEnumerator CMRmove()
    {
        Shutter.Play();
        Color COL = Flesh.color;
        COL.a = 1f;
        Flesh.color = COL;
        int ClearCheck = 0;
        // 21 steps 0.01 s apart bring the flash alpha from 1 down to 0 (i = 20 gives 1 - 1.0).
        for (int i = 0; i < 21; i++)
        {
            COL.a = 1f - 0.05f * i;
            Flesh.color = COL;
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(0.5f);
        // ClearCheck records whether this stage's slot (StageNum - 1) was already marked cleared;
        // some unlock rules below grant their reward only when it is 0.
        if (datasave.StageClear[(stageselect.StageNum - 1)] == 1)
        {
            ClearCheck = 1;
        }
        for (int i = 0; i < 21; i++)
        {
            // Width follows -0.585 * (i - 20)^2 + 234: 0 at i = 0 and 234 at i = 20, fast at first
            // and easing out.
            Screen.rectTransform.localScale = new Vector3(-0.585f * (i - 20) * (i - 20) + 234, 1, 1);
            yield return new WaitForSeconds(0.015f);
        }
        tw.StartTypewriter();
        // Waits until the typewriter has written the whole chosen string; a touch or click skips
        // straight to the full text.
        while (Cleartext.text != tw.MultiStrings[tw.index_of_string])
        {
            if (Input.touchCount >= 1 || Input.GetMouseButtonDown(0))
            {
                tw.SkipTypewriter();
            }
            yield return new WaitForSeconds(0.0f);
        }
        // Lets a single held touch, such as the one used to skip, lift first so it is not taken as
        // the confirm tap.
        while (Input.touchCount == 1)
        {
            yield return new WaitForSeconds(0.0f);
        }
        // Then waits for a fresh touch or click to close the panel.
        while (Input.touchCount == 0 && !Input.GetMouseButtonDown(0))
        {
            yield return new WaitForSeconds(0.0f);
        }
        // Clear is raised on StageSelect; phase 2.5 keeps both Update here and StageSelect's
        // OnMouseUp from acting during the return.
        stageselect.Clear = true;
        phasechecking.Phase = 2.5f;
        yield return new WaitForSeconds(0.2f);
        Cleartext.text = string.Empty;
        for (int i = 0; i < 21; i++)
        {
            // Mirror of the opening curve: 234 at i = 0 down to 0 at i = 20, slow at first.
            Screen.rectTransform.localScale = new Vector3(0.585f * (i - 20) * (i - 20), 1, 1);
            yield return new WaitForSeconds(0.015f);
        }
        yield return new WaitForSeconds(0.3f);
        {
            // Deltas are taken once, from the current orbit angles and from the offset to the rest
            // position (-31.36, 2.75, 0).
            float DeltaRX = cameramoving.VerticalAngle;
            float DeltaRY = cameramoving.HorizontalAngle - 90;
            float DeltaPX = transform.position.x + 31.36f;
            float DeltaPY = transform.position.y - 2.75f;
            float DeltaPZ = transform.position.z;
            for (int i = 0; i < 100; i++)
            {
                Mx = DeltaRX - (DeltaRX / 100) * i;
                // Each of the 100 steps removes 1/100 of each angle delta, so after i = 99 about
                // 1% of the turn is left for the snap below.
                My = (cameramoving.HorizontalAngle) - (DeltaRY / 100) * i;
                Lx = 120 - i * 0.7f;
                Ly = i * 0.9f;
                yield return new WaitForSeconds(0.01f);
                // Position moves by a fixed 1/100 of the offset per step and reaches the rest
                // point after 100 steps.
                transform.position = new Vector3(transform.position.x - DeltaPX / 100, transform.position.y - DeltaPY / 100, transform.position.z - DeltaPZ / 100);
                transform.rotation = Quaternion.Euler(Mx, My, 0);
                Ltransform.rotation = Quaternion.Euler(Lx, Ly, 0);
            }
        }
        // Snaps to the exact rest pose so nothing the stepped loop leaves over remains.
        transform.position = new Vector3(-31.36f, 2.75f, 0);
        transform.rotation = Quaternion.Euler(0, 90, 0);
        Ltransform.rotation = Quaternion.Euler(50, 90, 0);
        stageselect.finish = true;
        // Resets the orbit values so the next stage starts from a top-down view at distance 39.
        cameramoving.VerticalAngle = 90;
        cameramoving.HorizontalAngle = 0;
        cameramoving.CDistance = 39;
        sicamera.phase = 3.5f;
        int StageHaveChecker = 0;
        for (int i = 0; i < 21; i++)
        {
            if (datasave.StageHave[i] == 1)
            {
                StageHaveChecker += 1;
            }
        }
        int StageClearChecker = 0;
        for (int i = 0; i < 21; i++)
        {
            if (datasave.StageClear[i] == 1)
            {
                StageClearChecker += 1;
            }
        }
        // Unlock rules. StageHave is 0-based, so StageHave[n] is stage n + 1, and the default
        // branch opens the stage after the one just cleared. Branches that grant something leave
        // the phase at 2.5; those that grant nothing set it to 2.
        if (stageselect.StageNum == 21 && ClearCheck == 0)
        {
            datasave.StageHave[24] = 1;
        }
        else if (stageselect.StageNumF == 22)
        {
            if (datasave.StageHave[27] != 1)
            {
                datasave.StageHave[27] = 1;
                print("얻음");
            }
            else
            {
                phasechecking.Phase = 2;
                print("오기는함");
            }
        }
        else if (stageselect.StageNum == 17 && ClearCheck == 0)
        {
            datasave.StageHave[18] = 1;
        }
        else if (stageselect.StageNum == 25 && ClearCheck == 0)
        {
            // A first clear of stage 25 opens stages 24, 26 and 18 at once.
            datasave.StageHave[23] = 1;
            datasave.StageHave[25] = 1;
            datasave.StageHave[17] = 1;
        }
        else if (stageselect.StageNum == 23)
        {
            // Stage 23 opens stage 22 only after stage 27 (slot 26) is cleared, and only once.
            if (datasave.StageClear[26] == 1f && datasave.StageHave[21] != 1)
            {
                datasave.StageHave[21] = 1;
            }
            else
            {
                phasechecking.Phase = 2;
            }
        }
        else if (stageselect.StageNum == 24)
        {
            // Stages 24, 26 and 18 each require the other two to be cleared. The last of the three
            // to be cleared opens stages 23 and 27, and the StageHave[22] test stops this from
            // repeating.
            if (datasave.StageClear[17] == 1f && datasave.StageClear[25] == 1f && datasave.StageHave[22] != 1)
            {
                datasave.StageHave[22] = 1;
                datasave.StageHave[26] = 1;
            }
            else
            {
                phasechecking.Phase = 2;
            }
        }
        else if (stageselect.StageNum == 26)
        {
            if (datasave.StageClear[17] == 1f && datasave.StageClear[23] == 1f && datasave.StageHave[22] != 1)
            {
                datasave.StageHave[22] = 1;
                datasave.StageHave[26] = 1;
            }
            else
            {
                phasechecking.Phase = 2;
            }
        }
        else if (stageselect.StageNum == 18)
        {
            if (datasave.StageClear[25] == 1f && datasave.StageClear[23] == 1f && datasave.StageHave[22] != 1)
            {
                datasave.StageHave[22] = 1;
                datasave.StageHave[26] = 1;
            }
            else
            {
                phasechecking.Phase = 2;
            }
        }
        else if (stageselect.StageNum == 28)
        {
            phasechecking.Phase = 2;
        }
        else if (datasave.StageHave[stageselect.StageNum] == 0 && stageselect.StageNum < 21 && stageselect.StageNum != 17)
        {
            datasave.StageHave[stageselect.StageNum] = 1;
        }
        else
        {
            phasechecking.Phase = 2;
        }
        yield return new WaitForSeconds(0.01f);
        // Ready is cleared only after the whole sequence has finished.
        Ready = 0;
        
    }
    /// <summary>
    /// Timed tail of stage 23: 3 s after the fifth view Rocked becomes 6, and 1.5 s later it
    /// becomes 7, which enables the final view check in Update.
    /// </summary>
    IEnumerator RKmove()
    {
        yield return new WaitForSeconds(3f);
        Rocked = 6;
        yield return new WaitForSeconds(1.5f);
        Rocked = 7;

    }
}
