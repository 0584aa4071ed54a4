/*
 * Runs the main menu with Unity's immediate-mode GUI. Boolean flags choose which panels OnGUI
 * draws, and Update changes them on Escape and slides the title and buttons to fixed resting
 * coordinates. When the static fixValue is 1, Update places everything at those coordinates at
 * once. Play sets fixValue to 1, so returning to the menu in the same run skips the slide. OnGUI
 * lays everything out in a 1280x800 space scaled by AutoResize. The location panel writes the
 * chosen location to PlayerPrefs and checks unlock keys before Next loads the selection scene.
 */
using UnityEngine;

[System.Serializable]
public class mainUI : MonoBehaviour {
	
	
	public GameObject soundNF;
	
	[System.NonSerialized]
	public static int fixValue;
	/// <summary>
	/// isload1 shows the title, isload2 the buttons, isload3 the exit dialog and isload4 the
	/// location panel. isload5 starts a one-second timer in Update.
	/// </summary>
	public  bool isload1, isload2, isload3, isload4, isload5, isload6;
	/// <summary>
	/// escape_back lets Escape toggle help or the exit dialog. escape_back_not lets Escape leave
	/// the location panel.
	/// </summary>
	public bool  escape_back,escape_back_not;
	public bool esound, isHelp, isLoading;
	/// <summary>
	/// Gates for the slide steps; each is cleared when its value reaches its target.
	/// </summary>
	public bool en_xExtreme, en_xRacing, en_yPlay, en_yMore, en_patti, en_ySound, en_yRate,en_yHelp;
	public bool isLock1, isLock2;
	
	public float tame;
	public float xExtreme, xRacing, yPlay, yMore, ySound, yRate,yHelp;
	
	/// <summary>
	/// Slide speeds in units per second, set in the inspector.
	/// </summary>
	public float xExtremeAdd, xRacingAdd, yPlayAdd, yMoreAdd, ySoundAdd , yRateAdd,yHelpAdd;	
	
	public Texture patti;
	public Texture main1, main2, main_sec, select_location;
	public Texture WinterLand_texture,DesertLand_texture,GreenLand_texture;
	public Texture loading_Screen, winterfell_texture, sandy_texture, breeze_texture;
	public Texture helpScreen;
	public Texture lock_screen1, lock_screen2;
	public Texture exit;
	
	public GUIStyle yes;
	public GUIStyle no;
	public GUIStyle play;  // Play button Style
	public GUIStyle help_button; // help button
	public GUIStyle rate_game;
	public GUIStyle sound_game;
	public GUIStyle sound_game_hover;   //sound
	public GUIStyle forward_texture_button,back_texture_button; // back_texure_button
	public GUIStyle next, back; // next and back button
	
	
	public GUIStyle loadingGuiStyle;
	
	
	
	
	
	/// <summary>
	/// Index of the shown location page, kept between 0 and 2 by the arrow buttons.
	/// </summary>
	public int i;
	public int width = 1280;
	public int height = 800;
	public int button_position_x = 850;
	public  int button_position_y =350;
	
	
	public void Start () {
		
		isload1=true;
		isload2=true;
		esound=true;
		escape_back=true;
		
		
		isLoading = false;
		isHelp=false;
		
		isLock1 = true;
		
	}

	public void Update () {
		
		// The branches are else-ifs, so one Escape press is handled once. With help closed, this
		// branch opens the exit dialog and clears escape_back, which hands the next press to the
		// branch below.
		if(Input.GetKeyDown(KeyCode.Escape) && escape_back ){
			
			if (isHelp)
			{
				isHelp = false;
				isload3=false;
				isload2=true;
				isload1=true;
			}
			else if(!isHelp)
			{
				isload3=true;
				isload2=false;
				isload1=false;
				escape_back=false;
			}	
			
			
		}else if(Input.GetKeyDown(KeyCode.Escape) && isload3 && !escape_back){
			// Escape while the exit dialog is open returns to the menu.
			isload3=false;
			isload1=true;
			escape_back=true;
			isload2=true;
			
			Debug.Log("Success");
		}else if(Input.GetKeyDown(KeyCode.Escape) && escape_back_not ){
			// Escape on the location panel returns to the menu, as the Back button does.
			isload1=true;
			isload3=false;
			isload2=true;
			isload4=false;
			isload5=true;
			
			escape_back_not=false;
			escape_back=true;
		}
		
		
		if(isload5)
		{
			// Counts seconds since isload5 was set; once past 1 it restores escape_back and resets
			// the timer.
			tame += Time.deltaTime;
			if(tame<=1)
			{
				
			}else if(tame>1)
			{
				escape_back=true;
				tame=0;
				isload5=false;
			}
		}	
		
		if(isLoading)
		{
			// Clears these every frame while loading, so only the loading screen is drawn and the
			// location panel's check below stays off.
			isload1 = false;
			isload2 = false;
			isload4 = false;
			isload5 = false;
		}
		
		if(isHelp)
		{
			// Hides the title and buttons so OnGUI reaches its help branch on the next pass.
			isload1 = false;
			isload2 = false;
			escape_back_not = false;
			escape_back = true;
		}
		
		if(fixValue==1)
		{
			
			xExtreme = 457;
			xRacing = 351;
			yPlay = 372;
			yMore = 463;
			
			ySound = 705;
			yRate = 705;
			yHelp = 705;
			
			en_patti = true;
		}else if(fixValue!=1)
		{
			
			// Slide steps run one after another: xExtreme rises to 457, then xRacing to 351, then
			// yPlay and yMore start together. Values are not clamped, so one can overshoot its
			// target by one frame's step.
			if (en_xExtreme==true)
			{
				// Example: with xExtremeAdd at 300 and a 0.02 s frame, xExtreme grows by 6 per
				// frame.
				xExtreme += Time.deltaTime*xExtremeAdd;	
				if(xExtreme < 457)
				{}else if(xExtreme >= 457)
				{
					en_xExtreme = false;
					en_xRacing = true;
				}
				
			}else if(en_xRacing==true){
				
				xRacing += Time.deltaTime*xRacingAdd;	
				if(xRacing<351){}
				else if(xRacing >= 351)
				{
					en_xRacing = false;
					en_yPlay = true;
					en_yMore = true;
					
				}
			}else if(en_yPlay == true)
			{
				yPlay -= Time.deltaTime*yPlayAdd;
				if(yPlay>372)
				{}else if(yPlay <= 372)	
				{
					en_yPlay = false;
					
				}
			}
			
			
			// Runs outside the chain above. Reaching 463 reveals the strip and starts the sound,
			// rate and help buttons.
			if(en_yMore == true)
			{
				
				yMore -= Time.deltaTime*yMoreAdd;
				
				if(yMore > 463){
					
				}else if(yMore <= 463)
				{
					
					en_patti = true;
					en_ySound = true;
					en_yRate = true;
					en_yHelp = true;
					
					en_yMore = false;
				}
				
				
			}

			// The three bottom buttons rise to y 705, each at its own speed.
			if(en_ySound == true)
			{
				
				ySound -= Time.deltaTime*ySoundAdd;
				
				if(ySound > 705){
					
				}else if(ySound <= 705)
				{					
					en_ySound = false;
					
				}
				
				
			}
			
			if(en_yRate == true)
			{
				yRate -= Time.deltaTime*yRateAdd;
				if(yRate>705)
				{}else if(yRate <= 705)	
				{
					en_yRate = false;
					
				}	
			}
			
			
			if(en_yHelp == true)
			{
				yHelp -= Time.deltaTime*yHelpAdd;
				if(yHelp>705)
				{}else if(yHelp <= 705)	
				{
					en_yHelp = false;
					
				}	
			}
		}
		
		
		
		
	}

	public void OnGUI(){
		
		// Scales first, so all the rectangles below are in 1280x800 units.
		AutoResize(width,height);
		
		
		
		if(isLoading)
		{
			GUI.DrawTexture(new Rect(0,0,1280,800), loading_Screen);
			GUI.Label(new Rect(0,0,1280,800), "Loading ...", loadingGuiStyle);
		}else
		{
			if(isload1){ // Main Panel
				
				
				GUI.DrawTexture(new Rect(xRacing,165,900,200), main2);
				if(en_patti==true)
					GUI.DrawTexture(new Rect(0,700,1280,200), patti);
				
			}
			
			if(isload2){	// Button Panel
				
				// Opens the location panel and moves Escape handling to escape_back_not. It sets
				// fixValue so the menu appears already in place later.
				if(GUI.Button(new Rect(835,yPlay , 310, 80 ),"",play))
				{
					// Play Scene
					isload1=false;
					isload2=false;
					isload4=true;
					escape_back=false;
					escape_back_not=true;
					
					fixValue = 1;
					
				}
				if(GUI.Button(new Rect(846, yHelp, 124,92),"", help_button ))
				{
					// isload2 is still true for the rest of this pass; Update clears it next
					// frame.
					isHelp = true;
				}
				
				if(GUI.Button(new Rect(656,yRate, 124,92),"",rate_game)){
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racinggame");
				}
				
				
				// Only one of the two sound buttons shows at a time, because esound flips after a
				// click. SendMessage needs a receiver with that method on soundNF.
				if(esound && GUI.Button(new Rect(446,ySound, 124,92),"",sound_game)){
					soundNF.SendMessage("SoundOFF");
					esound=false; 
				}
				if(!esound && GUI.Button(new Rect(446,ySound, 124,92),"",sound_game_hover)){
					
					soundNF.SendMessage("SoundON");
					esound=true; 
					
				}  
				
			}else if(isHelp){
				
				// Drawn only once Update has cleared isload2.
				GUI.DrawTexture(new Rect(0, 0,1280,800), helpScreen);
				
				if(GUI.Button(new Rect(115, 690, 200, 63), "", back))
				{
					isHelp = false;
					isload2 = true;
					isload1 = true;
					
					escape_back_not = false;
					escape_back = true;
				}
				
				
			}else if(isload3)
			{ // External Panel
				
				
				// Positioned from main1's size; with width 1280 the base x is 320 minus a quarter
				// of main1's width.
				GUI.DrawTexture(new Rect(width/4- main1.width/4+30 ,height/4 -main1.height/4+20 ,1000,490), exit);
				
				// Yes quits the application; No restores the title and buttons.
				if(GUI.Button(new Rect(width/4- main1.width/4+360 , height/4 -main1.height/4+230 ,390, 124 ),"",yes))
				{
					// Exit Game
					Application.Quit();
				}else if(GUI.Button(new Rect(width/4- main1.width/4+360 , height/4 -main1.height/4+370 ,390, 124 ),"",no))
				{
					
					isload2=true;
					isload3=false;
					isload1=true;
					escape_back=true;
					
					
				}
				
				
				
			}
		}
		
		// Sits outside the loading check; Update clears isload4 while loading.
		if(isload4){	// Sencond Panel
			
			GUI.DrawTexture(new Rect(0,0,1280,800), main_sec);
			GUI.DrawTexture(new Rect(0,65,443,74), select_location);
			
			
			// isLock1 is updated later in this same pass, so Next reflects the lock state of the
			// previous pass.
			if(isLock1 !=true){	
				if(GUI.Button(new Rect(1090,730, 200, 63 ),"", next))
				{
						
					isLoading = true;
					Application.LoadLevel("MainSelectionScene");
				}
			}
			
			
			if(GUI.Button(new Rect(-7,730,200,63 ),"",back))
			{
				isload1=true;
				isload2=true;
				isload4=false;
				isload5=true;
				
			}
			
			// Forward hides at page 2 and back hides at page 0, so i stays in 0..2.
			if(i!=2)
				if(GUI.Button(new Rect(1158,350 , 51,61),"", forward_texture_button ))
			{
				i++;

			}	
			
			
			if(i>=1)
				if(GUI.Button(new Rect(25,350, 51,61),"", back_texture_button ))
			{
				i--;
			}
			
			
			// Each page writes select_location (1, 2 or 3) on every pass. Page 0 is unlocked.
			if(i==0){
				
				GUI.DrawTexture(new Rect(91,155,1065,435), WinterLand_texture);
				GUI.DrawTexture(new Rect(137,452,973,116), winterfell_texture);
				isLock1 = false;
				
				
				PlayerPrefs.SetInt("select_location",1);
				
				
			}else if(i==1){
				GUI.DrawTexture(new Rect(91,155,1065,435), DesertLand_texture);
				GUI.DrawTexture(new Rect(232,434,838,134), sandy_texture);
				
				// GetInt returns 0 for a missing key, so a page stays locked until its unlock key
				// is 1. Any other value leaves isLock1 as it was.
				if(PlayerPrefs.GetInt("Unlock1") == 0){
					isLock1 =true;
					
					PlayerPrefs.SetInt("select_location",2);
					
				}else if(PlayerPrefs.GetInt("Unlock1")==1)
				{
					isLock1 =false;
					
					PlayerPrefs.SetInt("select_location",2);
				}
				
			}else if(i==2){
				GUI.DrawTexture(new Rect(91,155,1065,435), GreenLand_texture);
				GUI.DrawTexture(new Rect(232,434,838,144), breeze_texture);
				
				
				if(PlayerPrefs.GetInt("Unlock2") == 0){
					isLock1 =true;
					PlayerPrefs.SetInt("select_location",3);
					
				}else if(PlayerPrefs.GetInt("Unlock2")==1)
				{
					isLock1 =false;
					PlayerPrefs.SetInt("select_location",3);
				}
				
			}
			
			// The lock overlay matches the Next button's check.
			if(isLock1 == true)
				GUI.DrawTexture(new Rect(578,260, lock_screen1.width , lock_screen1.height), lock_screen1);
			
			
		}
	}
	
	
	/// <summary>
	/// Loads the same scene as the Next button.
	/// </summary>
	public void Next_Scene(){
		Application.LoadLevel("MainSelectionScene");
		
		
	}
	
	
	public static void AutoResize(int screenWidth, int screenHeight)
	{
		// Example: on a 1920x1200 screen both ratios are 1.5, so x 835 draws at 1252.5. A
		// different aspect ratio stretches the layout.
		Vector2 resizeRatio = new Vector2(Screen.width / UnityScript.Lang.UnityBuiltins.parseFloat(screenWidth), Screen.height / UnityScript.Lang.UnityBuiltins.parseFloat(screenHeight));
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
	}

	public void Main () {
		
	}
}
