/*
 * Implements a draggable volume handle for background music. In phase 1.3, the mouse x is mapped
 * onto the handle's local x, and after any drag BGMvol is read back from that position.
 */
using UnityEngine;

public class BGMSetting : MonoBehaviour
{
    public PhaseChecking phasechecking;
    public float BGMvol;

    void Start()
    {
        // The stored volume places the handle: x = 16 - BGMvol * 50, so 0 puts it at 16 and 1 puts
        // it at -34.
        transform.localPosition = new Vector3(16 - (BGMvol) * 50, transform.localPosition.y, transform.localPosition.z);
    }

    void OnMouseDrag()
    {
        if (phasechecking.Phase == 1.3f)
        {
            // The 360-pixel range from 240 to 600 times 0.1388 covers about 50 units. For example,
            // mouse x 420 gives 16 - 180 * 0.1388 ≈ -9.
            if (Input.mousePosition.x > 240 && Input.mousePosition.x < 600)
                transform.localPosition = new Vector3(16 - (Input.mousePosition.x - 240) * (0.1388f), 19f, 36.5f);
            else if (Input.mousePosition.x < 240)
                transform.localPosition = new Vector3(16, 19f, 36.5f);
            else if (Input.mousePosition.x > 600)
                transform.localPosition = new Vector3(-34, 19f, 36.5f);
        }

        // Inverse of the placement formula. It runs on every drag, even outside phase 1.3, so it
        // then just re-reads the current position.
        BGMvol = (-transform.localPosition.x + 16f) / 50;
        
    }
}
