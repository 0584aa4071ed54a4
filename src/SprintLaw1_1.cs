/*
 * Shows the player's place as an "n/4" label beside the player's car image in a sprint with three
 * rivals. During roughly the first second after Start, Update rereads "CarSelection" each frame to
 * choose the player's texture and user object, fill the rival slots by scene object name, and set
 * one en_cond flag. The slot numbered like the player's own car gets the inspector-set awien
 * object, and its progress is never read. Every frame the player's currentPathObj is compared with
 * the other three rivals' values to set user_pos. OnGUI shows the result only after a 10-second
 * delay and until isTextureFalse is called.
 */
#pragma warning disable 626
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class SprintLaw1_1 : MonoBehaviour
{
    public GameObject rival1;
    public GameObject rival2;
    public GameObject rival3;
    public GameObject rival4;
    public  GameObject user;
    public  GameObject awien;
    /// <summary>
    /// Progress per slot; the slot matching the player's car number is never written and stays at
    /// its default 0.
    /// </summary>
    private  int AI1;
    private  int AI2;
    private  int AI3;
    private  int AI4;
    private  int user_progress;
    public bool en_tame;
    public float tame;
    public bool en_control;
    /// <summary>
    /// Display delay: tame_gui counts while en_tame_gui1 is set, and en_tame_gui2 allows drawing
    /// once the delay has passed.
    /// </summary>
    public bool en_tame_gui1;
    public bool en_tame_gui2;
    public float tame_gui;
    public bool en_cond_1;
    public bool en_cond_2;
    public bool en_cond_3;
    public bool en_cond_4;
    /// <summary>
    /// Show switch for the place display; Start sets it and isTextureFalse clears it.
    /// </summary>
    public bool isTexture;
    public GUIStyle pos_butt1;
    public GUIStyle pos_butt2;
    public GUIStyle pos_butt3;
    public GUIStyle pos_butt4;
    public Texture razorOrange;
    public Texture hawkYellow;
    public Texture knightWhite;
    public Texture dragonRed;
    public Texture User_Texture;
    public int button_x;
    public int button_y;
    /// <summary>
    /// Player's place, 1 for the lead to 4 for last; setup sets it to 4 on each frame of the
    /// window, before the ranking below runs in the same frame.
    /// </summary>
    public int user_pos;
    public GUIStyle Label_String;
    public int width;
    public int height;
    public SprintLaw1_1(): base()
    {
        this.width = 1280;
        this.height = 800;
    }

    public virtual void Start()

    {

        en_tame = true;
        en_tame_gui1 = true;

        // A timeScale of 0 would make Time.deltaTime 0, so neither timer below would advance and
        // nothing would ever be drawn.
        if (Time.timeScale == 0) Time.timeScale = 1;
        isTexture = true;
    }

    public virtual void Update()
    {
        // Runs once per frame until tame_gui exceeds 10 seconds of scaled time, about 601 frames
        // at 60 fps; then it enables drawing, zeroes the timer and stops counting.
        if (en_tame_gui1)
        {
            tame_gui += Time.deltaTime;
            if (tame_gui > 10)
            {
                en_tame_gui2 = true;
                tame_gui = 0;
                en_tame_gui1 = false;
            }
        }


        // Setup window of just over 1 second; the name lookups repeat each frame until it closes.
        if (en_tame)
        {
            tame += Time.deltaTime;
            if (PlayerPrefs.GetInt("CarSelection") == 1)
            {
                this.User_Texture = this.razorOrange;
                // The player drives car 1 here, so slot 1 holds awien and only slots 2 to 4 are
                // ranked; the other cases move awien to the player's slot number in the same way.
                this.rival1 = this.awien;
                this.rival2 = GameObject.Find("Cond1RivalCarGL2");
                this.rival3 = GameObject.Find("Cond1RivalCarGL3");
                this.rival4 = GameObject.Find("Cond1RivalCarGL4");
                this.user = GameObject.Find("UserG1");
                user_pos = 4;
                this.en_cond_1 = true;
            }




            if (PlayerPrefs.GetInt("CarSelection") == 2)
            {

                this.User_Texture = this.hawkYellow;
                this.rival1 = GameObject.Find("Cond2RivalCarGL1");
                this.rival2 = this.awien;
                this.rival3 = GameObject.Find("Cond2RivalCarGL3");
                this.rival4 = GameObject.Find("Cond2RivalCarGL4");
                this.user = GameObject.Find("UserG2");
                user_pos = 4;

                this.en_cond_2 = true;
            }

            if (PlayerPrefs.GetInt("CarSelection") == 3)
            {

                this.User_Texture = this.knightWhite;
                user_pos = 4;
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
                user_pos = 4;
                this.rival1 = GameObject.Find("Cond4RivalCarGL1");
                this.rival2 = GameObject.Find("Cond4RivalCarGL2");
                this.rival3 = GameObject.Find("Cond4RivalCarGL3");
                this.rival4 = this.awien;
                this.user = GameObject.Find("UserG4");

                this.en_cond_4 = true;
            }





            if (tame > 1)
            {
                en_tame = false;
                tame = 0;
            }

        }


        // Each flag reads the three slots other than the player's, each through the AI script type
        // numbered like its slot, RivalGL2 for slot 2 and so on. A missing script makes
        // GetComponent return null, and the field read throws.
        if (en_cond_1)
        {

            AI2 = this.rival2.GetComponent<AICarScriptRivalGL2>().currentPathObj;
            AI3 = this.rival3.GetComponent<AICarScriptRivalGL3>().currentPathObj;
            AI4 = this.rival4.GetComponent<AICarScriptRivalGL4>().currentPathObj;

        }


        if (en_cond_2)
        {
            AI1 = this.rival1.GetComponent<AICarScriptRivalGL1>().currentPathObj;
            AI3 = this.rival3.GetComponent<AICarScriptRivalGL3>().currentPathObj;
            AI4 = this.rival4.GetComponent<AICarScriptRivalGL4>().currentPathObj;

        }


        if (en_cond_3)
        {
            AI1 = this.rival1.GetComponent<AICarScriptRivalGL1>().currentPathObj;
            AI2 = this.rival2.GetComponent<AICarScriptRivalGL2>().currentPathObj;
            AI4 = this.rival4.GetComponent<AICarScriptRivalGL4>().currentPathObj;

        }


        if (en_cond_4)
        {
            AI1 = this.rival1.GetComponent<AICarScriptRivalGL1>().currentPathObj;
            AI2 = this.rival2.GetComponent<AICarScriptRivalGL2>().currentPathObj;
            AI3 = this.rival3.GetComponent<AICarScriptRivalGL3>().currentPathObj;

        }



        // Read every frame regardless of which flag is set.
        user_progress = this.user.GetComponent<CarControlScript>().currentPathObj;

        if (en_cond_1)
        {
            // The place is 1 plus the number of rivals ahead of the player, and the eight branches
            // cover every strict above-or-below pattern against the three rivals. Example: player
            // 7, AI2 9, AI3 5 and AI4 8 leave two rivals ahead, matching the last branch, so
            // user_pos is 3. If the player's index equals any rival's, no branch matches and
            // user_pos keeps its last value.
            if (user_progress > AI2 && user_progress > AI3 && user_progress > AI4)
                user_pos = 1;
            else
            if (user_progress > AI2 && user_progress > AI3 && user_progress < AI4)
                user_pos = 2;
            else
            if (user_progress > AI2 && user_progress < AI3 && user_progress < AI4)
                user_pos = 3;
            else
            if (user_progress < AI2 && user_progress < AI3 && user_progress < AI4)
                user_pos = 4;
            else
            if (user_progress > AI2 && user_progress < AI3 && user_progress > AI4)
                user_pos = 2;
            else
            if (user_progress < AI2 && user_progress > AI3 && user_progress > AI4)
                user_pos = 2;
            else
            if (user_progress < AI2 && user_progress < AI3 && user_progress > AI4)
                user_pos = 3;
            else
            if (user_progress < AI2 && user_progress > AI3 && user_progress < AI4)
                user_pos = 3;
        }



        if (en_cond_2)
        {
            // Same ranking for selection 2, against slots 1, 3 and 4: player 4, AI1 6, AI3 2 and
            // AI4 3 leave one rival ahead, so user_pos is 2.
            if (user_progress > AI1 && user_progress > AI3 && user_progress > AI4)
                user_pos = 1;
            else
            if (user_progress > AI1 && user_progress > AI3 && user_progress < AI4)
                user_pos = 2;
            else
            if (user_progress > AI1 && user_progress < AI3 && user_progress < AI4)
                user_pos = 3;
            else
            if (user_progress < AI1 && user_progress < AI3 && user_progress < AI4)
                user_pos = 4;
            else
            if (user_progress > AI1 && user_progress < AI3 && user_progress > AI4)
                user_pos = 2;
            else
            if (user_progress < AI1 && user_progress > AI3 && user_progress > AI4)
                user_pos = 2;
            else
            if (user_progress < AI1 && user_progress < AI3 && user_progress > AI4)
                user_pos = 3;
            else
            if (user_progress < AI1 && user_progress > AI3 && user_progress < AI4)
                user_pos = 3;
        }

        if (en_cond_3)
        {
            // Selection 3 compares against slots 1, 2 and 4; a player ahead of all three gets 1.
            if (user_progress > AI1 && user_progress > AI2 && user_progress > AI4)
                user_pos = 1;
            else
            if (user_progress > AI1 && user_progress > AI2 && user_progress < AI4)
                user_pos = 2;
            else
            if (user_progress > AI1 && user_progress < AI2 && user_progress < AI4)
                user_pos = 3;
            else
            if (user_progress < AI1 && user_progress < AI2 && user_progress < AI4)
                user_pos = 4;
            else
            if (user_progress > AI1 && user_progress < AI2 && user_progress > AI4)
                user_pos = 2;
            else
            if (user_progress < AI1 && user_progress > AI2 && user_progress > AI4)
                user_pos = 2;
            else
            if (user_progress < AI1 && user_progress < AI2 && user_progress > AI4)
                user_pos = 3;
            else
            if (user_progress < AI1 && user_progress > AI2 && user_progress < AI4)
                user_pos = 3;
        }


        if (en_cond_4)
        {
            // Selection 4 compares against slots 1, 2 and 3; a player behind all three gets 4.
            if (user_progress > AI1 && user_progress > AI2 && user_progress > AI3)
                user_pos = 1;
            else
            if (user_progress > AI1 && user_progress > AI2 && user_progress < AI3)
                user_pos = 2;
            else
            if (user_progress > AI1 && user_progress < AI2 && user_progress < AI3)
                user_pos = 3;
            else
            if (user_progress < AI1 && user_progress < AI2 && user_progress < AI3)
                user_pos = 4;
            else
            if (user_progress > AI1 && user_progress < AI2 && user_progress > AI3)
                user_pos = 2;
            else
            if (user_progress < AI1 && user_progress > AI2 && user_progress > AI3)
                user_pos = 2;
            else
            if (user_progress < AI1 && user_progress < AI2 && user_progress > AI3)
                user_pos = 3;
            else
            if (user_progress < AI1 && user_progress > AI2 && user_progress < AI3)
                user_pos = 3;
        }
    }

    public virtual void OnGUI()
    {
        // Scales the 1280x800 layout to the screen before any drawing.
        AutoResize(this.width, this.height);

        // Draws only after the 10-second delay and while isTexture is set.
        if (this.en_tame_gui2 && this.isTexture)
        {
            // The four flag branches draw the same thing: the player's car image at 265 by 57 at
            // (0, 48), the place number at x 270 and "/4" at x 298, so third place reads "3/4".
            if (en_cond_1)
            {
                GUI.DrawTexture(new Rect(0, 48, 265, 57), this.User_Texture);
                GUI.Label(new Rect(270, 48, 50, 50), user_pos.ToString(), Label_String);
                GUI.Label(new Rect(298, 48, 50, 50), "/4", Label_String);
            }



            if (en_cond_2)
            {
                GUI.DrawTexture(new Rect(0, 48, 265, 57), this.User_Texture);
                GUI.Label(new Rect(270, 48, 50, 50), user_pos.ToString(), Label_String);
                GUI.Label(new Rect(298, 48, 50, 50), "/4", Label_String);



            }


            if (en_cond_3)
            {
                GUI.DrawTexture(new Rect(0, 48, 265, 57), this.User_Texture);
                GUI.Label(new Rect(270, 48, 50, 50), user_pos.ToString(), Label_String);
                GUI.Label(new Rect(298, 48, 50, 50), "/4", Label_String);


            }


            if (en_cond_4)
            {
                GUI.DrawTexture(new Rect(0, 48, 265, 57), this.User_Texture);
                GUI.Label(new Rect(270, 48, 50, 50), user_pos.ToString(), Label_String);
                GUI.Label(new Rect(298, 48, 50, 50), "/4", Label_String);


            }
        }
    }

    // Auto resize
    public static void AutoResize(int screenWidth, int screenHeight)
    {
        // Same per-axis scale as the mode screen: a 1024x640 screen gives 0.8 on both axes, so the
        // label at x 270 lands at 216.
        Vector2 resizeRatio = new Vector2(Screen.width / UnityBuiltins.parseFloat(screenWidth), Screen.height / UnityBuiltins.parseFloat(screenHeight));
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1.0f));
    }

    public virtual void isTextureFalse()
    {
        // Hides the place display until Start runs again, while Update keeps ranking.
        isTexture = false;
    }
}
