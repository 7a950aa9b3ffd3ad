/*
 * Same tap, select and slide logic as the first block, for block number 2. Its selection code in
 * touchN is 2, and it unlocks only at (-15, 106, -15). Locked is read by PuzzleManage.
 */
using UnityEngine;
using System.Collections;

public class MovePuzzle2 : MonoBehaviour
{
    public GameObject Arrow;
    public ArrowActive arrowactive;
    public PhaseChecking phasechecking;
    /// <summary>
    /// False only while the block sits exactly on its target cell. It is recomputed every frame.
    /// </summary>
    public bool Locked = true;

    public void OnMouseUpAsButton()
    {
        // A second tap on the selected block deselects it. Otherwise it can be selected only at
        // Phase 3 and while no block is moving.
        if (arrowactive.touchN == 2)
        {
            Arrow.transform.position = new Vector3(0, 300, 0);
            arrowactive.touchN = 0;
        }
        else if (!arrowactive.Activate && phasechecking.Phase == 3)
        {
            arrowactive.touchN = 2;
            arrowactive.x = transform.position.x;
            // The arrow goes 6 units above the block's current position.
            arrowactive.y = transform.position.y + 6;
            arrowactive.z = transform.position.z;
            Arrow.transform.position = new Vector3(arrowactive.x, arrowactive.y, arrowactive.z);
        }
    }

    public void Update()
    {
        if (arrowactive.move != 0 && arrowactive.touchN == 2)
        {
            // move is used up at once, so each request gives one slide of 15 steps.
            arrowactive.move = 0;
            StartCoroutine("CMRmove");
        }

        // The equality is exact, so every slide has to land on the 15-unit grid for this test to
        // pass.
        if (transform.position.x == -15 && transform.position.y == 106 && transform.position.z == -15)
        {
            Locked = false;
        }
        else
        {
            Locked = true;
        }
    }

    IEnumerator CMRmove()
    {
        // Activate stays true for the whole slide, so no block can be selected until it ends.
        arrowactive.Activate = true;
        Arrow.transform.position = new Vector3(0, 300, 0);

        for (int i = 0; i < 15; i++)
        {
            transform.position = new Vector3(transform.position.x + arrowactive.Xyz, transform.position.y + arrowactive.xYz, transform.position.z + arrowactive.xyZ);
            yield return new WaitForSeconds(0.003f);
        }
        arrowactive.Activate = false;
        // The selection is cleared once the slide has finished.
        arrowactive.touchN = 0;
    }
}
