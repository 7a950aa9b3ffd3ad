/*
 * Block 7 version of the tap, select and slide logic. It uses touchN code 7 and unlocks only at
 * (-15, 121, 15). It also lights Rlight at intensity 8 while the block is in place and turns it to
 * 0 otherwise.
 */
using UnityEngine;
using System.Collections;

public class MovePuzzle7 : MonoBehaviour
{
    public GameObject Arrow;
    public GameObject Light;
    public Light Rlight;
    public ArrowActive arrowactive;
    public PhaseChecking phasechecking;
    /// <summary>
    /// False only at the exact target cell. PuzzleManage reads it.
    /// </summary>
    public bool Locked = true;

    public void OnMouseUpAsButton()
    {
        // A second tap deselects. Selecting needs Phase 3 and no slide running.
        if (arrowactive.touchN == 7)
        {
            Arrow.transform.position = new Vector3(0, 300, 0);
            arrowactive.touchN = 0;
        }
        else if (!arrowactive.Activate && phasechecking.Phase == 3)
        {
            arrowactive.touchN = 7;
            arrowactive.x = transform.position.x;
            // The arrow is placed 6 units above the block.
            arrowactive.y = transform.position.y + 6;
            arrowactive.z = transform.position.z;
            Arrow.transform.position = new Vector3(arrowactive.x, arrowactive.y, arrowactive.z);
        }
    }

    public void Update()
    {
        if (arrowactive.move != 0 && arrowactive.touchN == 7)
        {
            // move is used up so the slide starts only once.
            arrowactive.move = 0;
            StartCoroutine("CMRmove");
        }

        // Rlight is set every frame, so it goes dark again as soon as the block leaves its target.
        if (transform.position.x == -15 && transform.position.y == 121 && transform.position.z == 15)
        {
            Rlight.intensity = 8;
            Locked = false;
        }
        else
        {
            Rlight.intensity = 0;
            Locked = true;
        }
    }

    IEnumerator CMRmove()
    {
        // Blocks all selections until this slide finishes.
        arrowactive.Activate = true;
        Arrow.transform.position = new Vector3(0, 300, 0);

        for (int i = 0; i < 15; i++)
        {
            transform.position = new Vector3(transform.position.x + arrowactive.Xyz, transform.position.y + arrowactive.xYz, transform.position.z + arrowactive.xyZ);
            yield return new WaitForSeconds(0.003f);
        }
        print("a");
        arrowactive.Activate = false;
        // The selection is cleared after the move.
        arrowactive.touchN = 0;
    }
}
