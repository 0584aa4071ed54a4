/*
 * Keeps a live race order for four cars and draws it as a column of badges. For about the first
 * second, Update reads the "CarSelection" value and assigns the rival objects, textures and
 * starting rows for that choice, raising one en_cond flag. After that, each frame turns every
 * car's path index plus lap bonus into a score and moves badges by comparing scores. The Lap_
 * methods record finished laps, and a third lap sends Is_Win or Is_Lose to finalTouchDown.
 */
using System;
using UnityEngine;

[Serializable]
public class CircuitLaw : MonoBehaviour
{
	public GameObject rival1, rival2, rival3, rival4, user;
	/// <summary>
	/// Fills the rival slot whose number matches the player's chosen car; the other three slots are
	/// looked up by name.
	/// </summary>
	public GameObject awien;
	// For classification purposes
	private int AI1, AI2, AI3, AI4;
	private int user_progress;

	// Booleans
	public bool en_tame;
	public float tame;
	public bool en_control;
	public bool en_cond_1;
	public bool en_cond_2;
	public bool en_cond_3;
	public bool en_cond_4;

	// Guistyle Styles
	public GUIStyle pos_butt1, pos_butt2, pos_butt3, pos_butt4;

	// Texture Styles
	public Texture razorOrange, hawkYellow, knightWhite, dragonRed;

	public Texture AI1_Texture, AI2_Texture, AI3_Texture, AI4_Texture, User_Texture;

	// Variables to change
	public int button_x, button_y, pos_y1, pos_y2, pos_y3, pos_y4, pos_y5;
	public int lapAI1, lapAI2, lapAI3, lapAI4, lapUser;
	/// <summary>
	/// Laps completed per car: i1..i4 for the AI cars and i5 for the user. Each is reset to 0 once
	/// it reaches 3.
	/// </summary>
	public int i1, i2, i3, i4, i5;
	public GameObject finalTouchDown;

	public CircuitLaw ()
	{
	}

	public virtual void Start ()
	{
		this.en_tame = true;
        // With timeScale at 0, Time.deltaTime is 0, so tame could never pass 1 and the setup block
        // would repeat forever.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
	}

	public virtual void Update ()
	{
		if (this.en_tame)
		{
			this.tame = this.tame + Time.deltaTime;
			// PlayerPrefs.GetInt returns 0 when the key is missing, which matches none of these
			// blocks. Then no en_cond flag is set, no badges are drawn, and the user score below
			// reads whatever user the inspector assigned.
			if (PlayerPrefs.GetInt("CarSelection") == 1)
			{
				this.AI2_Texture = this.hawkYellow;
				this.AI3_Texture = this.knightWhite;
				this.AI4_Texture = this.dragonRed;
				this.User_Texture  = this.razorOrange;
				this.rival1        = this.awien;
				// GameObject.Find returns null for a name missing from the scene, and the
				// GetComponent calls below would then throw.
				this.rival2     = GameObject.Find("Cond1RivalCarGL2");
				this.rival3     = GameObject.Find("Cond1RivalCarGL3");
				this.rival4     = GameObject.Find("Cond1RivalCarGL4");
				this.user       = GameObject.Find("UserG1");
				this.pos_y2     = 48;
				this.pos_y3     = 89;
				this.pos_y4     = 131;
				this.pos_y5     = 172;
				this.en_cond_1  = true;
			}
			if (PlayerPrefs.GetInt("CarSelection") == 2)
			{
				this.AI1_Texture = this.razorOrange;
				this.AI3_Texture = this.knightWhite;
				this.AI4_Texture = this.dragonRed;
				this.User_Texture  = this.hawkYellow;
				this.rival1     = GameObject.Find("Cond2RivalCarGL1");
				this.rival2     = this.awien;
				this.rival3     = GameObject.Find("Cond2RivalCarGL3");
				this.rival4     = GameObject.Find("Cond2RivalCarGL4");
				this.user       = GameObject.Find("UserG2");
				this.pos_y1     = 48;
				this.pos_y3     = 89;
				this.pos_y4     = 131;
				this.pos_y5     = 172;
				this.en_cond_2  = true;
			}
			if (PlayerPrefs.GetInt("CarSelection") == 3)
			{
				this.AI1_Texture = this.razorOrange;
				this.AI2_Texture = this.hawkYellow;
				this.AI4_Texture = this.dragonRed;
				this.User_Texture  = this.knightWhite;
				this.pos_y1     = 48;
				this.pos_y2     = 89;
				this.pos_y4     = 131;
				this.pos_y5     = 172;
				this.rival1     = GameObject.Find("Cond3RivalCarGL1");
				this.rival2     = GameObject.Find("Cond3RivalCarGL2");
				this.rival3     = this.awien;
				this.rival4     = GameObject.Find("Cond3RivalCarGL4");
				this.user       = GameObject.Find("UserG3");
				this.en_cond_3  = true;
			}
			if (PlayerPrefs.GetInt("CarSelection") == 4)
			{
				this.AI1_Texture = this.razorOrange;
				this.AI2_Texture = this.hawkYellow;
				this.AI3_Texture = this.knightWhite;
				this.User_Texture  = this.dragonRed;
				// This mode puts AI2 on the top row and AI1 second, not in numeric order as the
				// other modes do.
				this.pos_y1     = 89;
				this.pos_y2     = 48;
				this.pos_y3     = 131;
				this.pos_y5     = 172;
				this.rival1     = GameObject.Find("Cond4RivalCarGL1");
				this.rival2     = GameObject.Find("Cond4RivalCarGL2");
				this.rival3     = GameObject.Find("Cond4RivalCarGL3");
				this.rival4     = this.awien;
				this.user       = GameObject.Find("UserG4");
				this.en_cond_4  = true;
			}
			// The setup repeats each frame for about a second, giving the same assignments each
			// time, then stops.
			if (this.tame > 1)
			{
				this.en_tame   = false;
				this.tame = 0;
			}
		}

		// Condition to use the AI times
		if (this.en_cond_1)
		{
			// Each rival slot carries its own script class, so each score needs the matching
			// GetComponent. Example: currentPathObj 12 on lap two scores 12 + 180 = 192, ahead of
			// 150 on lap one.
			this.AI2  =  this.rival2.GetComponent<AICarScriptRivalGL2>().currentPathObj +  this.lapAI2;
			this.AI3  =  this.rival3.GetComponent<AICarScriptRivalGL3>().currentPathObj +  this.lapAI3;
			this.AI4  =  this.rival4.GetComponent<AICarScriptRivalGL4>().currentPathObj +  this.lapAI4;
		}

		if (this.en_cond_2)
		{
			this.AI1 =  this.rival1.GetComponent<AICarScriptRivalGL1>().currentPathObj +  this.lapAI1;
			this.AI3  =  this.rival3.GetComponent<AICarScriptRivalGL3>().currentPathObj +  this.lapAI3;
			this.AI4  =  this.rival4.GetComponent<AICarScriptRivalGL4>().currentPathObj +  this.lapAI4;
		}

		if (this.en_cond_3)
		{
			this.AI1 =  this.rival1.GetComponent<AICarScriptRivalGL1>().currentPathObj +  this.lapAI1;
			this.AI2  =  this.rival2.GetComponent<AICarScriptRivalGL2>().currentPathObj +  this.lapAI2;
			this.AI4  =  this.rival4.GetComponent<AICarScriptRivalGL4>().currentPathObj +  this.lapAI4;
		}

		if (this.en_cond_4)
		{
			this.AI1 =  this.rival1.GetComponent<AICarScriptRivalGL1>().currentPathObj +  this.lapAI1;
			this.AI2 =  this.rival2.GetComponent<AICarScriptRivalGL2>().currentPathObj +  this.lapAI2;
			this.AI3 =  this.rival3.GetComponent<AICarScriptRivalGL3>().currentPathObj +  this.lapAI3;
		}
		// The user score is computed every frame in every mode, so user must carry a
		// CarControlScript.
		this.user_progress = this.user.GetComponent<CarControlScript>().currentPathObj +  this.lapUser;

		/* Condition to show the car in first position */
		if (this.en_cond_1)
		{
			// Only four orders are recognized, each a rotation of AI2, AI3, AI4, user. Ties fail
			// the strict comparisons, and any other order leaves the rows as last set.
			if ((this.AI2 > this.AI3 && this.AI3 > this.AI4 && this.AI4 > this.user_progress))
			{
				this.pos_y2 = 48;
				this.pos_y3 = 89;
				this.pos_y4 = 131;
				this.pos_y5 = 172;
			}
			else
			{
				// Example: user 200, AI2 150, AI3 90 and AI4 40 match here, putting the user badge
				// on row 48 and moving each AI down one row.
				if ((this.user_progress > this.AI2 && this.AI2 > this.AI3 && this.AI3 > this.AI4))
				{
					this.pos_y2 = 89;
					this.pos_y3 = 131;
					this.pos_y4 = 172;
					this.pos_y5 = 48;
				}
				else
				{
					if ((this.AI4 > this.user_progress && this.user_progress > this.AI2 && this.AI2 > this.AI3))
					{
						this.pos_y2 = 131;
						this.pos_y3 = 172;
						this.pos_y4 = 48;
						this.pos_y5 = 89;
					}
					else
					{
						if ((this.AI3 > this.AI4 && this.AI4 > this.user_progress && this.user_progress > this.AI2))
						{
							this.pos_y2 = 172;
							this.pos_y3 = 48;
							this.pos_y4 = 89;
							this.pos_y5 = 131;
						}
					}
				}
			}
		}
		if (this.en_cond_2)
		{
			// The same four rotations, with AI1 in place of AI2 because car 2 is the player's.
			if ((this.AI1 > this.AI3 && this.AI3 > this.AI4 && this.AI4 > this.user_progress))
			{
				this.pos_y1 = 48;
				this.pos_y3 = 89;
				this.pos_y4 = 131;
				this.pos_y5 = 172;
			}
			else
			{
				if ((this.user_progress > this.AI1 && this.AI1 > this.AI3 && this.AI3 > this.AI4))
				{
					this.pos_y1 = 89;
					this.pos_y3 = 131;
					this.pos_y4 = 172;
					this.pos_y5 = 48;
				}
				else
				{
					if ((this.AI4 > this.user_progress && this.user_progress > this.AI1 && this.AI1 > this.AI3))
					{
						this.pos_y1 = 131;
						this.pos_y3 = 172;
						this.pos_y4 = 48;
						this.pos_y5 = 89;
					}
					else
					{
						if ((this.AI3 > this.AI4 && this.AI4 > this.user_progress && this.user_progress > this.AI1))
						{
							this.pos_y1 = 172;
							this.pos_y3 = 48;
							this.pos_y4 = 89;
							this.pos_y5 = 131;
						}
					}
				}
			}
		}
		/* Condition to show the car in first position */
		if (this.en_cond_3)
		{
			// Rotations of AI1, AI2, AI4, user.
			if ((this.AI1 > this.AI2 && this.AI2 > this.AI4 && this.AI4 > this.user_progress))
			{
				this.pos_y1 = 48;
				this.pos_y2 = 89;
				this.pos_y4 = 131;
				this.pos_y5 = 172;
			}
			else
			{
				if ((this.user_progress > this.AI1 && this.AI1 > this.AI2 && this.AI2 > this.AI4))
				{
					this.pos_y1 = 89;
					this.pos_y2 = 131;
					this.pos_y4 = 172;
					this.pos_y5 = 48;
				}
				else
				{
					if ((this.AI4 > this.user_progress && this.user_progress > this.AI1 && this.AI1 > this.AI2))
					{
						this.pos_y1 = 131;
						this.pos_y2 = 172;
						this.pos_y4 = 48;
						this.pos_y5 = 89;
					}
					else
					{
						if ((this.AI2 > this.AI4 && this.AI4 > this.user_progress && this.user_progress > this.AI1))
						{
							this.pos_y1 = 172;
							this.pos_y2 = 48;
							this.pos_y4 = 89;
							this.pos_y5 = 131;
						}
					}
				}
			}
		}
		/* Condition to show the car in first position */
		if (this.en_cond_4)
		{
			// Rotations of AI1, AI2, AI3, user.
			if ((this.AI1 > this.AI2 && this.AI2 > this.AI3 && this.AI3 > this.user_progress))
			{
				this.pos_y1 = 48;
				this.pos_y2 = 89;
				this.pos_y3 = 131;
				this.pos_y5 = 172;
			}
			else
			{
				if ((this.user_progress > this.AI1 && this.AI1 > this.AI2 && this.AI2 > this.AI3))
				{
					this.pos_y1 = 89;
					this.pos_y2 = 131;
					this.pos_y3 = 172;
					this.pos_y5 = 48;
				}
				else
				{
					if ((this.AI3 > this.user_progress && this.user_progress > this.AI1 && this.AI1 > this.AI2))
					{
						this.pos_y1 = 131;
						this.pos_y2 = 172;
						this.pos_y3 = 48;
						this.pos_y5 = 89;
					}
					else
					{
						if ((this.AI2 > this.AI3 && this.AI3 > this.user_progress && this.user_progress > this.AI1))
						{
							this.pos_y1 = 172;
							this.pos_y2 = 48;
							this.pos_y3 = 89;
							this.pos_y5 = 131;
						}
					}
				}
			}
		}
		/* Condition to try when you have finished the game in any condition */
		if (this.i1 == 3)
		{
			// A third lap by any AI car sends Is_Lose, and resetting the counter stops the message
			// from repeating every frame.
			this.finalTouchDown.SendMessage("Is_Lose");
			this.i1 = 0;
		}
		if (this.i2 == 3)
		{
			this.finalTouchDown.SendMessage("Is_Lose");
			this.i2 = 0;
		}
		if (this.i3 == 3)
		{
			this.finalTouchDown.SendMessage("Is_Lose");
			this.i3 = 0;
		}
		if (this.i4 == 3)
		{
			this.finalTouchDown.SendMessage("Is_Lose");
			this.i4 = 0;
		}
		if (this.i5 == 3)
		{
			// Only the user's third lap sends Is_Win.
			this.finalTouchDown.SendMessage("Is_Win");
			this.i5 = 0;
		}
	}

	/// <summary>
	/// Draws four 172 by 46 badges at the left edge, each on its row; the mode flag decides which
	/// three AI textures appear with the user's.
	/// </summary>
	public virtual void OnGUI ()
	{
		/* Condition to show the length when you need it */
		if (this.en_cond_1)
		{
			GUI.DrawTexture(new Rect (0f, this.pos_y2, 172f, 46f), this.AI2_Texture);
			GUI.DrawTexture(new Rect (0f, this.pos_y3, 172f, 46f), this.AI3_Texture);
			GUI.DrawTexture(new Rect (0f, this.pos_y4, 172f, 46f), this.AI4_Texture);
			GUI.DrawTexture(new Rect (0f, this.pos_y5, 172f, 46f), this.User_Texture);
		}
		/* Condition to show the length when you need it */
		if (this.en_cond_2)
		{
			GUI.DrawTexture(new Rect (0f, this.pos_y1, 172f, 46f), this.AI1_Texture);
			GUI.DrawTexture(new Rect (0f, this.pos_y3, 172f, 46f), this.AI3_Texture);
			GUI.DrawTexture(new Rect (0f, this.pos_y4, 172f, 46f), this.AI4_Texture);
			GUI.DrawTexture(new Rect (0f, this.pos_y5, 172f, 46f), this.User_Texture);
		}
		/* Condition to show the length when you need it */
		if (this.en_cond_3)
		{
			GUI.DrawTexture(new Rect (0f, this.pos_y1, 172f, 46f), this.AI1_Texture);
			GUI.DrawTexture(new Rect (0f, this.pos_y2, 172f, 46f), this.AI2_Texture);
			GUI.DrawTexture(new Rect (0f, this.pos_y4, 172f, 46f), this.AI4_Texture);
			GUI.DrawTexture(new Rect (0f, this.pos_y5, 172f, 46f), this.User_Texture);
		}
		/* Condition to show the length when you need it */
		if (this.en_cond_4)
		{
			GUI.DrawTexture(new Rect (0f, this.pos_y1, 172f, 46f), this.AI1_Texture);
			GUI.DrawTexture(new Rect (0f, this.pos_y2, 172f, 46f), this.AI2_Texture);
			GUI.DrawTexture(new Rect (0f, this.pos_y3, 172f, 46f), this.AI3_Texture);
			GUI.DrawTexture(new Rect (0f, this.pos_y5, 172f, 46f), this.User_Texture);
		}
	}

	public virtual void Lap_AI1 ()
	{
		// Adds 180 per lap, so while path indices stay below 180 a car one lap ahead always scores
		// higher: a + 180 beats any b under 180.
		this.lapAI1 = this.lapAI1 + 180;
		this.i1 = this.i1+1;
	}

	public virtual void Lap_AI2 ()
	{
		this.lapAI2 = this.lapAI2 + 180;
		this.i2 = this.i2+1;
	}

	public virtual void Lap_AI3 ()
	{
		this.lapAI3 = this.lapAI3 + 180;
		this.i3 = this.i3+1;
	}

	public virtual void Lap_AI4 ()
	{
		this.lapAI4 = this.lapAI4 + 180;
		this.i4 = this.i4+1;
	}

	public virtual void Lap_User ()
	{
		this.lapUser = this.lapUser + 180;
		this.i5 = this.i5+1;
	}
}
