/*
 * Watches the seven sliding blocks. While Phase is 2 it keeps them at fixed start positions. Every
 * frame it sets open true only when all seven report Locked false, meaning each is on its target
 * cell.
 */
using UnityEngine;

public class PuzzleManage : MonoBehaviour
{
    public GameObject Puzzle1;
    public GameObject Puzzle2;
    public GameObject Puzzle3;
    public GameObject Puzzle4;
    public GameObject Puzzle5;
    public GameObject Puzzle6;
    public GameObject Puzzle7;
    public MovePuzzle1 mp1;
    public MovePuzzle2 mp2;
    public MovePuzzle3 mp3;
    public MovePuzzle4 mp4;
    public MovePuzzle5 mp5;
    public MovePuzzle6 mp6;
    public MovePuzzle7 mp7;
    public PhaseChecking phasechecking;
    public bool open;

    // Update is called once per frame
    void Update()
    {
        // This runs every frame while Phase stays 2, so any movement in that phase is undone at
        // once. The blocks take taps only at Phase 3 anyway.
        if(phasechecking.Phase == 2)
        {
            Puzzle1.transform.position = new Vector3(-15, 55, 15);
            Puzzle2.transform.position = new Vector3(0, 55, 0);
            Puzzle3.transform.position = new Vector3(-15, 55, -15);
            Puzzle4.transform.position = new Vector3(15, 55, -15);
            Puzzle5.transform.position = new Vector3(0, 40, 0);
            Puzzle6.transform.position = new Vector3(15, 55, 15);
            Puzzle7.transform.position = new Vector3(0, 70, 0);
        }
        // Recomputed every frame, so open drops back to false as soon as any block leaves its
        // target.
        if (mp1.Locked == false && mp2.Locked == false && mp3.Locked == false && mp4.Locked == false && mp5.Locked == false && mp6.Locked == false && mp7.Locked == false)
        {
            open = true;
        }
        else
        {
            open = false;
        }
    }
}
