/*
 * Draws a four-row standings strip for a sprint between three rival cars and the player. During
 * roughly the first second after Start, Update rereads "CarSelection" (1 to 4) each frame to
 * choose which car texture is the player's, which scene objects are the rivals and the user, and
 * which en_cond flag to set. On every frame it reads each car's currentPathObj, ranks the four
 * values, and writes one of the row heights 48, 89, 131 and 172 into each of pos_y1 to pos_y4.
 * OnGUI then draws the AI1, AI2, AI3 and user textures at those rows.
 */
#pragma warning disable 626
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class SprintLaw : MonoBehaviour
{
    public GameObject rival1;
    public GameObject rival2;
    public GameObject rival3;
    public  GameObject user;
    /// <summary>
    /// Last read path-object indexes; a larger value is treated as further along the track.
    /// </summary>
    private  int AI1;
    private  int AI2;
    private  int AI3;
    private  int user_progress;
    public bool en_tame;
    public float tame;
    public bool en_control;
    public bool en_cond_1;
    public bool en_cond_2;
    public bool en_cond_3;
    public bool en_cond_4;
    private int pos1;
    private int pos2;
    private int pos3;
    private int pos4;
    public GUIStyle pos_butt1;
    public GUIStyle pos_butt2;
    public GUIStyle pos_butt3;
    public GUIStyle pos_butt4;
    public Texture razorOrange;
    public Texture hawkYellow;
    public Texture knightWhite;
    public Texture dragonRed;
    public Texture AI1_Texture;
    public Texture AI2_Texture;
    public Texture AI3_Texture;
    public Texture User_Texture;
    public int button_x;
    public int button_y;
    /// <summary>
    /// Row y values in GUI pixels: 48 is first place, 89 second, 131 third, 172 fourth. pos_y1 to
    /// pos_y3 belong to AI1 to AI3 and pos_y4 to the player, and each ranking branch writes a
    /// permutation of the four heights.
    /// </summary>
    public int pos_y1;
    public int pos_y2;
    public int pos_y3;
    public int pos_y4;
    public SprintLaw(): base()
    {
        // The default layout puts AI1 first and the player last until the first ranking changes
        // it.
        this.pos_y1 = 48;
        this.pos_y2 = 89;
        this.pos_y3 = 131;
        this.pos_y4 = 172;
    }

    public virtual void Start()
    {
        en_tame = true;
        // With timeScale at 0, Time.deltaTime is 0 and tame would never pass 1, so the setup
        // window below would never close.
        if (Time.timeScale == 0) Time.timeScale = 1;

    }

    public virtual void Update()
    {
        // Setup window: the lookups run again each frame until tame exceeds 1 second of scaled
        // time, about 61 frames at 60 fps. Then en_tame and tame are reset and the lookups stop,
        // and the objects found stay assigned for the rest of the scene.
        if (en_tame)
        {
            tame += Time.deltaTime;
            // Each selection gives AI1, AI2 and AI3 the three textures the player did not pick, in
            // the order razorOrange, hawkYellow, knightWhite, dragonRed with the player's removed.
            // It also looks up rivals and the user by names that carry the selection number.
            if (PlayerPrefs.GetInt("CarSelection") == 1)
            {
                this.AI1_Texture = this.hawkYellow;
                this.AI2_Texture = this.knightWhite;
                this.AI3_Texture = this.dragonRed;
                this.User_Texture = this.razorOrange;
                this.rival1 = GameObject.Find("Cond1RivalCarGL2");
                this.rival2 = GameObject.Find("Cond1RivalCarGL3");
                this.rival3 = GameObject.Find("Cond1RivalCarGL4");
                this.user = GameObject.Find("UserG1");
                this.en_cond_1 = true;
            }




            if (PlayerPrefs.GetInt("CarSelection") == 2)
            {
                this.AI1_Texture = this.razorOrange;
                this.AI2_Texture = this.knightWhite;
                this.AI3_Texture = this.dragonRed;
                this.User_Texture = this.hawkYellow;

                this.rival1 = GameObject.Find("Cond2RivalCarGL1");
                this.rival2 = GameObject.Find("Cond2RivalCarGL3");
                this.rival3 = GameObject.Find("Cond2RivalCarGL4");
                this.user = GameObject.Find("UserG2");

                this.en_cond_2 = true;
            }

            if (PlayerPrefs.GetInt("CarSelection") == 3)
            {
                this.AI1_Texture = this.razorOrange;
                this.AI2_Texture = this.hawkYellow;
                this.AI3_Texture = this.dragonRed;
                this.User_Texture = this.knightWhite;

                this.rival1 = GameObject.Find("Cond3RivalCarGL1");
                this.rival2 = GameObject.Find("Cond3RivalCarGL2");
                this.rival3 = GameObject.Find("Cond3RivalCarGL4");
                this.user = GameObject.Find("UserG3");

                this.en_cond_3 = true;
            }



            if (PlayerPrefs.GetInt("CarSelection") == 4)
            {
                this.AI1_Texture = this.razorOrange;
                this.AI2_Texture = this.hawkYellow;
                this.AI3_Texture = this.knightWhite;
                this.User_Texture = this.dragonRed;

                // Only this case changes the starting rows, putting AI1 (razorOrange) second and
                // AI2 (hawkYellow) first.
                this.pos_y1 = 89;
                this.pos_y2 = 48;

                this.rival1 = GameObject.Find("Cond4RivalCarGL1");
                this.rival2 = GameObject.Find("Cond4RivalCarGL2");
                this.rival3 = GameObject.Find("Cond4RivalCarGL3");
                this.user = GameObject.Find("UserG4");

                this.en_cond_4 = true;
            }





            if (tame > 1)
            {
                en_tame = false;
                tame = 0;
            }

        }



        // Each flag reads the rivals through script types numbered to leave out the player's own
        // number: case 1 uses RivalGL2, GL3 and GL4, and case 4 uses GL1, GL2 and GL3. If
        // GetComponent finds no such script it returns null, and the field read throws.
        if (en_cond_1)
        {
            AI1 = this.rival1.GetComponent<AICarScriptRivalGL2>().currentPathObj;
            AI2 = this.rival2.GetComponent<AICarScriptRivalGL3>().currentPathObj;
            AI3 = this.rival3.GetComponent<AICarScriptRivalGL4>().currentPathObj;
        }


        if (en_cond_2)
        {
            AI1 = this.rival1.GetComponent<AICarScriptRivalGL1>().currentPathObj;
            AI2 = this.rival2.GetComponent<AICarScriptRivalGL3>().currentPathObj;
            AI3 = this.rival3.GetComponent<AICarScriptRivalGL4>().currentPathObj;
        }


        if (en_cond_3)
        {
            AI1 = this.rival1.GetComponent<AICarScriptRivalGL1>().currentPathObj;
            AI2 = this.rival2.GetComponent<AICarScriptRivalGL2>().currentPathObj;
            AI3 = this.rival3.GetComponent<AICarScriptRivalGL4>().currentPathObj;
        }


        if (en_cond_4)
        {
            AI1 = this.rival1.GetComponent<AICarScriptRivalGL1>().currentPathObj;
            AI2 = this.rival2.GetComponent<AICarScriptRivalGL2>().currentPathObj;
            AI3 = this.rival3.GetComponent<AICarScriptRivalGL3>().currentPathObj;
        }



        // The player's index comes from CarControlScript on the user object and is read every
        // frame, whichever flag is set.
        user_progress = this.user.GetComponent<CarControlScript>().currentPathObj;


        // All tests use strict comparisons, so any tie between two path indexes matches no branch
        // and the previous frame's layout stays. The four blocks are separate ifs, one for each car
        // in the lead.
        if (AI1 > AI2 && AI1 > AI3)
        {
            // AI1 leads; when AI2 is second, comparing AI3 with the player settles third and
            // fourth. Example: AI1 10, AI2 8, AI3 5 and player 6 give rows 48, 89, 172, 131, so
            // the player's texture draws third.
            if (AI2 > AI3 && AI2 > user_progress)
            {

                if (AI3 > user_progress)
                {
                    pos_y1 = 48;
                    pos_y2 = 89;
                    pos_y3 = 131;
                    pos_y4 = 172;
                }
                else
                {
                    if (AI3 < user_progress)
                    {
                        pos_y1 = 48;
                        pos_y2 = 89;
                        pos_y3 = 172;
                        pos_y4 = 131;
                    }
                }
            }
            else
            {
                // This branch handles only orders where AI2 is behind both AI3 and the player.
                // Example: AI1 10, AI2 3, AI3 5 and player 7 pass here and then the test below,
                // giving AI1 48, player 89, AI3 131 and AI2 172.
                if (AI2 < AI3 && AI2 < user_progress)
                {


                    if (AI3 < user_progress)
                    {
                        pos_y1 = 48;
                        pos_y2 = 172;
                        pos_y3 = 131;
                        pos_y4 = 89;
                    }
                    else
                    {
                        if (AI3 > user_progress)
                        {
                            pos_y1 = 48;
                            pos_y2 = 172;
                            pos_y3 = 89;
                            pos_y4 = 131;
                        }
                    }
                }
            }
        }


        // AI2 leads, with the same structure as the AI1 block and AI1 taking AI2's place. Example:
        // AI2 12, AI1 9, AI3 4 and player 6 give AI2 48, AI1 89, player 131 and AI3 172.
        if (AI2 > AI1 && AI2 > AI3)
        {
            if (AI1 > AI3 && AI1 > user_progress)
            {

                if (AI3 > user_progress)
                {
                    pos_y1 = 89;
                    pos_y2 = 48;
                    pos_y3 = 131;
                    pos_y4 = 172;
                }
                else
                {
                    if (AI3 < user_progress)
                    {
                        pos_y1 = 89;
                        pos_y2 = 48;
                        pos_y3 = 172;
                        pos_y4 = 131;
                    }
                }
            }
            else
            {
                if (AI1 < AI3 && AI1 < user_progress)
                {


                    if (AI3 < user_progress)
                    {
                        pos_y1 = 172;
                        pos_y2 = 48;
                        pos_y3 = 131;
                        pos_y4 = 89;
                    }
                    else
                    {
                        if (AI3 > user_progress)
                        {
                            pos_y1 = 172;
                            pos_y2 = 48;
                            pos_y3 = 89;
                            pos_y4 = 131;
                        }
                    }
                }

            }
        }


        // AI3 leads and AI1 and AI2 swap roles. Example: AI3 15, AI1 4, AI2 11 and player 8 fail
        // the first test; AI1 is below both and AI2 is above the player, so AI2 gets 89, the
        // player 131 and AI1 172.
        if (AI3 > AI1 && AI3 > AI2)
        {
            if (AI1 > AI2 && AI1 > user_progress)
            {

                if (AI2 > user_progress)
                {
                    pos_y1 = 89;
                    pos_y2 = 131;
                    pos_y3 = 48;
                    pos_y4 = 172;
                }
                else
                {
                    if (AI2 < user_progress)
                    {
                        pos_y1 = 89;
                        pos_y2 = 172;
                        pos_y3 = 48;
                        pos_y4 = 131;
                    }
                }
            }
            else
            {
                if (AI1 < AI2 && AI1 < user_progress)
                {


                    if (AI2 < user_progress)
                    {
                        pos_y1 = 172;
                        pos_y2 = 131;
                        pos_y3 = 48;
                        pos_y4 = 89;
                    }
                    else
                    {
                        if (AI2 > user_progress)
                        {
                            pos_y1 = 172;
                            pos_y2 = 89;
                            pos_y3 = 48;
                            pos_y4 = 131;
                        }
                    }
                }
            }
        }


        // The player leads in this block.
        if (user_progress > AI1 && user_progress > AI2 && user_progress > AI3)
        {
            // With the player at 48, the rivals are ranked among themselves. Example: AI1 2, AI2
            // 6, AI3 4 and player 9 leave AI1 lowest with AI2 above AI3, so AI2 gets 89, AI3 131
            // and AI1 172.
            if (AI1 > AI2 && AI1 > AI3)
            {

                if (AI2 > AI3)
                {
                    pos_y1 = 89;
                    pos_y2 = 131;
                    pos_y3 = 172;
                    pos_y4 = 48;
                }
                else
                {
                    if (AI2 < AI3)
                    {
                        pos_y1 = 89;
                        pos_y2 = 172;
                        pos_y3 = 131;
                        pos_y4 = 48;
                    }
                }
            }
            else
            {
                if (AI1 < AI2 && AI1 < AI3)
                {


                    if (AI2 < AI3)
                    {
                        pos_y1 = 172;
                        pos_y2 = 131;
                        pos_y3 = 89;
                        pos_y4 = 48;
                    }
                    else
                    {
                        if (AI2 > AI3)
                        {
                            pos_y1 = 172;
                            pos_y2 = 89;
                            pos_y3 = 131;
                            pos_y4 = 48;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// No GUI.matrix is set here, so the rows are raw screen pixels; each texture is 172 by 46 at x
    /// 0.
    /// </summary>
    public virtual void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, pos_y1, 172, 46), this.AI1_Texture);

        GUI.DrawTexture(new Rect(0, pos_y2, 172, 46), this.AI2_Texture);

        GUI.DrawTexture(new Rect(0, pos_y3, 172, 46), this.AI3_Texture);

        GUI.DrawTexture(new Rect(0, pos_y4, 172, 46), this.User_Texture);


    }
}
