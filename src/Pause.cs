using UnityEngine;

/// <summary>
/// The race's pause button, on the object named Pause: a press stops time and the next press resumes
/// it. PauseFalse, sent by tango at game over, takes the button away.
/// </summary>
[System.Serializable]
public class Pause : MonoBehaviour
{
	public GUIStyle pause_butt, resume_butt;
	public bool isPaused;
	public bool en_button = true;
	public int width = 1280, height = 800;

	void  OnGUI (){
		Buttons_GUI.AutoResize(width, height);
		if (en_button && GUI.Button(new Rect(1180, 130, 90, 90), string.Empty, isPaused ? resume_butt : pause_butt)) {
			isPaused = !isPaused;
			Time.timeScale = isPaused ? 0 : 1;
		}
	}

	void  PauseFalse (){
		en_button = false;
	}
}
