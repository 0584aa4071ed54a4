using UnityEngine;

/// <summary>
/// The circuit's result (CircuitLaw's finalTouchDown). The first Is_Win or Is_Lose shows the win or
/// the lose picture with Menu and Restart buttons and stops time, as tango's lose panel does; a
/// later result changes nothing.
/// </summary>
[System.Serializable]
public class FinalTouchDown : MonoBehaviour
{
	public Texture youWin, youLose;
	public GUIStyle menu_butt, restart_butt;
	public bool en_win, en_lose;
	public int width = 1280, height = 800;

	void  Is_Win (){
		if (!en_lose)
			en_win = true;
	}

	void  Is_Lose (){
		if (!en_win)
			en_lose = true;
	}

	void  OnGUI (){
		Buttons_GUI.AutoResize(width, height);
		if (en_win || en_lose) {
			GUI.DrawTexture(new Rect(128, 148, 1024, 504), en_win ? youWin : youLose);
			Time.timeScale = 0;
			if (GUI.Button(new Rect(300, 375, 306, 101), string.Empty, menu_butt)) {
				Time.timeScale = 1;
				en_win = en_lose = false;
				Application.LoadLevel("MainMenu");
			}
			if (GUI.Button(new Rect(647, 375, 306, 101), string.Empty, restart_butt)) {
				Time.timeScale = 1;
				en_win = en_lose = false;
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}
}
