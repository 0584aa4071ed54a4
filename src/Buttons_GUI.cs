/*
 * Runs a car-picking menu: the left and right buttons step an index through four car objects,
 * showing one car and its preview texture at a time. The next button stores the shown car's number
 * in PlayerPrefs under "CarSelection" and then swaps cameras and UI through SceneLoad. A new car
 * is shown at once in OnGUI, but the old one is hidden on the next Update through the increment
 * and decrement flags.
 */
using System;
using UnityEngine;

[Serializable]
public class Buttons_GUI : MonoBehaviour
{
	public GameObject Cam1;
	public GameObject Buttons;
	public GameObject BG;
	public GameObject Cam2;
	public bool      isload1;
	public bool      isload2;
	public float     tame;
	public GameObject[]  carObjects;
	/// <summary>
	/// Index of the car on show, kept in 0..3, so carObjects needs at least four entries.
	/// </summary>
	public int       i;
	public int       k;
	private bool      decrement;
	private bool      increment;
	public Texture car_select_text, car_select_1, car_select_2, car_select_3, car_select_4;
	public GUIStyle left, right, next, back;
	/// <summary>
	/// Design resolution that every Rect below is written against; AutoResize scales it to the real
	/// screen.
	/// </summary>
	public int width = 1280, height = 800;
	private Ray       ray;
	private RaycastHit        hit;
	public int vary_length_x, vary_length_y;

	public virtual void Start ()
	{
		isload1 = true;
        // With timeScale at 0, Time.deltaTime stays 0 and the tame timer in Update would never
        // pass one second.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
	}

	public virtual void Update ()
	{
		// this part look at scene change, to charge the scene into new one
		if ((Input.GetKey(KeyCode.Escape) && this.isload2))
		{
			Application.LoadLevel("MainMenu");
		}
		// the time to change
		if (this.isload1)
		{
			this.tame = this.tame + Time.deltaTime;
			// Escape only returns to the main menu after this one-second wait has raised isload2.
			if (this.tame > 1)
			{
				this.isload2 = true;
				this.isload1 = false;
				this.tame   = 0;
			}
		}
		// After a left click the car at i+1 is the one just left, so it is hidden here, one frame
		// after the new car was shown.
		if (this.decrement)
		{
			this.carObjects [this.i+1].SetActive(false);
			this.decrement = false;
		}
		if (this.increment)
		{
			this.carObjects [this.i-1].SetActive(false);
			this.increment = false;
		}
	}

	public virtual void OnGUI ()
	{
		this.isload1 = true;
		AutoResize(width, height);

		GUI.DrawTexture(new Rect (-17f, 0f, 448f, 110f), car_select_text);

		// select car with the left button
		if (GUI.Button(new Rect (356f, 242f, 51f, 61f), string.Empty, left))
		{
			// Wraps from the first car to the last: with i at 0 this hides car 0 and shows car 3
			// at once, with no deferred hide.
			if (this.i <= 0){
				this.i = 3;
				this.carObjects [this.i-3].SetActive(false);
				this.carObjects [this.i].SetActive(true);
			}
			else if (this.i <= 3 && this.i > 0)
			{
			carObjects[this.i-1].SetActive(true);
			this.i = this.i-1;
			this.decrement = true;
			}
		}

		// select car with the right button
		if (GUI.Button(new Rect (964f, 242f, 51f, 61f), string.Empty, right))
		{
			if (this.i >= 3)
			{
				this.i = 0;
				this.carObjects [this.i+3].SetActive(false);
				this.carObjects [this.i].SetActive(true);
			}
			else if (this.i >= 0 && this.i < 3)
			{
			this.carObjects [this.i+1].SetActive(true);
			this.i = this.i+1;
			this.increment = true;
			}
		}

		// Select the corresponding car texture depending of the variable and when you want to do the next button.
		if (this.i == 0)
		{
			GUI.DrawTexture(new Rect (403f, 126f, 568f, 272f), car_select_1);
		}
		else if (this.i == 1)
		{

			GUI.DrawTexture(new Rect (403f, 126f, 568f, 272f), car_select_2);
		}
		else if (this.i == 2)
		{

			GUI.DrawTexture(new Rect (403f, 126f, 568f, 272f), car_select_3);
		}
		else if (this.i == 3)
		{

			GUI.DrawTexture(new Rect (403f, 126f, 568f, 272f), car_select_4);
		}

		// If you select the next button, you can go to next scene
		if (GUI.Button(new Rect (1090f, 730f, 200f, 63f), string.Empty, next))
		{
			this.CarSelection();
		}

		if (GUI.Button(new Rect (-7f, 730f, 200f, 63f), string.Empty, back))
		{
			Application.LoadLevel("MainMenu");
		}
	}

	public virtual void CarSelection ()
	{
		// The stored number comes from the shown car's tag, not its index; a tag outside
		// Car1..Car4 leaves PlayerPrefs and the scene unchanged.
		if (this.carObjects [this.i].tag == "Car1")
		{
			PlayerPrefs.SetInt("CarSelection", 1);
			this.SceneLoad();
		}
		if (this.carObjects [this.i].tag == "Car2")
		{
			PlayerPrefs.SetInt("CarSelection", 2);
			this.SceneLoad();
		}
		if (this.carObjects [this.i].tag == "Car3")
		{
			PlayerPrefs.SetInt("CarSelection", 3);
			this.SceneLoad();
		}
		if (this.carObjects [this.i].tag == "Car4")
		{
			PlayerPrefs.SetInt("CarSelection", 4);
			this.SceneLoad();
		}
	}

	public virtual void SceneLoad ()
	{
		// Hides the menu camera and buttons and shows the second camera and background; isload1
		// and tame are cleared to restart the timer.
		this.Cam1.SetActive(false);
		this.Buttons.SetActive(false);
		this.Cam2.SetActive(true);
		this.BG.SetActive(true);
		this.isload1 = false;
		this.tame    = 0;
	}

	public static void AutoResize (int screenWidth, int screenHeight)
	{
		// Example: a 1920x1200 screen against the 1280x800 design gives a ratio of 1.5 on both
		// axes, so the right button at x 964 draws at 1446 pixels.
		Vector2 resizeRatio = new Vector2 ((float) Screen.width / (float) screenWidth, (float) Screen.height / (float) screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3 (resizeRatio.x, resizeRatio.y, 1));
	}

	public Buttons_GUI ()
	{
	}
}
