/*
 * Each frame, sets this object's material alpha from the main camera's distance to x = 0 and y =
 * 100.
 */
using UnityEngine;

public class Horizon : MonoBehaviour
{
    public GameObject MCamera;
    public float buffx;
    public float buffy;
    public float buff;

	
	// Update is called once per frame
	void Update ()
    {
        Color color = GetComponent<Renderer>().material.color;

        // The square root of a square is the absolute value, so buffx = 60 - |x|.
        buffx = 60 - Mathf.Sqrt(Mathf.Pow(MCamera.transform.position.x, 2));
        buffy = 60 - Mathf.Sqrt(Mathf.Pow(MCamera.transform.position.y - 100f, 2));

        buff = buffx + buffy;
        // A closer camera gives a larger buff and a lower alpha.
        color.a = 8.8f - buff/10;

        GetComponent<Renderer>().material.color = color;
    }
}
