/*
 * Each stage icon works out its stage index from its grid position. If that stage is already owned
 * at start, the icon snaps into place; if the stage becomes owned later, it saves the data, slides
 * the icon in, and sets phase 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IconAppear : MonoBehaviour
{
    public DataSave datasave;
    public PhaseChecking phasechecking;

    private int stageIN;
    private int Done = 0;

    public void Start()
    {
        // The grid has 1.1-unit spacing and 7 columns. For example, z 2.2 and y 3.3 give fx 1 and
        // fy 1, so stageIN = 1 + 7 = 8.
        float fx = -1f * (transform.position.z/1.1f - 3);
        float fy = -1f * (transform.position.y/1.1f - 4);
        float fz = fx + 7 * fy;

        stageIN = (int)(fz);

        // Done is set so Update will not replay the slide for a stage owned at start.
        if (datasave.StageHave[stageIN] == 1)
        {
            transform.position = new Vector3(-27.45f, transform.position.y, transform.position.z);
            Done = 1;
        }
    }

    public void Update()
    {
        // Done makes the save and the slide happen once.
        if(datasave.StageHave[stageIN] == 1 && Done == 0)
        {
            datasave.SaveData();

            Done = 1;
            StartCoroutine("IconMove");
        }
    }

    IEnumerator IconMove()
    {
        int i = 0;
        while(i < 10)
        {
            // Ten steps of 0.06 s move x from -27.33 to about -27.438. The final line then snaps x
            // to -27.45.
            transform.position = new Vector3(-27.33f - 0.012f * i, transform.position.y, transform.position.z);
            yield return new WaitForSeconds(0.06f);
            ++i;
        }

        transform.position = new Vector3(-27.45f, transform.position.y, transform.position.z);

        phasechecking.Phase = 2;
    }
}
