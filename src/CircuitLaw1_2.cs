/*
 * Tracks a four-car race for the player: it picks the cars for the chosen car number, ranks the
 * player against three rivals every frame, counts laps and draws a place and lap HUD. Start resets
 * counters and the time scale. During its first second Update resolves the cars from the
 * CarSelection preference, and after that it ranks the player by progress, meaning path index plus
 * lap offset. The lap methods, sent by name from the lap trigger, raise offsets and counters.
 * Update reports a car's third lap call to finalTouchDown as Is_Lose or Is_Win and stores Unlock2
 * on a win. OnGUI shows the place and lap once a 10-second delay has passed.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class CircuitLaw1_2 : MonoBehaviour
{
    /// <summary>
    /// Rival cars compared with the player. Update replaces all four during its first second
    /// whenever CarSelection is 1 to 4, so inspector values do not survive.
    /// </summary>
    public GameObject rival1;
    public GameObject rival2;
    public GameObject rival3;
    public GameObject rival4;
    /// <summary>
    /// Player car providing currentPathObj through CarControlScript. For CarSelection 1 to 4 the
    /// lookup finds it in the same Update pass before the progress line reads it.
    /// </summary>
    public GameObject user;
    /// <summary>
    /// Goes into the rival slot whose number equals the selected car. The ranking for that car
    /// never reads this slot.
    /// </summary>
    public GameObject awien;
    /// <summary>
    /// HUD delay: tame_gui counts while en_tame_gui1 is set. Past 10 seconds, en_tame_gui2 is
    /// switched on for good and OnGUI may draw.
    /// </summary>
    public bool en_tame_gui1;
    public bool en_tame_gui2;
    public float tame_gui;
    /// <summary>
    /// Latest rival progress totals, refreshed every frame. The one whose number matches the
    /// selected car is never assigned and remains 0.
    /// </summary>
    int AI1;
    int AI2;
    int AI3;
    int AI4;
    /// <summary>
    /// Player progress on the rival scale: path index plus lapUser.
    /// </summary>
    int user_progress;
    /// <summary>
    /// Lookup timer: while en_tame holds, tame accumulates scaled seconds and the car lookup
    /// repeats every frame until tame exceeds 1.
    /// </summary>
    public bool en_tame;
    public float tame;
    public bool en_control;
    /// <summary>
    /// Set by the lookup to match CarSelection 1 to 4 and never cleared. It decides which rivals
    /// are read, which ranking table applies and whether the place is drawn.
    /// </summary>
    public bool en_cond_1;
    public bool en_cond_2;
    public bool en_cond_3;
    public bool en_cond_4;
    public GUIStyle pos_butt1;
    public GUIStyle pos_butt2;
    public GUIStyle pos_butt3;
    public GUIStyle pos_butt4;
    public Texture razorOrange;
    public Texture hawkYellow;
    public Texture knightWhite;
    public Texture dragonRed;
    /// <summary>
    /// Badge drawn next to the place, copied from the texture of the selected car.
    /// </summary>
    public Texture User_Texture;
    public int button_x;
    public int button_y;
    public int button_width;
    public int button_height;
    /// <summary>
    /// Place from 1 to 4 shown on the HUD. It is set to 4 on each lookup frame, before ranking
    /// runs.
    /// </summary>
    public int user_pos;
    /// <summary>
    /// Per-car lap offsets, growing by 180 per lap call. For example, path index 20 after two laps
    /// gives 380, which beats any car with one lap whose index is under 200.
    /// </summary>
    public int lapAI1;
    public int lapAI2;
    public int lapAI3;
    public int lapAI4;
    public int lapUser;
    /// <summary>
    /// Displayed lap number, starting at 1. Lap_User increments it only while it is 3 or less, so
    /// its largest value is 4.
    /// </summary>
    public int i;
    /// <summary>
    /// Lap-call counters for rivals one to four and the player, starting at 1. The third call
    /// brings a counter to 4, which Update turns into one message before zeroing it.
    /// </summary>
    public int i1;
    public int i2;
    public int i3;
    public int i4;
    public int i5;
    /// <summary>
    /// Target of Is_Lose and Is_Win. Plain SendMessage requires a receiver and logs an error when
    /// none is found.
    /// </summary>
    public GameObject finalTouchDown;
    public Texture LapCheck;
    public GUIStyle LapCheck_Style;
    public GUIStyle Label_String;
    public GUIStyle Label_String2;
    /// <summary>
    /// Layout resolution for the GUI. The constructor sets 1280 by 800, which serialized inspector
    /// values override.
    /// </summary>
    public int width;
    public int height;
    /// <summary>
    /// OnGUI draws only while this holds. Start sets it, and isTextureFalse clears it with no way
    /// back in this class.
    /// </summary>
    public bool isTexture;
    public CircuitLaw1_2()
    {
        this.width = 1280;
        this.height = 800;
    }

    /// <summary>
    /// Restores timeScale from 0 so Time.deltaTime advances the timers in Update. It also sets
    /// every lap counter to 1 and arms the HUD delay and car lookup.
    /// </summary>
    public virtual void Start()
    {
        this.en_tame_gui1 = true;
        this.en_tame = true;
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        this.i = 1;
        this.i1 = 1;
        this.i2 = 1;
        this.i3 = 1;
        this.i4 = 1;
        this.i5 = 1;
        this.isTexture = true;
    }

    public virtual void Update()
    {
        // After 10 seconds of scaled time the HUD turns on. Dropping en_tame_gui1 keeps this from
        // repeating.
        if (this.en_tame_gui1)
        {
            this.tame_gui += Time.deltaTime;
            if (this.tame_gui > 10)
            {
                this.en_tame_gui2 = true;
                this.tame_gui = 0;
                this.en_tame_gui1 = false;
            }
        }
        // Repeats the car lookup every frame while tame is at most 1. In each branch, awien takes
        // the rival slot numbered like the selected car, the other rivals and the player are found
        // by name, and the badge and flag are set. Values outside 1 to 4 change nothing.
        if (this.en_tame)
        {
            this.tame += Time.deltaTime;
            if (PlayerPrefs.GetInt("CarSelection") == 1)
            {
                this.User_Texture = this.razorOrange;
                this.rival1 = this.awien;
                this.rival2 = GameObject.Find("Cond1RivalCarGL2");
                this.rival3 = GameObject.Find("Cond1RivalCarGL3");
                this.rival4 = GameObject.Find("Cond1RivalCarGL4");
                this.user = GameObject.Find("UserG1");
                this.user_pos = 4;
                this.en_cond_1 = true;
            }
            if (PlayerPrefs.GetInt("CarSelection") == 2)
            {
                this.User_Texture = this.hawkYellow;
                this.user_pos = 4;
                this.rival1 = GameObject.Find("Cond2RivalCarGL1");
                this.rival2 = this.awien;
                this.rival3 = GameObject.Find("Cond2RivalCarGL3");
                this.rival4 = GameObject.Find("Cond2RivalCarGL4");
                this.user = GameObject.Find("UserG2");
                this.en_cond_2 = true;
            }
            if (PlayerPrefs.GetInt("CarSelection") == 3)
            {
                this.User_Texture = this.knightWhite;
                this.user_pos = 4;
                this.rival1 = GameObject.Find("Cond3RivalCarGL1");
                this.rival2 = GameObject.Find("Cond3RivalCarGL2");
                this.rival3 = this.awien;
                this.rival4 = GameObject.Find("Cond3RivalCarGL4");
                this.user = GameObject.Find("UserG3");
                this.en_cond_3 = true;
            }
            if (PlayerPrefs.GetInt("CarSelection") == 4)
            {
                this.User_Texture = this.dragonRed;
                this.user_pos = 4;
                this.rival1 = GameObject.Find("Cond4RivalCarGL1");
                this.rival2 = GameObject.Find("Cond4RivalCarGL2");
                this.rival3 = GameObject.Find("Cond4RivalCarGL3");
                this.rival4 = this.awien;
                this.user = GameObject.Find("UserG4");
                this.en_cond_4 = true;
            }
            // Once tame passes 1 the lookup ends. The chosen cars and flag remain fixed from then
            // on.
            if (this.tame > 1)
            {
                this.en_tame = false;
                this.tame = 0;
            }
        }
        // Collects progress for the three ranked rivals of the selected car. The awien slot is
        // skipped in each branch.
        if (this.en_cond_1)
        {
            AI2 = this.rival2.GetComponent<AICarScriptRivalGL2>().currentPathObj + this.lapAI2;
            AI3 = this.rival3.GetComponent<AICarScriptRivalGL3>().currentPathObj + this.lapAI3;
            AI4 = this.rival4.GetComponent<AICarScriptRivalGL4>().currentPathObj + this.lapAI4;
        }
        if (this.en_cond_2)
        {
            AI1 = this.rival1.GetComponent<AICarScriptRivalGL1>().currentPathObj + this.lapAI1;
            AI3 = this.rival3.GetComponent<AICarScriptRivalGL3>().currentPathObj + this.lapAI3;
            AI4 = this.rival4.GetComponent<AICarScriptRivalGL4>().currentPathObj + this.lapAI4;
        }
        if (this.en_cond_3)
        {
            AI1 = this.rival1.GetComponent<AICarScriptRivalGL1>().currentPathObj + this.lapAI1;
            AI2 = this.rival2.GetComponent<AICarScriptRivalGL2>().currentPathObj + this.lapAI2;
            AI4 = this.rival4.GetComponent<AICarScriptRivalGL4>().currentPathObj + this.lapAI4;
        }
        if (this.en_cond_4)
        {
            AI1 = this.rival1.GetComponent<AICarScriptRivalGL1>().currentPathObj + this.lapAI1;
            AI2 = this.rival2.GetComponent<AICarScriptRivalGL2>().currentPathObj + this.lapAI2;
            AI3 = this.rival3.GetComponent<AICarScriptRivalGL3>().currentPathObj + this.lapAI3;
        }
        // Player progress recomputed every frame, so a lap weighs 180 against path indices.
        user_progress = this.user.GetComponent<CarControlScript>().currentPathObj + this.lapUser;
        // Ranks the player by how many of the three rivals have less progress. A tie matches no
        // branch, and user_pos then keeps its last value.
        if (this.en_cond_1)
        {
            // Place equals 1 plus the count of rivals ahead. For example, with user 300 and AI2
            // 310, AI3 290, AI4 320, two rivals lead; the third test matches and sets place 3.
            if (this.user_progress > this.AI2 && this.user_progress > this.AI3 && this.user_progress > this.AI4)
            {
                this.user_pos = 1;
            }
            else
            {
                if (this.user_progress > this.AI2 && this.user_progress > this.AI3 && this.user_progress < this.AI4)
                {
                    this.user_pos = 2;
                }
                else
                {
                    if (this.user_progress > this.AI2 && this.user_progress < this.AI3 && this.user_progress < this.AI4)
                    {
                        this.user_pos = 3;
                    }
                    else
                    {
                        if (this.user_progress < this.AI2 && this.user_progress < this.AI3 && this.user_progress < this.AI4)
                        {
                            this.user_pos = 4;
                        }
                        else
                        {
                            if (this.user_progress > this.AI2 && this.user_progress < this.AI3 && this.user_progress > this.AI4)
                            {
                                this.user_pos = 2;
                            }
                            else
                            {
                                if (this.user_progress < this.AI2 && this.user_progress > this.AI3 && this.user_progress > this.AI4)
                                {
                                    this.user_pos = 2;
                                }
                                else
                                {
                                    if (this.user_progress < this.AI2 && this.user_progress < this.AI3 && this.user_progress > this.AI4)
                                    {
                                        this.user_pos = 3;
                                    }
                                    else
                                    {
                                        if (this.user_progress < this.AI2 && this.user_progress > this.AI3 && this.user_progress < this.AI4)
                                        {
                                            this.user_pos = 3;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Same ranking for car 2 against AI1, AI3 and AI4.
        if (this.en_cond_2)
        {
            if (this.user_progress > this.AI1 && this.user_progress > this.AI3 && this.user_progress > this.AI4)
            {
                this.user_pos = 1;
            }
            else
            {
                if (this.user_progress > this.AI1 && this.user_progress > this.AI3 && this.user_progress < this.AI4)
                {
                    this.user_pos = 2;
                }
                else
                {
                    if (this.user_progress > this.AI1 && this.user_progress < this.AI3 && this.user_progress < this.AI4)
                    {
                        this.user_pos = 3;
                    }
                    else
                    {
                        if (this.user_progress < this.AI1 && this.user_progress < this.AI3 && this.user_progress < this.AI4)
                        {
                            this.user_pos = 4;
                        }
                        else
                        {
                            if (this.user_progress > this.AI1 && this.user_progress < this.AI3 && this.user_progress > this.AI4)
                            {
                                this.user_pos = 2;
                            }
                            else
                            {
                                if (this.user_progress < this.AI1 && this.user_progress > this.AI3 && this.user_progress > this.AI4)
                                {
                                    this.user_pos = 2;
                                }
                                else
                                {
                                    if (this.user_progress < this.AI1 && this.user_progress < this.AI3 && this.user_progress > this.AI4)
                                    {
                                        this.user_pos = 3;
                                    }
                                    else
                                    {
                                        if (this.user_progress < this.AI1 && this.user_progress > this.AI3 && this.user_progress < this.AI4)
                                        {
                                            this.user_pos = 3;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Same ranking for car 3 against AI1, AI2 and AI4.
        if (this.en_cond_3)
        {
            if (this.user_progress > this.AI1 && this.user_progress > this.AI2 && this.user_progress > this.AI4)
            {
                this.user_pos = 1;
            }
            else
            {
                if (this.user_progress > this.AI1 && this.user_progress > this.AI2 && this.user_progress < this.AI4)
                {
                    this.user_pos = 2;
                }
                else
                {
                    if (this.user_progress > this.AI1 && this.user_progress < this.AI2 && this.user_progress < this.AI4)
                    {
                        this.user_pos = 3;
                    }
                    else
                    {
                        if (this.user_progress < this.AI1 && this.user_progress < this.AI2 && this.user_progress < this.AI4)
                        {
                            this.user_pos = 4;
                        }
                        else
                        {
                            if (this.user_progress > this.AI1 && this.user_progress < this.AI2 && this.user_progress > this.AI4)
                            {
                                this.user_pos = 2;
                            }
                            else
                            {
                                if (this.user_progress < this.AI1 && this.user_progress > this.AI2 && this.user_progress > this.AI4)
                                {
                                    this.user_pos = 2;
                                }
                                else
                                {
                                    if (this.user_progress < this.AI1 && this.user_progress < this.AI2 && this.user_progress > this.AI4)
                                    {
                                        this.user_pos = 3;
                                    }
                                    else
                                    {
                                        if (this.user_progress < this.AI1 && this.user_progress > this.AI2 && this.user_progress < this.AI4)
                                        {
                                            this.user_pos = 3;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Same ranking for car 4 against AI1, AI2 and AI3.
        if (this.en_cond_4)
        {
            if (this.user_progress > this.AI1 && this.user_progress > this.AI2 && this.user_progress > this.AI3)
            {
                this.user_pos = 1;
            }
            else
            {
                if (this.user_progress > this.AI1 && this.user_progress > this.AI2 && this.user_progress < this.AI3)
                {
                    this.user_pos = 2;
                }
                else
                {
                    if (this.user_progress > this.AI1 && this.user_progress < this.AI2 && this.user_progress < this.AI3)
                    {
                        this.user_pos = 3;
                    }
                    else
                    {
                        if (this.user_progress < this.AI1 && this.user_progress < this.AI2 && this.user_progress < this.AI3)
                        {
                            this.user_pos = 4;
                        }
                        else
                        {
                            if (this.user_progress > this.AI1 && this.user_progress < this.AI2 && this.user_progress > this.AI3)
                            {
                                this.user_pos = 2;
                            }
                            else
                            {
                                if (this.user_progress < this.AI1 && this.user_progress > this.AI2 && this.user_progress > this.AI3)
                                {
                                    this.user_pos = 2;
                                }
                                else
                                {
                                    if (this.user_progress < this.AI1 && this.user_progress < this.AI2 && this.user_progress > this.AI3)
                                    {
                                        this.user_pos = 3;
                                    }
                                    else
                                    {
                                        if (this.user_progress < this.AI1 && this.user_progress > this.AI2 && this.user_progress < this.AI3)
                                        {
                                            this.user_pos = 3;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Three lap calls take a rival's counter from 1 to 4, and the loss is reported once.
        // Setting 0 means four further calls would be needed before it fires again. The checks do
        // not exclude each other, so one frame may send more than one message.
        if (this.i1 == 4)
        {
            this.finalTouchDown.SendMessage("Is_Lose");
            this.i1 = 0;
        }
        if (this.i2 == 4)
        {
            this.finalTouchDown.SendMessage("Is_Lose");
            this.i2 = 0;
        }
        if (this.i3 == 4)
        {
            this.finalTouchDown.SendMessage("Is_Lose");
            this.i3 = 0;
        }
        if (this.i4 == 4)
        {
            this.finalTouchDown.SendMessage("Is_Lose");
            this.i4 = 0;
        }
        // The player's third lap call reports a win and records Unlock2 = 1 in PlayerPrefs.
        if (this.i5 == 4)
        {
            this.finalTouchDown.SendMessage("Is_Win");
            PlayerPrefs.SetInt("Unlock2", 1);
            this.i5 = 0;
        }
    }

    /// <summary>
    /// May run several times per frame, once per GUI event. The scaling matrix is applied before
    /// any drawing, so rectangles use the width-by-height layout.
    /// </summary>
    public virtual void OnGUI()
    {
        AutoResize(this.width, this.height);
        // Stays blank until the delay ends and while isTexture is true. The top right shows lap i
        // over a fixed 3.
        if (this.en_tame_gui2 && this.isTexture)
        {
            GUI.DrawTexture(new Rect(990, 43, 296, 80), this.LapCheck);
            GUI.Label(new Rect(1177, 52, 296, 80), this.i.ToString(), this.LapCheck_Style);
            GUI.Label(new Rect(1205, 52, 296, 80), "/3", this.Label_String2);
            // Every branch draws the same badge and "place/4"; the flag only confirms that the
            // lookup chose a car.
            if (this.en_cond_1)
            {
                GUI.DrawTexture(new Rect(0, 48, 265, 57), this.User_Texture);
                GUI.Label(new Rect(270, 48, 50, 50), this.user_pos.ToString(), this.Label_String);
                GUI.Label(new Rect(298, 48, 50, 50), "/4", this.Label_String);
            }
            if (this.en_cond_2)
            {
                GUI.DrawTexture(new Rect(0, 48, 265, 57), this.User_Texture);
                GUI.Label(new Rect(270, 48, 50, 50), this.user_pos.ToString(), this.Label_String);
                GUI.Label(new Rect(298, 48, 50, 50), "/4", this.Label_String);
            }
            if (this.en_cond_3)
            {
                GUI.DrawTexture(new Rect(0, 48, 265, 57), this.User_Texture);
                GUI.Label(new Rect(270, 48, 50, 50), this.user_pos.ToString(), this.Label_String);
                GUI.Label(new Rect(298, 48, 50, 50), "/4", this.Label_String);
            }
            if (this.en_cond_4)
            {
                GUI.DrawTexture(new Rect(0, 48, 265, 57), this.User_Texture);
                GUI.Label(new Rect(270, 48, 50, 50), this.user_pos.ToString(), this.Label_String);
                GUI.Label(new Rect(298, 48, 50, 50), "/4", this.Label_String);
            }
        }
    }

    /// <summary>
    /// Sets the global GUI.matrix so layout coordinates scale to the screen. For example, on a
    /// 2560×1600 screen with 1280×800 layout, both ratios are 2 and a 265-wide badge covers 530
    /// pixels. Different ratios distort proportions.
    /// </summary>
    public static void AutoResize(int screenWidth, int screenHeight)
    {
        Vector2 resizeRatio = new Vector2(Screen.width / UnityBuiltins.parseFloat(screenWidth), Screen.height / UnityBuiltins.parseFloat(screenHeight));
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
    }

    /// <summary>
    /// Target of the lap trigger's message for rival one. It adds 180 to that rival's progress and
    /// advances its counter toward the loss at 4.
    /// </summary>
    public virtual void Lap_AI1()
    {
        this.lapAI1 += 180;
        this.i1++;
    }

    /// <summary>
    /// Lap call for rival two, using lapAI2 and i2.
    /// </summary>
    public virtual void Lap_AI2()
    {
        this.lapAI2 += 180;
        this.i2++;
    }

    /// <summary>
    /// Lap call for rival three, using lapAI3 and i3.
    /// </summary>
    public virtual void Lap_AI3()
    {
        this.lapAI3 += 180;
        this.i3++;
    }

    /// <summary>
    /// Lap call for rival four, using lapAI4 and i4.
    /// </summary>
    public virtual void Lap_AI4()
    {
        this.lapAI4 += 180;
        this.i4++;
    }

    /// <summary>
    /// Advances the player's lap offset and win counter. The shown lap i is raised only while it is
    /// at most 3.
    /// </summary>
    public virtual void Lap_User()
    {
        this.lapUser += 180;
        this.i5++;
        if (this.i <= 3)
        {
            this.i++;
        }
    }

    /// <summary>
    /// Switches off the HUD drawn by OnGUI.
    /// </summary>
    public virtual void isTextureFalse()
    {
        this.isTexture = false;
    }

    public virtual void Main()
    {
    }
}
