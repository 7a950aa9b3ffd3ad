/*
 * While Phase is 2, each frame resets the 27 Rocked objects into a 3 by 3 by 3 cube, using x and z
 * of -9, 0 or 9 and y of 40, 49 or 58, with each cell used once. Each object gets a fixed rotation
 * and position, its Rigidbody is toggled kinematic and back, and it is re-activated. Objects 1 to
 * 13 face yaw 0 and 14 to 27 face yaw 180. The reset repeats every frame of phase 2, so the pieces
 * are held at their cells until the phase changes. Gravity is not touched here and keeps whatever
 * value it last had.
 */
using UnityEngine;

public class RP1 : MonoBehaviour
{
    public GameObject Rocked1;
    public GameObject Rocked2;
    public GameObject Rocked3;
    public GameObject Rocked4;
    public GameObject Rocked5;
    public GameObject Rocked6;
    public GameObject Rocked7;
    public GameObject Rocked8;
    public GameObject Rocked9;
    public GameObject Rocked10;
    public GameObject Rocked11;
    public GameObject Rocked12;
    public GameObject Rocked13;
    public GameObject Rocked14;
    public GameObject Rocked15;
    public GameObject Rocked16;
    public GameObject Rocked17;
    public GameObject Rocked18;
    public GameObject Rocked19;
    public GameObject Rocked20;
    public GameObject Rocked21;
    public GameObject Rocked22;
    public GameObject Rocked23;
    public GameObject Rocked24;
    public GameObject Rocked25;
    public GameObject Rocked26;
    public GameObject Rocked27;

    public PhaseChecking phasechecking;

    // Update is called once per frame
    void Update ()
    {
        if(phasechecking.Phase == 2)
        {
            // Top layer (y 58), centre x, far z cell.
            Rocked1.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            Rocked1.transform.position = new Vector3(0, 58, 9);
            Rigidbody R1 = Rocked1.GetComponent<Rigidbody>();
            // Ends non-kinematic so physics can move the piece once phase 2 ends.
            R1.isKinematic = true;
            R1.isKinematic = false;
            Rocked1.SetActive(true);

            // Top layer, centre cell of the cube.
            Rocked2.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            Rocked2.transform.position = new Vector3(0, 58, 0);
            Rigidbody R2 = Rocked2.GetComponent<Rigidbody>();
            R2.isKinematic = true;
            R2.isKinematic = false;
            Rocked2.SetActive(true);

            // Top layer, centre x, near z cell.
            Rocked3.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            Rocked3.transform.position = new Vector3(0, 58, -9);
            Rigidbody R3 = Rocked3.GetComponent<Rigidbody>();
            R3.isKinematic = true;
            R3.isKinematic = false;
            Rocked3.SetActive(true);

            // Top layer, x 9 and z -9 corner.
            Rocked4.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            Rocked4.transform.position = new Vector3(9, 58, -9);
            Rigidbody R4 = Rocked4.GetComponent<Rigidbody>();
            R4.isKinematic = true;
            R4.isKinematic = false;
            Rocked4.SetActive(true);

            // Top layer, x 9 edge middle.
            Rocked5.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            Rocked5.transform.position = new Vector3(9, 58, 0);
            Rigidbody R5 = Rocked5.GetComponent<Rigidbody>();
            R5.isKinematic = true;
            R5.isKinematic = false;
            Rocked5.SetActive(true);

            // Middle layer (y 49), x 9 and z -9 corner.
            Rocked6.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            Rocked6.transform.position = new Vector3(9, 49, -9);
            Rigidbody R6 = Rocked6.GetComponent<Rigidbody>();
            R6.isKinematic = true;
            R6.isKinematic = false;
            Rocked6.SetActive(true);

            // Middle layer, centre x, z -9 edge.
            Rocked7.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            Rocked7.transform.position = new Vector3(0, 49, -9);
            Rigidbody R7 = Rocked7.GetComponent<Rigidbody>();
            R7.isKinematic = true;
            R7.isKinematic = false;
            Rocked7.SetActive(true);

            // Middle layer, x 9 edge middle.
            Rocked8.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            Rocked8.transform.position = new Vector3(9, 49, 0);
            Rigidbody R8 = Rocked8.GetComponent<Rigidbody>();
            R8.isKinematic = true;
            R8.isKinematic = false;
            Rocked8.SetActive(true);

            // Bottom layer (y 40), x 9 and z -9 corner.
            Rocked9.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            Rocked9.transform.position = new Vector3(9, 40, -9);
            Rigidbody R9 = Rocked9.GetComponent<Rigidbody>();
            R9.isKinematic = true;
            R9.isKinematic = false;
            Rocked9.SetActive(true);

            // Middle layer, the cube's very centre.
            Rocked10.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            Rocked10.transform.position = new Vector3(0, 49, 0);
            Rigidbody R10 = Rocked10.GetComponent<Rigidbody>();
            R10.isKinematic = true;
            R10.isKinematic = false;
            Rocked10.SetActive(true);

            // Middle layer, x -9 and z -9 corner.
            Rocked11.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            Rocked11.transform.position = new Vector3(-9, 49, -9);
            Rigidbody R11 = Rocked11.GetComponent<Rigidbody>();
            R11.isKinematic = true;
            R11.isKinematic = false;
            Rocked11.SetActive(true);

            // Top layer, x -9 and z -9 corner.
            Rocked12.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            Rocked12.transform.position = new Vector3(-9, 58, -9);
            Rigidbody R12 = Rocked12.GetComponent<Rigidbody>();
            R12.isKinematic = true;
            R12.isKinematic = false;
            Rocked12.SetActive(true);

            // Top layer, x -9 edge middle.
            Rocked13.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            Rocked13.transform.position = new Vector3(-9, 58, 0);
            Rigidbody R13 = Rocked13.GetComponent<Rigidbody>();
            R13.isKinematic = true;
            R13.isKinematic = false;
            Rocked13.SetActive(true);

            // From here on each piece is turned 180 degrees about y. This is the middle layer, x
            // -9 edge middle.
            Rocked14.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Rocked14.transform.position = new Vector3(-9, 49, 0);
            Rigidbody R14 = Rocked14.GetComponent<Rigidbody>();
            R14.isKinematic = true;
            R14.isKinematic = false;
            Rocked14.SetActive(true);

            // Top layer, x -9 and z 9 corner.
            Rocked15.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Rocked15.transform.position = new Vector3(-9, 58, 9);
            Rigidbody R15 = Rocked15.GetComponent<Rigidbody>();
            R15.isKinematic = true;
            R15.isKinematic = false;
            Rocked15.SetActive(true);

            // Middle layer, centre x, z 9 edge.
            Rocked16.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Rocked16.transform.position = new Vector3(0, 49, 9);
            Rigidbody R16 = Rocked16.GetComponent<Rigidbody>();
            R16.isKinematic = true;
            R16.isKinematic = false;
            Rocked16.SetActive(true);

            // Bottom layer, x -9 and z 9 corner.
            Rocked17.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Rocked17.transform.position = new Vector3(-9, 40, 9);
            Rigidbody R17 = Rocked17.GetComponent<Rigidbody>();
            R17.isKinematic = true;
            R17.isKinematic = false;
            Rocked17.SetActive(true);

            // Bottom layer, x -9 edge middle.
            Rocked18.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Rocked18.transform.position = new Vector3(-9, 40, 0);
            Rigidbody R18 = Rocked18.GetComponent<Rigidbody>();
            R18.isKinematic = true;
            R18.isKinematic = false;
            Rocked18.SetActive(true);

            // Bottom layer, x -9 and z -9 corner.
            Rocked19.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Rocked19.transform.position = new Vector3(-9, 40, -9);
            Rigidbody R19 = Rocked19.GetComponent<Rigidbody>();
            R19.isKinematic = true;
            R19.isKinematic = false;
            Rocked19.SetActive(true);

            // Middle layer, x -9 and z 9 corner.
            Rocked20.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Rocked20.transform.position = new Vector3(-9, 49, 9);
            Rigidbody R20 = Rocked20.GetComponent<Rigidbody>();
            R20.isKinematic = true;
            R20.isKinematic = false;
            Rocked20.SetActive(true);

            // Middle layer, x 9 and z 9 corner.
            Rocked21.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Rocked21.transform.position = new Vector3(9, 49, 9);
            Rigidbody R21 = Rocked21.GetComponent<Rigidbody>();
            R21.isKinematic = true;
            R21.isKinematic = false;
            Rocked21.SetActive(true);

            // Top layer, x 9 and z 9 corner.
            Rocked22.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Rocked22.transform.position = new Vector3(9, 58, 9);
            Rigidbody R22 = Rocked22.GetComponent<Rigidbody>();
            R22.isKinematic = true;
            R22.isKinematic = false;
            Rocked22.SetActive(true);

            // Bottom layer, centre x, z 9 edge.
            Rocked23.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Rocked23.transform.position = new Vector3(0, 40, 9);
            Rigidbody R23 = Rocked23.GetComponent<Rigidbody>();
            R23.isKinematic = true;
            R23.isKinematic = false;
            Rocked23.SetActive(true);

            // Bottom layer, x 9 and z 9 corner.
            Rocked24.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Rocked24.transform.position = new Vector3(9, 40, 9);
            Rigidbody R24 = Rocked24.GetComponent<Rigidbody>();
            R24.isKinematic = true;
            R24.isKinematic = false;
            Rocked24.SetActive(true);

            // Bottom layer, x 9 edge middle.
            Rocked25.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Rocked25.transform.position = new Vector3(9, 40, 0);
            Rigidbody R25 = Rocked25.GetComponent<Rigidbody>();
            R25.isKinematic = true;
            R25.isKinematic = false;
            Rocked25.SetActive(true);

            // Bottom layer, centre x, z -9 edge.
            Rocked26.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Rocked26.transform.position = new Vector3(0, 40, -9);
            Rigidbody R26 = Rocked26.GetComponent<Rigidbody>();
            R26.isKinematic = true;
            R26.isKinematic = false;
            Rocked26.SetActive(true);

            // Bottom layer, centre cell; this completes all 27 cells.
            Rocked27.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Rocked27.transform.position = new Vector3(0, 40, 0);
            Rigidbody R27 = Rocked27.GetComponent<Rigidbody>();
            R27.isKinematic = true;
            R27.isKinematic = false;
            Rocked27.SetActive(true);
        }
	}
}
