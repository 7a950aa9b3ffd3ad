/*
 * Each frame, fades this material from alpha 1 at the point (5.28, 101.1, -55.85) down to 0 at 30
 * units away.
 */
using UnityEngine;

public class Rain : MonoBehaviour
{
    public GameObject MCamera;
    public float buff;

    // Update is called once per frame
    void Update()
    {
        Color color = GetComponent<Renderer>().material.color;

        buff = Mathf.Sqrt(Mathf.Pow(MCamera.transform.position.x - 5.28f, 2) + Mathf.Pow(MCamera.transform.position.y - 101.1f, 2) + Mathf.Pow(MCamera.transform.position.z + 55.85f, 2));

        // The clamp keeps alpha at 0 or more. For example, 15 units away gives alpha 0.5.
        if (buff > 30)
            buff = 30;

        color.a = 1f - buff / 30f;
        GetComponent<Renderer>().material.color = color;
    }
}
