/*
 * Draws a mode picker through the immediate-mode GUI, laid out on a 1280x800 design size and
 * scaled to the screen. Choosing Time Attack, Sprint or Circuit loads a scene picked by the stored
 * "select_location" value and then sets isLoading. From then on, Update hides Cam1, Buttons and
 * Cam2, shows BG, and clears isload1, so OnGUI draws only the loading screen. Escape or the back
 * button reactivates Cam1 and Buttons and hides Cam2 and BG.
 */
#pragma warning disable 626
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Mode_Selection : MonoBehaviour
{
    public GameObject Cam1;
    public GameObject Buttons;
    public GameObject BG;
    public GameObject Cam2;
    public Texture loading_Screen;
    public bool isload1;
    public bool isLoading;
    public Texture main;
    public GUIStyle Time_Attack;
    public GUIStyle Sprint;
    public GUIStyle Circuit;
    public GUIStyle back;
    public GUIStyle loadingGuiStyle;
    public int width;
    public int height;
    public int button_position_x;
    public int button_position_y;
    public Mode_Selection(): base()
    {
        // Design resolution passed to AutoResize; every Rect in OnGUI is in this 1280x800 space.
        this.width = 1280;
        this.height = 800;
    }

    public virtual void Start()
    {
        isload1 = true;
        isLoading = false;
    }

    public virtual void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Cam1.SetActive(true);
            Buttons.SetActive(true);
            Cam2.SetActive(false);
            BG.SetActive(false);


        }
        // Runs every frame while isLoading is set; clearing isload1 stops the picker from drawing
        // on later OnGUI calls.
        if (isLoading)
        {
            Cam1.SetActive(false);
            Buttons.SetActive(false);
            Cam2.SetActive(false);
            BG.SetActive(true);

            isload1 = false;
        }
    }

    public virtual void OnGUI()
    {
        // Sets GUI.matrix first so that every rect drawn below is scaled.
        AutoResize(this.width, this.height);
        if (isLoading)

        {
            GUI.DrawTexture(new Rect(0, 0, 1280, 800), loading_Screen);
            GUI.Label(new Rect(0, 0, 1280, 800), "Loading ...", loadingGuiStyle);

        }
        if (isload1)
        {
            GUI.DrawTexture(new Rect(0, 0, 1280, 800), main);
            if (GUI.Button(new Rect(-7, 730, 200, 63), string.Empty, back))
            {
                Cam1.SetActive(true);
                Buttons.SetActive(true);
                Cam2.SetActive(false);
                BG.SetActive(false);
            }

            // The load call runs before isLoading is set; if select_location is not 1, 2 or 3, no
            // scene loads but the loading screen still shows.
            if (GUI.Button(new Rect(33, 242, 376, 376), string.Empty, Time_Attack))
            {
                Attack_Mode();
                isLoading = true;
            }
            if (GUI.Button(new Rect(440, 242, 376, 376), string.Empty, Sprint))
            {
                SprintMode();
                isLoading = true;
            }
            if (GUI.Button(new Rect(846, 242, 376, 376), string.Empty, Circuit))
            {
                CircuitMode();
                isLoading = true;
            }

        }


    }
    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so an unset location matches no branch. The
    /// three mode methods differ only in scene names.
    /// </summary>
    public virtual void Attack_Mode()
    {
        if (PlayerPrefs.GetInt("select_location") == 1)
            Application.LoadLevel("WinterLandTimeAttack");


        if (PlayerPrefs.GetInt("select_location") == 2)
            Application.LoadLevel("DesertTrackTimeAttack");


        if (PlayerPrefs.GetInt("select_location") == 3)
            Application.LoadLevel("GreenLand TimeAttack");
    }
    public virtual void SprintMode()
    {
        if (PlayerPrefs.GetInt("select_location") == 1)
            Application.LoadLevel("WinterLandSprint");


        if (PlayerPrefs.GetInt("select_location") == 2)
            Application.LoadLevel("DesertTrackSprint");


        if (PlayerPrefs.GetInt("select_location") == 3)
            Application.LoadLevel("GreenLand Sprint");

    }
    public virtual void CircuitMode()
    {
        if (PlayerPrefs.GetInt("select_location") == 1)
            Application.LoadLevel("WinterLandCircuit");


        if (PlayerPrefs.GetInt("select_location") == 2)
            Application.LoadLevel("DesertTrackCircuit");


        if (PlayerPrefs.GetInt("select_location") == 3)
            Application.LoadLevel("GreenLand Circuit");

    }

    // Auto resize
    public static void AutoResize(int screenWidth, int screenHeight)
    {
        // Screen size over design size per axis; for a 1920x1200 screen the scale is (1.5, 1.5),
        // so a rect placed at (440, 242) draws at (660, 363).
        Vector2 resizeRatio = new Vector2(Screen.width / UnityBuiltins.parseFloat(screenWidth), Screen.height / UnityBuiltins.parseFloat(screenHeight));
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1.0f));
    }
}
