/*
 * After 0.1 s in the Load scene, loads Inside, replacing the current scene; the resolution is set
 * to 700 by 400 full screen at start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChange : MonoBehaviour {
    float timer;
	// Use this for initialization
	void Start ()
    {
        Screen.SetResolution(700, 400, true);
    }

    // Update is called once per frame
    void Update ()
    {
        timer += Time.deltaTime;
        // Once past 0.1 s, the check runs every frame, but loading happens only while the active
        // scene is Load.
        if(timer>0.1)
        {
            SCload();
        }
    }

    void SCload()
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Load"))
        {
            SceneManager.LoadScene("Inside", LoadSceneMode.Single);
        }
    }
}
