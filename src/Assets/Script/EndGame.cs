/*
 * First Escape makes the quit message fully opaque and starts a timer. A second Escape while the
 * timer runs quits the application. After 0.5 s the message fades at 1.5 alpha per second, about
 * 0.67 s to vanish. At alpha 0 the state resets, so the next Escape only shows the message again.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndGame : MonoBehaviour {
public Image EndText;
public Text End;
public bool timerA;
public float timer;
	void Update() {
		Color endTextColor = EndText.color;
		Color endColor = End.color;
		if(Input.GetKeyDown(KeyCode.Escape) && timerA==false) {
			endTextColor.a = 1;
			endColor.a = 1;
			EndText.color = endTextColor;
			End.color = endColor;
			timerA = true;
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && timerA ==true) {
			Application.Quit();
		}
		if(timerA) {
		timer += Time.deltaTime;
		}
		if(timer >= 0.5f) {
			endTextColor.a -= 1.5f*Time.deltaTime;
			endColor.a -= 1.5f*Time.deltaTime;
			EndText.color = endTextColor;
			End.color = endColor;

			if(endTextColor.a <= 0) {
			timerA = false;
			timer = 0;
			}
		}
	}
}
