/*
 * Builds each scene's objects when the engine loads it. Register adds MainMenu as index 0,
 * MainSelectionScene as 1 and the nine races as 2 to 10, each with a builder. Builders create
 * objects through Obj and add scripts through Add, which fills null art and sound fields with
 * named placeholders before the builder writes its own values. All nine races share one layout
 * from Race: an eight-waypoint circular path, four hidden car groups and a chase camera. The scene
 * name then picks the time-attack, sprint or circuit pieces. newGame makes only the first MainMenu
 * build after Register add PlayerPrefSet.
 */
using System;
using System.Linq;
using UnityEngine;

// The scene list, in build order: a builder for each scene name that src/ loads. Inspector values are
// the scene's part; every Texture, GUIStyle, Material and AudioClip left empty is a blank placeholder
// named after its field.
public static class Scenes
{
	/// <summary>
	/// The order fixes the build indices: these races are scenes 2 to 10 in this order. The names
	/// that contain a space are kept as they stand.
	/// </summary>
	public static readonly string[] Races = {
		"WinterLandTimeAttack", "DesertTrackTimeAttack", "GreenLand TimeAttack",
		"WinterLandSprint", "DesertTrackSprint", "GreenLand Sprint",
		"WinterLandCircuit", "DesertTrackCircuit", "GreenLand Circuit" };
	/// <summary>
	/// Register sets this to true and MainMenu clears it, so returning to the menu later in the
	/// same run does not add PlayerPrefSet again.
	/// </summary>
	static bool newGame;

	public static void Register()
	{
		newGame = true;
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("MainSelectionScene", MainSelectionScene);
		// A foreach variable is fresh on each pass, so each lambda keeps its own race name instead
		// of all sharing the last one.
		foreach (var name in Races) Engine.AddScene(name, () => Race(name));
	}

	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y, z);
		if (parent != null) o.transform.parent = parent.transform;
		return o;
	}

	static GameObject Off(GameObject o) { o.SetActive(false); return o; }

	static T Add<T>(GameObject o) where T : Component, new()
	{
		var c = o.AddComponent<T>();
		// Only public fields still null after AddComponent are filled, so field initializers and
		// earlier values are kept. Each placeholder is named after its field, and textures are
		// made 128 by 128.
		foreach (var f in typeof(T).GetFields().Where(f => f.GetValue(c) == null))
		{
			if (typeof(Texture).IsAssignableFrom(f.FieldType)) f.SetValue(c, new Texture2D { name = f.Name, width = 128, height = 128 });
			else if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle { name = f.Name });
			else if (f.FieldType == typeof(Material)) f.SetValue(c, new Material { name = f.Name });
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
		}
		return c;
	}

	static void MainMenu()
	{
		if (newGame) Add<PlayerPrefSet>(Obj("PlayerPrefSet"));
		newGame = false;
		var cam = Obj("Main Camera", 0, 5, -10);
		Add<Camera>(cam);
		cam.transform.eulerAngles = new Vector3(0, 50, 0);
		Add<CamMovement>(cam).speedCam = 20;
		Add<Cylinder_Movement>(Obj("Cylinder")).speed = 30;
		var sound = Obj("Sound");
		Add<SoundNF>(sound);
		var ui = Add<mainUI>(Obj("mainUI"));
		ui.soundNF = sound;
		// main1 is the placeholder texture that Add created, so its size can be set here.
		ui.main1.width = 1280; ui.main1.height = 800;
		ui.en_xExtreme = true;
		ui.xExtreme = -403; ui.xExtremeAdd = 1000;
		ui.xRacing = -909; ui.xRacingAdd = 1500;
		ui.yPlay = 804; ui.yPlayAdd = 600;
		ui.yMore = 907; ui.yMoreAdd = 600;
		ui.ySound = ui.yRate = ui.yHelp = 905;
		ui.ySoundAdd = ui.yRateAdd = ui.yHelpAdd = 400;
	}

	static void MainSelectionScene()
	{
		var cam1 = Obj("Cam1", 0, 2, -8);
		Add<Camera>(cam1);
		var buttons = Obj("Buttons");
		var choice = Add<Buttons_GUI>(buttons);
		choice.carObjects = new[] { "RazorOrange", "HawkYellow", "KnightWhite", "DragonRed" }
			.Select((name, i) => Obj(name, 0, 0.5f, 0, null, "Car" + (i + 1))).ToArray();
		foreach (var car in choice.carObjects) Add<Collider>(car).size = new Vector3(2, 1, 4);
		// Only the first car starts active.
		foreach (var car in choice.carObjects.Skip(1)) Off(car);
		var cam2 = Off(Obj("Cam2", 0, 2, -8));
		Add<Camera>(cam2);
		var bg = Off(Obj("BG"));
		var modes = Add<Mode_Selection>(bg);
		// The chained assignments give both scripts the same four objects.
		choice.Cam1 = modes.Cam1 = cam1;
		choice.Buttons = modes.Buttons = buttons;
		choice.Cam2 = modes.Cam2 = cam2;
		choice.BG = modes.BG = bg;
		// Background: two rivals chase targets that ride turntables round the stage.
		for (int n = 1; n <= 2; n++)
		{
			// Spinner 1 sits at z 30 and turns at speed 40; spinner 2 sits at z 60 and turns at
			// speed 80. Each target is a child 15 units to its side, so it circles with the
			// spinner.
			var spinner = Obj("Spinner" + n, 0, 0, 30 * n);
			Add<Cylinder_Movement>(spinner).speed = 40 * n;
			var target = Obj("Target" + n, 15, 0, 30 * n, spinner);
			var rival = Obj("RivalCar" + n, -15, 0.5f, 30 * n);
			Add<Collider>(rival).size = new Vector3(2, 1, 4);
			Add<NavMeshAgent>(rival);
			var ai = Add<CarAI>(rival);
			ai.en = true;
			ai.target = target.transform;
		}
		var disableCars = Obj("DisableCars", 0, 0.5f, 10);
		Add<Collider>(disableCars).size = new Vector3(6, 2, 2);
		Add<DisableCars>(disableCars);
		var bgCam1 = Obj("BGCam1", 0, 3, -20);
		Add<Camera>(bgCam1);
		var bgCam2 = Off(Obj("BGCam2", 0, 3, 5));
		Add<Camera>(bgCam2);
		var camSwitch = Add<CamDistance>(Obj("CamSwitch", 0, 3, 0));
		camSwitch.cam = bgCam1.transform;
		camSwitch.camObj1 = bgCam1;
		camSwitch.camObj2 = bgCam2;
	}

	// A closed path of eight waypoints on a circle of radius 60; the start line is the last one, at the origin.
	static Vector3 Waypoint(int k)
	{
		// The angle is (k+1)·45°, on a circle centred at (60,0,0). k=1 gives (60,0,60), k=3 gives
		// (120,0,0), and k=7 gives 2π, which is (0,0,0), the start line.
		double a = (k + 1) * Math.PI / 4;
		return new Vector3((float)(60 - 60 * Math.Cos(a)), 0, (float)(60 * Math.Sin(a)));
	}

	static GameObject At(string name, int waypoint, Vector3 size)
	{
		var p = Waypoint(waypoint);
		var o = Obj(name, p.x, 1, p.z);
		Add<Collider>(o).size = size;
		return o;
	}

	static T Car<T>(string name, string tag, float x, GameObject group, Transform path, CircularProgress_js progress) where T : CarControlScript, new()
	{
		// Cars start at z -5, just behind the start line at the origin.
		var car = Obj(name, x, 0.5f, -5, group, tag);
		Add<Rigidbody>(car);
		Add<Collider>(car).size = new Vector3(2, 1, 4);
		Add<AudioSource>(car);
		var wheels = new WheelCollider[4];
		var meshes = new Transform[4];
		string[] names = { "FL", "FR", "RL", "RR" };
		for (int i = 0; i < 4; i++)
		{
			// Even indices sit 1 left of the car and odd ones 1 right; the front pair sits at z
			// -3.5 and the rear pair at -6.5. Index order is FL, FR, RL, RR, which the assignments
			// below rely on.
			float wx = x + (i % 2 == 0 ? -1 : 1), wz = -5 + (i < 2 ? 1.5f : -1.5f);
			wheels[i] = Add<WheelCollider>(Obj("Wheel" + names[i], wx, 0.5f, wz, car));
			wheels[i].radius = 0.4f;
			wheels[i].suspensionDistance = 0.2f;
			wheels[i].forwardFriction = wheels[i].sidewaysFriction = new WheelFrictionCurve { extremumValue = 20000, asymptoteValue = 10000, stiffness = 1 };
			meshes[i] = Obj("Mesh" + names[i], wx, 0.5f, wz, car).transform;
		}
		var light = Obj("BackLight", x, 0.5f, -7, car);
		Add<Renderer>(light);
		var c = Add<T>(car);
		c.pathGroup = path;
		c.wheelFL = wheels[0]; c.wheelFR = wheels[1]; c.wheelRL = wheels[2]; c.wheelRR = wheels[3];
		c.wheelFLTrans = meshes[0]; c.wheelFRTrans = meshes[1]; c.wheelRLTrans = meshes[2]; c.wheelRRTrans = meshes[3];
		c.backLightObject = light;
		c.progress = progress;
		c.boostFlame1 = Off(Obj("Flame1", x - 0.5f, 0.5f, -7, car));
		c.boostFlame2 = Off(Obj("Flame2", x + 0.5f, 0.5f, -7, car));
		c.spark = Engine.Prefab("Spark");
		c.collisionSound = Engine.Prefab("CollisionSound");
		c.gearRatio = new[] { 40, 80, 120, 150 };
		c.maxSteer = 20;
		c.distFromPath = 5;
		return c;
	}

	static void Race(string scene)
	{
		// Any name without the WinterLand or DesertTrack prefix counts as GreenLand.
		string track = scene.StartsWith("WinterLand") ? "WinterLand" : scene.StartsWith("DesertTrack") ? "DesertTrack" : "GreenLand";
		Add<Collider>(Obj("Terrain", 0, -0.5f, 0, null, "Terrain")).size = new Vector3(1000, 1, 1000);
		var path = Obj("Path");
		for (int k = 0; k < 8; k++)
		{
			var p = Waypoint(k);
			Obj("WP" + k, p.x, p.y, p.z, path);
		}
		var bar = Obj("ProgressBar");
		Add<Renderer>(bar);
		var progress = Add<CircularProgress_js>(bar);
		string[] tags = { "AI", "AI2", "AI3", "AI4" };
		var groups = new GameObject[4];
		var users = new GameObject[4];
		// Group n holds the player car UserGn at x 0 and the three rivals whose number m differs
		// from n. For n=2 these are GL1 at x -8 with tag AI, GL3 at 8 with AI3, and GL4 at -16
		// with AI4; lane only advances for an m that is used.
		for (int n = 1; n <= 4; n++)
		{
			groups[n - 1] = Obj("Group" + n);
			users[n - 1] = Car<CarControlScript>("UserG" + n, "Player", 0, groups[n - 1], path.transform, progress).gameObject;
			float[] lanes = { -8, 8, -16 };
			for (int m = 1, lane = 0; m <= 4; m++)
			{
				if (m == n) continue;
				string rival = "Cond" + n + "RivalCarGL" + m;
				float x = lanes[lane++];
				// The cast lets the conditional branches share one type, CarControlScript.
				var ai = m == 1 ? Car<AICarScriptRivalGL1>(rival, tags[m - 1], x, groups[n - 1], path.transform, progress)
					: m == 2 ? Car<AICarScriptRivalGL2>(rival, tags[m - 1], x, groups[n - 1], path.transform, progress)
					: m == 3 ? Car<AICarScriptRivalGL3>(rival, tags[m - 1], x, groups[n - 1], path.transform, progress)
					: (CarControlScript)Car<AICarScriptRivalGL4>(rival, tags[m - 1], x, groups[n - 1], path.transform, progress);
				ai.maxTorque = 50;
			}
		}
		// All four groups start inactive.
		foreach (var g in groups) Off(g);
		var select = Add<AI_CarSelections>(Obj("AI_CarSelections"));
		select.condition_Orange = groups[0]; select.condition_Yellow = groups[1];
		select.condition_White = groups[2]; select.condition_Red = groups[3];
		var cam = Obj("CarCamera", 0, 2, -12);
		Add<Camera>(cam);
		var chase = Add<CarCameraScript>(cam);
		chase.user1 = users[0].transform; chase.user2 = users[1].transform;
		chase.user3 = users[2].transform; chase.user4 = users[3].transform;
		// The chase camera starts on group 1's player car.
		chase.car = chase.user1;
		var pause = Obj("Pause");
		Add<Pause>(pause);
		var awien = Obj("Awien");
		// Each race name contains exactly one of the three mode words, so exactly one of these
		// builders runs.
		if (scene.Contains("TimeAttack")) TimeAttack(users[0], pause, bar);
		if (scene.Contains("Sprint")) Sprint(track, users[0], awien);
		if (scene.Contains("Circuit")) Circuit(track, users[0], awien);
	}

	static void TimeAttack(GameObject user, GameObject pause, GameObject bar)
	{
		var ad = Obj("uad");
		Add<AdService>(ad);
		var timer = Add<tango>(Obj("Timer"));
		timer.tame = 40;
		timer.en_tame_gui = true;
		timer.user = user;
		timer.pause = pause;
		timer.progress_bar = bar;
		timer.uad = ad;
		// Checkpoints sit at waypoints 1, 3 and 5 (2n-1), each a 20 by 4 by 2 box.
		for (int n = 1; n <= 3; n++)
			Add<trig_Tame_Attack>(At("CheckPoint" + n, 2 * n - 1, new Vector3(20, 4, 2))).taming = timer.gameObject;
	}

	static void Sprint(string track, GameObject user, GameObject awien)
	{
		var board = Obj("SprintBoard");
		// WinterLand uses SprintLaw, given only the user; the other tracks use SprintLaw1_1, which
		// also gets awien.
		if (track == "WinterLand") Add<SprintLaw>(board).user = user;
		else
		{
			var law = Add<SprintLaw1_1>(board);
			law.user = user;
			law.awien = awien;
		}
		Add<WinWinSituation1>(At("WinWin", 3, new Vector3(20, 4, 2)));
		// The sprint finish is at waypoint 6, near (17.57,1,-42.43), before the start line, which
		// is waypoint 7.
		var line = At("FinishLine", 6, new Vector3(20, 4, 2));
		Add<SprintEnd>(line);
		Add<Ending>(line).finishing = Off(Obj("Finishing"));
		Add<En_Finishing>(line).finishing_1 = Off(Obj("Finishing1"));
		// Five hidden objects, Win1 to Win5.
		Add<Enable_WinWin>(line).Win = Enumerable.Range(1, 5).Select(i => Off(Obj("Win" + i))).ToArray();
	}

	static void Circuit(string track, GameObject user, GameObject awien)
	{
		var final = Obj("FinalTouchDown");
		Add<FinalTouchDown>(final);
		var board = Obj("CircuitBoard");
		// Each track gets its own circuit law class, wired the same way.
		if (track == "WinterLand") { var law = Add<CircuitLaw1_1>(board); law.user = user; law.awien = awien; law.finalTouchDown = final; }
		else if (track == "DesertTrack") { var law = Add<CircuitLaw1_2>(board); law.user = user; law.awien = awien; law.finalTouchDown = final; }
		else { var law = Add<CircuitLaw>(board); law.user = user; law.awien = awien; law.finalTouchDown = final; }
		// The circuit finish line is at waypoint 7, the origin, and it is 30 wide.
		var line = At("FinishLine", 7, new Vector3(30, 4, 2));
		var lap = Add<IncreamentalLap>(line);
		lap.circuitLaw = board;
		lap.Final_game = Off(Obj("FinalLap"));
		lap.Final_text = Off(Obj("FinalText"));
		lap.CheckPoint_game = Obj("CheckPoint");
		Add<Position_Updater>(line);
	}
}
