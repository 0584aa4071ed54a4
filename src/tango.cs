/*
 * Runs a race countdown and the game-over panel. Update chains timers: after 11 seconds tame
 * starts counting down, and at zero the game ends and time freezes. A separate 10-second timer on
 * en_tame_gui shows the HUD. It then spends about a second finding the player car and the Pause
 * object, picked by CarSelection. Checkpoints add 20 seconds through Taming_Increase. OnGUI draws
 * in 1280x800 space, and on game over shows ads once plus menu and restart buttons.
 */
using UnityEngine;


[System.Serializable]
public class tango : MonoBehaviour {
	
	
	
	public GameObject pause;
	
	
	/// <summary>
	/// Car badges chosen by CarSelection values 1 to 4.
	/// </summary>
	public Texture razorOrange,hawkYellow,knightWhite,dragonRed;
	public Texture User_Texture;
	
	
	/// <summary>
	/// Remaining race seconds, shown rounded and raised by checkpoints.
	/// </summary>
	public float tame;
	public float tame_start;
	public bool en_tame_gui;
	public float tame_enable_gui;
	
	private float native_width = 1280;
	private float native_height = 800;
	
	
	public GUIStyle menu_butt,restart_butt;
	public GUIStyle tame_GOI;
	
	
	public Texture youLose;
	public Texture Time_Inter;
	
	
	public  bool en_GameOver, en_start_game,en_tame_start,en_texture;
	public float button_position_x;
	public float button_position_y;
	public bool en_tame;
	
	public float tame1;
	
	public GameObject user;
	
	public GameObject progress_bar;
	
	
	public GameObject uad;
	public bool ad_bol;
	
	public void Start () {
		en_GameOver = false;
		en_tame_start = true;
		
		// Time.timeScale is global, so a frozen value could carry in from a previous scene.
		if(Time.timeScale == 0)
			Time.timeScale = 1;
	}
	
	public void Update () {
		
		
		if(en_tame_gui)
		{
			// After more than 10 seconds, shows the HUD and starts the car lookup.
			tame_enable_gui += Time.deltaTime;
			if(tame_enable_gui <= 10)
			{
			}else if(tame_enable_gui >10)
			{
				en_texture = true;
				en_tame_gui = false;
				tame_enable_gui = 0;
				en_tame = true;
				
				
			}
		}
		
		
		if(en_tame == true)
		{
			tame1 += Time.deltaTime;
			
			// Repeats the lookup each frame for just over a second. A CarSelection outside 1 to 4
			// leaves user and User_Texture unchanged.
			if(PlayerPrefs.GetInt("CarSelection") == 1)
			{
				user = GameObject.Find("UserG1");
				User_Texture = razorOrange;
				
			}if(PlayerPrefs.GetInt("CarSelection") == 2)
			{
				user = GameObject.Find("UserG2");
				User_Texture = hawkYellow;
				
			}if(PlayerPrefs.GetInt("CarSelection") == 3)
			{
				user = GameObject.Find("UserG3");
				User_Texture = knightWhite;
				
			}if(PlayerPrefs.GetInt("CarSelection") == 4)
			{
				user = GameObject.Find("UserG4");
				User_Texture = dragonRed;
				
			}
			
			
			
			
			
			
			if(tame1<=1)
			{}else if(tame1>1)
			{
				pause = GameObject.Find("Pause");
				en_tame = false;
				tame1 = 0;
			}
			
		}
		
		
		if(en_tame_start == true)
		{
			// The countdown starts once more than 11 seconds have passed.
			tame_start += Time.deltaTime;
			
			if(tame_start<=11)
			{
				
			}else if(tame_start >11)
			{
				en_tame_start = false;
				en_start_game = true;
			}
		}
		
		
		
		
		if(en_start_game == true)
		{
			// Example: tame at 30 reaches zero after 30 seconds of game time, unless checkpoints
			// add more.
			tame -= Time.deltaTime;
			
			if(tame >0)
			{	}else if(tame <=0)
			{	
				en_GameOver = true;
				en_texture = false;
				Time.timeScale =0;
				
			}
			
			
			
		}
		
		
		
	}
	
	
	public void OnGUI(){
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0),Quaternion.identity, new Vector3 (rx, ry, 1));
		
		if(en_texture)
			GUI.DrawTexture(new Rect(0,48,265,57),User_Texture);
		
		
		if(en_texture && !en_GameOver){	
			// Centred at x 640, the middle of the 1280-wide space.
			GUI.DrawTexture(new Rect(640- Time_Inter.width/2, 100+ Time_Inter.height/2, Time_Inter.width,Time_Inter.height), Time_Inter);	
			// Timer
			GUI.Label(new Rect(637.88f, 138.89f, 0,0), tame.ToString("F0"), tame_GOI);
			
		}
		
		
		
		
		// Ending Panel
		
		
		
		if(en_GameOver){	
						
			// Runs on every OnGUI call while the game is over. pause and user come from the lookup
			// in Update, so this depends on that having run. ad_bol limits the ad call to once.
			pause.SendMessage("PauseFalse");
			
			if(!ad_bol)
			{
				uad.SendMessage("call_uad");
				ad_bol = true;
			}
			
			
			GUI.DrawTexture(new Rect(128,148,1024,504), youLose);
			
			user.SendMessage("isGamePlayFalse");
			
			
			progress_bar.SetActive(false);
			
			Time.timeScale =0;
			
			
			
			
			if(GUI.Button(new Rect( 300, 375 ,306, 101), "", menu_butt)){
				
				// Time is unfrozen before loading; otherwise the next scene would start paused.
				Time.timeScale = 1;
				en_GameOver = false;
				
				Application.LoadLevel("MainMenu");
				
			}
				
			if(GUI.Button(new Rect( 647, 375 ,306, 101), "", restart_butt)){
				Time.timeScale = 1;
				en_GameOver = false;
				
				Application.LoadLevel(Application.loadedLevel);
				
				
			}
			
			
			
		}
		
		
		
		
	}
	
	
	
	public void Taming_Increase(){
		
		// Called via SendMessage by checkpoint triggers; each call adds 20 seconds.
		tame += 20;
		
	}
		
	
	
		
	
	public void Main () {
	}
}
