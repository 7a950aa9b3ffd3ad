/*
 * Shows one-time tutorial messages at set phase points. To mark a message as running, it moves
 * Phase to a nearby value (0.1, 0.9, 1.9 or 1.31), so the trigger does not fire again on the next
 * frame. CMRmove opens the Screen bar, types the message, closes the bar, then puts the phase
 * back. It also sets the matching Step flag to 1 and saves, so the message never shows again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
    public DataSave datasave;                   //데이터 해더
    public PhaseChecking phasechecking;         //페이즈 체크 헤더
    public TW_MultiStrings_Regular tw;          //TW스크립트    멀티스트링
    public Text tutorial;                       //처음 알림 텍스트
    public Image Screen;                        //첫 화면
    public int block;                           //무적
    

    // Use this for initialization 
    void Start()
    {
        // Runs once at scene start, and only at phase 0 with Step[0] still 0.
        if(phasechecking.Phase == 0 && datasave.Step[0] == 0)
        {
            phasechecking.Phase = 0.1f;
            tw.index_of_string = 0;
            StartCoroutine("CMRmove");          //화면 회전, 튜토리얼 텍스트 출력
        }
        block = 1;
    }

    // Update is called once per frame 
    void Update()
    {
        // Setting Phase to 0.9 at once stops this check from matching on later frames while the
        // message is up.
        if (phasechecking.Phase == 1 && datasave.Step[1] == 0)
        {
            phasechecking.Phase = 0.9f;
            tw.index_of_string = 1;
            StartCoroutine("CMRmove");
        }
        if (phasechecking.Phase == 2 && datasave.Step[2] == 0)
        {
            phasechecking.Phase = 1.9f;
            tw.index_of_string = 2;
            StartCoroutine("CMRmove");
        }
        // If StageClear[0] is neither 0 nor 1, no branch sets the index, and the message uses
        // whatever index_of_string already held.
        if (phasechecking.Phase == 1.3f && datasave.Step[3] == 0)
        {
            phasechecking.Phase = 1.31f;
            if (datasave.StageClear[0] == 0)
            {
                tw.index_of_string = 3;
            }
            else if (datasave.StageClear[0] == 1)
            {
                tw.index_of_string = 4;
            }
            StartCoroutine("CMRmove");
        }
    }

    IEnumerator CMRmove()
    {
        for(float i = 0; i < 21; i++)
        {
            Screen.rectTransform.localScale = new Vector3(-0.585f * (i - 20) * (i - 20) + 234, 1, 1);
            yield return new WaitForSeconds(0.015f);
        }

        tw.StartTypewriter();                   //첫 단어 판정
        // Unlike the stage intro, there is no tap-to-skip here. The wait ends only when the whole
        // string is shown.
        while (tutorial.text != tw.MultiStrings[tw.index_of_string])
            yield return new WaitForSeconds(0);
        yield return new WaitForSeconds(0.5f);

        // Message 2 is followed at once by message 5 before the bar closes.
        if(tw.index_of_string == 2)
        {
            tw.index_of_string = 5;
            tw.StartTypewriter();
            while (tutorial.text != tw.MultiStrings[tw.index_of_string])
                yield return new WaitForSeconds(0);
        }

        yield return new WaitForSeconds(1);
        tutorial.text = string.Empty;

        for (float i = 0; i < 21; i++)
        {
            Screen.rectTransform.localScale = new Vector3(0.585f * (i - 20) * (i - 20), 1, 1);
            yield return new WaitForSeconds(0.015f);
        }

        // Each branch compares Phase to the same float literal it was given, so the values match
        // exactly. If another script changes Phase while the message is up, no branch runs, and
        // the phase and Step flag stay as they were.
        if (phasechecking.Phase == 0.1f)
        {
            phasechecking.Phase = 0;
            datasave.Step[0] = 1;
            datasave.SaveData();
        }
        else if (phasechecking.Phase == 0.9f)
        {
            phasechecking.Phase = 1;
            datasave.Step[1] = 1;
            datasave.SaveData();
        }
        else if (phasechecking.Phase == 1.9f)
        {
            phasechecking.Phase = 2;
            datasave.Step[2] = 1;
            datasave.SaveData();
        }
        else if (phasechecking.Phase == 1.31f)
        {
            phasechecking.Phase = 1.3f;
            datasave.Step[3] = 1;
            datasave.SaveData();
        }
    }
}
