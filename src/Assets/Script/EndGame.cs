using UnityEngine;
using UnityEngine.UI;

public class EndGame : MonoBehaviour {
public Image EndText;
public Text End;
public bool timerA;
public float timer;
	void Update() {
		Color keynum = EndText.color;
		Color keynum1 = End.color;
		if(Input.GetKeyDown(KeyCode.Escape) && timerA==false) {
			keynum.a = 1;
			keynum1.a = 1;
			EndText.color = keynum;
			End.color = keynum1;
			timerA = true;
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && timerA ==true) {
			Application.Quit();
		}
		if(timerA) {
		timer += Time.deltaTime;
		}
		if(timer >= 0.5f) {
			keynum.a -= 1.5f*Time.deltaTime;
			keynum1.a -= 1.5f*Time.deltaTime;
			EndText.color = keynum;
			End.color = keynum1;

			if(keynum.a <= 0) {
			timerA = false;
			timer = 0;
			}
		}
	}
}
