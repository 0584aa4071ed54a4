/*
 * Acts as the lap line: its trigger forwards each tagged car's crossing to circuitLaw as a lap
 * message. Each car has its own flag that blocks repeat counts for 10 seconds. Player crossings
 * also show a 2-second banner and green material, and the second crossing swaps the checkpoint
 * object for the final ones.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class IncreamentalLap : MonoBehaviour
{
    /// <summary>
    /// Per-car gates: a counted crossing clears one, and Update sets it again after 10 seconds.
    /// This way a car staying in or re-entering the trigger is counted once.
    /// </summary>
    public bool en_Lap1;
    public bool en_Lap2;
    public bool en_Lap3;
    public bool en_Lap4;
    public bool en_user;
    /// <summary>
    /// Banner flag: while set, tame6 counts to 2 seconds, after which the banner hides and the
    /// material turns red again.
    /// </summary>
    public bool en_LapCom;
    public float tame1;
    public float tame2;
    public float tame3;
    public float tame4;
    public float tame5;
    public float tame6;
    public Texture LapComp;
    public Texture red;
    public Texture green;
    public Material mat;
    public GameObject circuitLaw;
    public GameObject Final_game;
    public GameObject Final_text;
    public GameObject CheckPoint_game;
    /// <summary>
    /// Player lap count, starting at 1. It reaches 3 after two player crossings.
    /// </summary>
    public int i;
    public int width;
    public int height;
    public int button_x;
    public int button_y;
    public int button_width;
    public int button_height;
    public IncreamentalLap()
    {
        this.width = 1280;
        this.height = 800;
    }

    public virtual void Start()
    {
        this.mat.mainTexture = this.red;
        this.i = 1;
        this.en_Lap1 = true;
        this.en_Lap2 = true;
        this.en_Lap3 = true;
        this.en_Lap4 = true;
        this.en_user = true;
    }

    public virtual void Update()
    {
        if (!this.en_Lap1)
        {
            this.tame1 += Time.deltaTime;
            if (this.tame1 > 10)
            {
                this.en_Lap1 = true;
                this.tame1 = 0;
            }
        }
        if (!this.en_Lap2)
        {
            this.tame2 += Time.deltaTime;
            if (this.tame2 > 10)
            {
                this.en_Lap2 = true;
                this.tame2 = 0;
            }
        }
        if (!this.en_Lap3)
        {
            this.tame3 += Time.deltaTime;
            if (this.tame3 > 10)
            {
                this.en_Lap3 = true;
                this.tame3 = 0;
            }
        }
        if (!this.en_Lap4)
        {
            this.tame4 += Time.deltaTime;
            if (this.tame4 > 10)
            {
                this.en_Lap4 = true;
                this.tame4 = 0;
            }
        }
        if (!this.en_user)
        {
            this.tame5 += Time.deltaTime;
            if (this.tame5 > 10)
            {
                this.en_user = true;
                this.tame5 = 0;
            }
        }
        if (this.en_LapCom)
        {
            this.tame6 += Time.deltaTime;
            if (this.tame6 > 2)
            {
                this.en_LapCom = false;
                this.mat.mainTexture = this.red;
                this.tame6 = 0;
            }
        }
        // Runs every frame while i is 3, keeping the final objects active and the checkpoint
        // inactive.
        if (this.i == 3)
        {
            this.CheckPoint_game.SetActive(false);
            this.Final_game.SetActive(true);
            this.Final_text.SetActive(true);
        }
    }

    public virtual void OnGUI()
    {
        AutoResize(this.width, this.height);
        if (this.en_LapCom)
        {
            GUI.DrawTexture(new Rect(500, 124, 366, 73), this.LapComp);
        }
    }

    public static void AutoResize(int screenWidth, int screenHeight)
    {
        Vector2 resizeRatio = new Vector2(Screen.width / UnityBuiltins.parseFloat(screenWidth), Screen.height / UnityBuiltins.parseFloat(screenHeight));
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
    }

    /// <summary>
    /// Tags pick the message: AI through AI4 go to Lap_AI1 through Lap_AI4, and Player goes to
    /// Lap_User. A closed gate ignores the crossing.
    /// </summary>
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "AI" && this.en_Lap1)
        {
            this.circuitLaw.SendMessage("Lap_AI1");
            this.en_Lap1 = false;
        }
        if (other.tag == "AI2" && this.en_Lap2)
        {
            this.circuitLaw.SendMessage("Lap_AI2");
            this.en_Lap2 = false;
        }
        if (other.tag == "AI3" && this.en_Lap3)
        {
            this.circuitLaw.SendMessage("Lap_AI3");
            this.en_Lap3 = false;
        }
        if (other.tag == "AI4" && this.en_Lap4)
        {
            this.circuitLaw.SendMessage("Lap_AI4");
            this.en_Lap4 = false;
        }
        if (other.tag == "Player" && this.en_user)
        {
            this.circuitLaw.SendMessage("Lap_User");
            this.i++;
            this.en_user = false;
            // Only the first two player crossings show the banner, since i is 3 after the second
            // and exceeds 3 afterward.
            if (this.i <= 3)
            {
                this.mat.mainTexture = this.green;
                this.en_LapCom = true;
            }
        }
    }

    public virtual void Main()
    {
    }
}
