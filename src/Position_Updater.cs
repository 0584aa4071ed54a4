using UnityEngine;

/// <summary>
/// Hands out finishing places 1 to 4 to cars crossing this trigger and draws each car's badge at
/// the height of its place.
/// </summary>
[System.Serializable]
public class Position_Updater : MonoBehaviour
{
	// Indicates a bool variable to disable and enable the fuction
	public bool en_tame;
	public float tame;
	public float tame2;
	public float tame3;
	public float tame4;
	public float tame5;
	public float tame6;
	// Indicates the Custom Textures
	public Texture AI1_Texture;
	public Texture AI2_Texture;
	public Texture AI3_Texture;
	public Texture AI4_Texture;
	public Texture User_Texture ;
	// Indicates the Default Textures
	public Texture razorOrange;
	public Texture hawkYellow;
	public Texture knightWhite;
	public Texture dragonRed;
	// Indicates the Bool
	public bool en_touched1;
	public bool en_touched2;
	public bool en_touched3;
	public bool en_touched4;
	public bool en_touched5;
	// Indicates integer variables
	public int a;
	public int b1;
	public int b2;
	public int b3;
	public int b4;
	public int b5;
	public bool en_cond_1;
	public bool en_cond_2;
	public bool en_cond_3;
	public bool en_cond_4;
	public bool en_cond_5;
	/// <summary>
	/// Badge heights 48, 89, 131 and 172 are places 1 to 4, about 41 pixels apart; a place outside
	/// 1..4 leaves the old height.
	/// </summary>
	public int posy_1;
	public int posy_2;
	public int posy_3;
	public int posy_4;
	public int posy_5;
	
	
	/// <summary>
	/// Place counter a starts at 1, the first car through the trigger takes first place.
	/// </summary>
	void  Start (){
		// Indicates the position is the first one 
		a = 1;
		// Indicates whe have to load the code inside Update function
		en_tame = true;
		if (Time.timeScale == 0) Time.timeScale = 1;
	}
	
	void  Update (){
		// Each touched flag blocks a second count for the same car for just over one second, so a
		// car whose colliders fire several enters is counted once.
		if (en_touched1) {
			tame2 += Time.deltaTime;
			if ( !(tame2 <= 1) ) {
				en_touched1 = false;
				tame2 = 0;
			}
		}
		if (en_touched2) {
			tame3 += Time.deltaTime;
			if ( !(tame3 <= 1) ) {
				en_touched2 = false;
				tame3 = 0;
			}
		}
		if (en_touched3) {
			tame4 += Time.deltaTime;
			if ( !(tame4 <= 1) ) {
				en_touched3 = false;
				tame4 = 0;
			}
		}
		if (en_touched4) {
			tame5 += Time.deltaTime;
			if ( !(tame5 <= 1) ) {
				en_touched4 = false;
				tame5 = 0;
			}
		}
		if (en_touched5) {
			tame6 += Time.deltaTime;
			if ( !(tame6 <= 1) ) {
				en_touched5 = false;
				tame6 = 0;
			}
		}
		// The car-selection branch runs only while en_tame is set; the badge refresh after it runs
		// on every Update, so places given later in the race move the badges.
		if (en_tame) {
			tame += Time.deltaTime;
			// Verify the car select in option menu
			if (PlayerPrefs.GetInt("CarSelection") == 1) {
				AI2_Texture = hawkYellow;
				AI3_Texture = knightWhite;
				AI4_Texture = dragonRed;
				User_Texture = razorOrange;
				posy_2 = 48;
				posy_3 = 89;
				posy_4 = 131;
				posy_5 = 172;
				en_cond_2 = true;
				en_cond_3 = true;
				en_cond_4 = true;
				en_cond_5 = true;
			}
			// Verify the car select in option menu
			if (PlayerPrefs.GetInt("CarSelection") == 2) {
				AI1_Texture = razorOrange;
				AI3_Texture = knightWhite;
				AI4_Texture = dragonRed;
				User_Texture = hawkYellow;
				posy_1 = 48;
				posy_3 = 89;
				posy_4 = 131;
				posy_5 = 172;
				en_cond_1 = true;
				en_cond_3 = true;
				en_cond_4 = true;
				en_cond_5 = true;
			}
			// Verify the car select in option menu
			if (PlayerPrefs.GetInt("CarSelection") == 3) {
				AI1_Texture = razorOrange;
				AI2_Texture = hawkYellow;
				AI4_Texture = dragonRed;
				User_Texture = knightWhite;
				posy_1 = 48;
				posy_2 = 89;
				posy_4 = 131;
				posy_5 = 172;
				en_cond_1 = true;
				en_cond_2 = true;
				en_cond_4 = true;
				en_cond_5 = true;
			}
			// Verify the car select in option menu
			if (PlayerPrefs.GetInt("CarSelection") == 4) {
				AI1_Texture = razorOrange;
				AI2_Texture = hawkYellow;
				AI3_Texture = knightWhite;
				User_Texture = dragonRed;
				// With car 4 chosen the starting order differs: yellow is placed above orange.
				posy_1 = 89;
				posy_2 = 48;
				posy_3 = 131;
				posy_5 = 172;
				en_cond_1 = true;
				en_cond_2 = true;
				en_cond_3 = true;
				en_cond_5 = true;
			}
			// After just over one second the whole block stops until something sets en_tame again.
			if ( !(tame <= 1) ) {
				// Disable this function
				en_tame = false;
				tame = 0;
			}
		}
			if (en_cond_1) {
				// Verify the position of the AI car
				if (b1 == 1) {
					posy_1 = 48;
				}
				else if (b1 == 2) {
					posy_1 = 89;
				}
				else if (b1 == 3) {
					posy_1 = 131;
				}
				else if (b1 == 4) {
					posy_1 = 172;
				}
			}
			// Verify the ai car choice
			if (en_cond_2) {
				if (b2 == 1) {					
					posy_2 = 48;
				}
				else if (b2 == 2) {					
					posy_2 = 89;
				}
				else if (b2 == 3) {					
					posy_2 = 131;
				}
				else if (b2 == 4) {					
					posy_2 = 172;
				}
			}
			// Verify the ai car choice
			if (en_cond_3) {
				if (b3 == 1) {					
					posy_3 = 48;
				}
				else if (b3 == 2) {					
					posy_3 = 89;
				}
				else if (b3 == 3) {					
					posy_3 = 131;
				}
				else if (b3 == 4) {					
					posy_3 = 172;
				}
			}
			// Verify the ai car choice
			if (en_cond_4) {
				if (b4 == 1) {					
					posy_4 = 48;
				}
				else if (b4 == 2) {					
					posy_4 = 89;
				}
				else if (b4 == 3) {					
					posy_4 = 131;
				}
				else if (b4 == 4) {					
					posy_4 = 172;
				}
			}
			// Verify the ai car choice
			if (en_cond_5) {
				if (b5 == 1) {					
					posy_5 = 48;
				}
				else if (b5 == 2) {					
					posy_5 = 89;
				}
				else if (b5 == 3) {					
					posy_5 = 131;
				}
				else if (b5 == 4) {					
					posy_5 = 172;
				}
			}
	}
	
	/// <summary>
	/// Badges are 172 by 46 at the left edge; a CarSelection outside 1..4 draws nothing.
	/// </summary>
	void  OnGUI (){
		// Ver si se selecciono el auto 1
		if (PlayerPrefs.GetInt("CarSelection") == 1) {
			GUI.DrawTexture(new Rect(0,posy_2,172,46), AI2_Texture);
			GUI.DrawTexture(new Rect(0,posy_3,172,46), AI3_Texture);
			GUI.DrawTexture(new Rect(0,posy_4,172,46), AI4_Texture);
			GUI.DrawTexture(new Rect(0,posy_5,172,46), User_Texture);
		}
		// Ver si se selecciono el auto 2
		if (PlayerPrefs.GetInt("CarSelection") == 2) {
			GUI.DrawTexture(new Rect(0,posy_1,172,46), AI1_Texture);
			GUI.DrawTexture(new Rect(0,posy_3,172,46), AI3_Texture);
			GUI.DrawTexture(new Rect(0,posy_4,172,46), AI4_Texture);
			GUI.DrawTexture(new Rect(0,posy_5,172,46), User_Texture);
		}
		// Ver si se selecciono el auto 3
		if (PlayerPrefs.GetInt("CarSelection") == 3) {
			GUI.DrawTexture(new Rect(0,posy_1,172,46), AI1_Texture);
			GUI.DrawTexture(new Rect(0,posy_2,172,46), AI2_Texture);
			GUI.DrawTexture(new Rect(0,posy_4,172,46), AI4_Texture);
			GUI.DrawTexture(new Rect(0,posy_5,172,46), User_Texture);
		}
		// Ver si se selecciono el auto 4
		if (PlayerPrefs.GetInt("CarSelection") == 4) {
			GUI.DrawTexture(new Rect(0,posy_1,172,46), AI1_Texture);
			GUI.DrawTexture(new Rect(0,posy_2,172,46), AI2_Texture);
			GUI.DrawTexture(new Rect(0,posy_3,172,46), AI3_Texture);
			GUI.DrawTexture(new Rect(0,posy_5,172,46), User_Texture);
		}
	}
	
	/// <summary>
	/// Tags AI, AI2, AI3, AI4 and Player map to places b1 to b5; only the first matching tag in
	/// this chain is handled per enter.
	/// </summary>
	void  OnTriggerEnter ( Collider other  ){
		// Verify the gameobject name
		if (other.gameObject.collider.tag == "AI" && !en_touched1) {
			if (a == 1) {
				b1 = 1;
				a = a + 1;
				en_touched1 = true;
			}

			else if (a == 2) {
				b1 = 2;
				a = a + 1;
				en_touched1 = true;
			}


			else if (a == 3) {
				b1 = 3;
				a = a + 1;
				en_touched1 = true;
			}


			else if (a == 4) {
				// After fourth place a goes to 0, which matches no branch, so a fifth car gets no
				// place.
				b1 = 4;
				a = 0;
				en_touched1 = true;
			}
		}


		else if (other.gameObject.collider.tag == "AI2" && !en_touched2) {
			if (a == 1) {
				b2 = 1;
				a = a + 1;
				en_touched2 = true;
			}


			else if (a == 2) {
				b2 = 2;
				a = a + 1;
				en_touched2 = true;
			}


			else if (a == 3) {
				b2 = 3;
				a = a + 1;
				en_touched2 = true;
			}


			else if (a == 4) {
				b2 = 4;
				a = 0;
				en_touched2 = true;
			}
		}


		else if (other.gameObject.collider.tag == "AI3" && !en_touched3) {
			if (a == 1) {
				b3 = 1;
				a = a + 1;
				en_touched3 = true;
			}


			else if (a == 2) {
				b3 = 2;
				a = a + 1;
				en_touched3 = true;
			}


			else if (a == 3) {
				b3 = 3;
				a = a + 1;
				en_touched3 = true;
			}


			else if (a == 4) {
				b3 = 4;
				a = 0;
				en_touched3 = true;
			}
		}


		else if (other.gameObject.collider.tag == "AI4" && !en_touched4) {
			if (a == 1) {
				b4 = 1;
				a = a + 1;
				en_touched4 = true;
			}


			else if (a == 2) {
				b4 = 2;
				a = a + 1;
				en_touched4 = true;
			}


			else if (a == 3) {
				b4 = 3;
				a = a + 1;
				en_touched4 = true;
			}


			else if (a == 4) {
				b4 = 4;
				a = 0;
				en_touched4 = true;
			}
		}


		else if (other.gameObject.collider.tag == "Player" && !en_touched5) {
			Debug.Log("Success");
			if (a == 1) {
				b5 = 1;
				a = a + 1;
				en_touched5 = true;
			}


			else if (a == 2) {
				b5 = 2;
				a = a + 1;
				en_touched5 = true;
			}


			else if (a == 3) {
				b5 = 3;
				a = a + 1;
				en_touched5 = true;
			}


			else if (a == 4) {
				b5 = 4;
				a = 0;
				en_touched5 = true;
			}
		}
	}
}
