/*
 * While a stage is marked clear, updates its clear value in DataSave and spawns a gold or silver
 * medal once. GetInstantiatePosition puts the medal on the stage grid used by the icons. Stage 2
 * and stage 6 have their own partial-clear rules, and Ready 3 maps to slot 22.
 */
using UnityEngine;

public class MedalAttacher : MonoBehaviour
{
    public GameObject Medal;
    public GameObject Medal_Silver;

    public DataSave datasave;
    public StageSelect stageselect;
    public StageClearP stageclearp;
    public StageClearO stageclearo;

    int StageNum;

    bool silver;

    private void Update()
    {
        if(stageselect.Clear)
        {
            // Stage 2 gives a silver medal for Bridge 0 (clear value 0.5) or a gold one for Bridge
            // 1. Setting Bridge to 2 stops gold from repeating on the next frame.
            if(stageselect.StageNum == 2 && stageclearp.Ready != 3)
            {
                if(datasave.StageClear[1] == 0)
                {
                    if(stageclearp.Bridge == 0)
                    {
                        silver = true;
                        datasave.StageClear[1] = 0.5f;
                        Call();
                    }
                    else if(stageclearp.Bridge == 1)
                    {
                        silver = false;
                        datasave.StageClear[1] = 1;
                        stageclearp.Bridge = 2;
                        Call();
                    }
                }
                else if(stageclearp.Bridge == 1)
                {
                    silver = false;
                    datasave.StageClear[1] = 1;
                    stageclearp.Bridge = 2;
                    Call();
                }
            }
            else if(stageselect.StageNum == 6 && stageclearp.Ready != 3)
            {
                // 0.3 or 0.7 times 1.1 gives about 0.33 or 0.77. The equality then fails on later
                // frames, so this runs once per value.
                if (datasave.StageClear[5] == 0.3f || datasave.StageClear[5] == 0.7f)
                {
                    silver = true;
                    datasave.StageClear[5] *= 1.1f;
                    Call();
                }
                else if (datasave.StageClear[5] == 0.9f)
                {
                    datasave.StageClear[5] = 1f;
                    silver = false;
                    Call();
                }
            }
            else if (stageclearp.Ready == 3)
            {
                if (datasave.StageClear[21] == 0)
                {
                    datasave.StageClear[21] = 1;
                    silver = false;
                    Call();
                }
            }
            else if (datasave.StageClear[stageselect.StageNum - 1] == 0)
            {
                datasave.StageClear[stageselect.StageNum - 1] = 1;
                silver = false;
                Call();
            }
        }
    }

    private void Call()
    {
        Instantiate(MedalCall(), GetInstantiatePosition(), Quaternion.Euler(90f, 0f, 90f));
    }

    /// <summary>
    /// Picks the silver prefab when the silver flag is set by the branches above.
    /// </summary>
    private GameObject MedalCall()
    {
        GameObject MedalGo = null;

        if (silver)
            MedalGo = Medal_Silver;
        else
            MedalGo = Medal;
        
        return MedalGo;
    }

    private Vector3 GetInstantiatePosition()
    {
        if (stageclearp.Ready == 3)
            StageNum = 22;
        else
            StageNum = stageselect.StageNum;

        // Integer division runs before conversion. For example, StageNum 9 gives i = 1 and j = 1,
        // so y = 3.58 and z = 2.5.
        float i = (StageNum - 1) / 7;
        float j = (StageNum - 1) % 7;

        Vector3 v;
        if (silver)
        {
            // Silver sits at x -27.548, slightly off gold's -27.55. This object is moved to the
            // spawn point as well.
            v = new Vector3(-27.548f, 4.68f - (i * 1.1f), 3.6f - (j * 1.1f));
            transform.position = v;
            return v;
        }
        else
        {
            v = new Vector3(-27.55f, 4.68f - (i * 1.1f), 3.6f - (j * 1.1f));
            transform.position = v;
            return v;
        }
    }
}
