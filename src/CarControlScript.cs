/*
 * Drives one car built on four wheel colliders from either keyboard axes or three on-screen touch
 * zones, and also turns its front wheels toward a looping chain of waypoints. Each frame, Update
 * reads the touch zones into the Fire_Btn flags and casts rays to switch wheel friction. It then
 * runs the boost, releases the car after a countdown, spins and places the wheel meshes, steers
 * toward the current waypoint, may respawn the car and sets the engine pitch. Each physics step,
 * Controller applies motor torque, coasting brake and steering, and HandBrake then overrides the
 * brakes and rear grip. The touched flag picks keyboard or touch input throughout, and the
 * currentSpeed set in Controller feeds the lights, gauge and engine pitch.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]

public class CarControlScript : MonoBehaviour 
{
	/// <summary>
	/// Scales the tilt reading Input.acceleration.x into a steering factor when touched is true.
	/// </summary>
	public float AcceloSpeed = 1f;
	/// <summary>
	/// Length of the two side rays cast in Sensors.
	/// </summary>
	public float sidewaySensorLength = 5f;
	/// <summary>
	/// Degrees by which each front corner ray in Sensors is swung out from straight ahead.
	/// </summary>
	public float frontSensorAngle = 30f;
	/// <summary>
	/// Sideways offset of the left front ray origin; frontSensorSideDist1 below offsets the right
	/// one.
	/// </summary>
	public float frontSensorSideDist = 5f;
	public float frontSensorSideDist1 = 5f;
	public float sensorLength = 5f;
	/// <summary>
	/// Distance ahead of the car's origin where both front ray origins sit.
	/// </summary>
	public float frontSensorStartPoint = 5f;
	/// <summary>
	/// Set in every physics step from the rear-left wheel's rpm and rounded to a whole number; it
	/// is negative while the wheel turns backward.
	/// </summary>
	public float currentSpeed;
	/// <summary>
	/// Controller stops applying motor torque once currentSpeed reaches topSpeed or falls to
	/// -maxReverseSpeed; OnGUI also uses topSpeed as the gauge's full scale.
	/// </summary>
	public float topSpeed= 150f;
	public float maxReverseSpeed = 50f;
	/// <summary>
	/// Multiplies gravity's magnitude into the downward impulse applied by SideWayFrictionEnter;
	/// forceModeIntExit does the same for SideWayFrictionExit.
	/// </summary>
	public int forceModeIntEnter = 20;  
	public int forceModeIntExit=10;

	public GameObject backLightObject;
	public Material idleLightMaterial;
	public Material brakeLightMaterial; 
	public Material reverseLightMaterial; 
	/// <summary>
	/// Boost gauge: Update reads its i value and flips en_pressed1 and en_pressed2 to tell it
	/// whether boost is being drawn down or refilled.
	/// </summary>
	public CircularProgress_js progress;

	/// <summary>
	/// Rewritten in every physics step by HandBrake and read by Controller and BackLight.
	/// </summary>
	public bool braked;
	private float fingerDownTime1 = 0;
	private float fingerDownTime2 = 0;
	private float fingerDownTime3 = 0;
	/// <summary>
	/// For each zone, a new press while its window is above zero adds to the count; otherwise the
	/// count restarts at 1 and the window is set to tapTimeDelta.
	/// </summary>
	public int tapCount1;
	public float tapTimeWindow1;        
	public int tapCount2;
	public float tapTimeWindow2;
	public int tapCount3;
	public float tapTimeWindow3;
	/// <summary>
	/// Rects in GUI coordinates with the origin at top-left, built in Awake. FireButtons hit-tests
	/// them and OnGUI draws them. Zone 1 reverses, zone 2 brakes and zone 3 boosts.
	/// </summary>
	public Rect touchZone1;
	public Rect touchZone2;
	public Rect touchZone3;
	public bool touchPad1;
	public bool touchPad2;
	public bool touchPad3;
	/// <summary>
	/// Finger that currently owns each zone, or -1 when no finger does.
	/// </summary>
	public int lastFingerId1 = -1;
	public int lastFingerId2 = -1;
	public int lastFingerId3 = -1;
	public float tapTimeDelta = 0.3f;
	/// <summary>
	/// Fire_Btn stays true while the owning finger is down; Fire_Btn_down is raised on the frame a
	/// press begins.
	/// </summary>
	public bool Fire_Btn1,Fire_Btn_down1;
	public bool Fire_Btn2,Fire_Btn_down2;
	public bool Fire_Btn3,Fire_Btn_down3;
	/// <summary>
	/// Reference layout size; ratio is the screen size divided by it.
	/// </summary>
	public float Swidth,Sheight;
	public Vector2 ratio;
	public bool isSteer;
	public float steerInput;

	/// <summary>
	/// Boost may fire only while this is true. It drops when the gauge runs out and returns once
	/// the gauge refills to 0.2.
	/// </summary>
	public bool isReady = true;
	public AudioClip activateSound;
	public float waitTime = 3;
	public GameObject boostFlame1;
	public GameObject boostFlame2;
	/// <summary>
	/// Acceleration added along the car's forward axis on each frame the boost is held.
	/// </summary>
	public float boostSpeed = 1000;

	/// <summary>
	/// Waypoint transforms under pathGroup, excluding pathGroup itself, in the order
	/// GetComponentsInChildren returns them.
	/// </summary>
	public Array path;
	public Transform pathGroup;
	/// <summary>
	/// Index of the waypoint currently steered toward; it wraps back to 0 after the last one.
	/// </summary>
	public int currentPathObj = 0;
	/// <summary>
	/// Once the car is closer than this to the current waypoint, GetSteer moves on to the next one.
	/// </summary>
	public float distFromPath;
	/// <summary>
	/// Steer angle applied when the waypoint lies directly to the side.
	/// </summary>
	public float maxSteer;
	/// <summary>
	/// Seconds accumulated toward a respawn; the car is moved once this reaches respawnWait.
	/// </summary>
	public float respawnCounter = 0;
	public float respawnWait = 2;

	public WheelCollider wheelFL;
	public WheelCollider wheelFR;
	public WheelCollider wheelRL;
	public WheelCollider wheelRR;

	public Transform wheelFLTrans;
	public Transform wheelFRTrans;
	public Transform wheelRLTrans;
	public Transform wheelRRTrans;

	/// <summary>
	/// Velocity magnitude at which steering reaches highSpeedSteerAngle; below it the limit is
	/// interpolated. For example, 25 gives a factor of 0.5 and a limit of 5.5 degrees with the
	/// defaults.
	/// </summary>
	public float lowestSteerAtSpeed = 50;
	public float lowSpeedSteerAngle = 10;
	public float highSpeedSteerAngle = 1;

	/// <summary>
	/// Brake torque put on the front wheels while there is no throttle.
	/// </summary>
	public float decellarationSpeed = 30;

	/// <summary>
	/// Front motor torque at full input; Control_Switch sets it to 50 when the countdown ends.
	/// </summary>
	public float maxTorque;
	/// <summary>
	/// Normal rear stiffness values recorded in SetValues and restored whenever the handbrake is
	/// off; the slip values replace them while braking above 1 m/s.
	/// </summary>
	private float mySidewayFriction;
	private float myForwardFriction;
	private float slipSidewayFriction;
	private float slipForwardFriction;
	public float maxBrakeTorque = 100;
	/// <summary>
	/// Raised by GetSteer after more than 5 seconds without reaching a waypoint. It makes Respawn
	/// count even at speed and is cleared after a respawn.
	/// </summary>
	public bool resFollow;
	/// <summary>
	/// Seconds since the last waypoint was reached.
	/// </summary>
	public float timeLap;

	/// <summary>
	/// Ascending speed thresholds that bound the engine pitch bands. EngineSound indexes it, so it
	/// must hold at least one entry.
	/// </summary>
	public int[] gearRatio; 
	public GameObject spark;
	public GameObject collisionSound;

	/// <summary>
	/// When true, keeps Controller from applying the coasting brake.
	/// </summary>
	public bool accel_en;

	/// <summary>
	/// Countdown timer; en_tame stays true from Start until it passes 11 seconds.
	/// </summary>
	public float tame;
	public bool en_tame;
	/// <summary>
	/// Enables the per-frame Respawn check after the countdown.
	/// </summary>
	public bool en_respawn;

	/// <summary>
	/// OnGUI draws the buttons and gauge only while this is true.
	/// </summary>
	public bool isGamePlay;

	public Texture2D speedOMeterDial;
	public Texture2D speedOMeterPointer;

	public GUIStyle accel_gui,revers_gui,handbrake_gui,nos_gui;

	public int width=1280, height=800;
	/// <summary>
	/// Picks touch and tilt input when true, and keyboard axes when false.
	/// </summary>
	public bool touched;

	public int button_position_x,button_position_y;

	/// <summary>
	/// Lays out the touch zones from a 1280x800 design, scaling every size by ratio.x, including
	/// heights. On a 1920x1200 screen ratio.x is 1.5, so zone 1 starts at x 1460, y 893 and is 240
	/// by 195.
	/// </summary>
	public virtual void  Awake (){
		Swidth = 1280;
		Sheight = 800;
		// Swidth is a float, so the division keeps its fraction.
		ratio.x = Screen.width/Swidth;
		ratio.y = Screen.height/Sheight;

		touchZone1 = new Rect(Screen.width - (300 * ratio.x)-10,	Screen.height - (198 * ratio.x)-10,	160*ratio.x , 130*ratio.x);
		touchZone2 = new Rect(Screen.width - (150 * ratio.x)-10,	Screen.height - (300 * ratio.x)-10,	128*ratio.x , 128*ratio.x);
		touchZone3 = new Rect(Screen.width - (1120 * ratio.x)-10,	Screen.height - (198 * ratio.x)-10,	128*ratio.x , 128*ratio.x);
	}

	// Use this for initialization
	public virtual void  Start (){
		// A value of -1 is NeverSleep, so the screen does not dim during play.
		Screen.sleepTimeout = -1;
		isGamePlay = false;

		isReady = true;
		// Holds the car still until the countdown in Update makes it non-kinematic.
		this.rigidbody.isKinematic = true;
		en_tame = true;

		// Lowers the centre of mass to local y -0.1 and moves it forward to z 0.5. Each axis needs
		// a read, change and write back, because the property returns a copy.
		Vector3 centerOfMass = rigidbody.centerOfMass;
		centerOfMass.y = -0.1f;
		rigidbody.centerOfMass = centerOfMass;
		centerOfMass = rigidbody.centerOfMass;
		centerOfMass.z = 0.5f;
		rigidbody.centerOfMass = centerOfMass;

		// GetPath must fill path before Update first calls GetSteer. SetValues must read rear grip
		// before HandBrake first changes it.
		GetPath ();
		SetValues ();
	}

	/// <summary>
	/// Takes the rear-right wheel's stiffness as the normal value that both rear wheels get back
	/// whenever the handbrake is released.
	/// </summary>
	public virtual void  SetValues (){
		myForwardFriction = wheelRR.forwardFriction.stiffness;
		mySidewayFriction = wheelRR.sidewaysFriction.stiffness;

		slipForwardFriction = 0.04f;
		slipSidewayFriction = 0.08f;
	}

	/// <summary>
	/// Runs the same three-step rule once for each zone. First, a touch claims a zone only in its
	/// Began phase inside the rect, and only if that finger does not already own it. Second, any
	/// touch that does not claim the zone clears Fire_Btn_down, so it survives the frame only if no
	/// later touch fails to claim. Third, the owner keeps Fire_Btn true until its touch ends or is
	/// canceled.
	/// </summary>
	public virtual void  FireButtons (){
		Touch projectionTouch;
		Vector2 touchPos;
		for (int i = 0; i < Input.touchCount; i++)
		{
			bool hitProjectionZone = false;
			projectionTouch = Input.GetTouch(i);
			touchPos = projectionTouch.position;
			// Touch positions have their origin at bottom-left, so y is flipped to match the
			// top-left rects used by OnGUI.
			touchPos.y = Screen.height-touchPos.y;
			if (touchZone1.Contains(touchPos) && projectionTouch.phase == TouchPhase.Began)
			{
				hitProjectionZone = true;
			}
			if (hitProjectionZone && (lastFingerId1 == -1 || lastFingerId1 != projectionTouch.fingerId))
			{
				lastFingerId1 = projectionTouch.fingerId;
				if (tapTimeWindow1 > 0)
					tapCount1++;
				else
				{
					tapCount1 = 1;
					tapTimeWindow1 = tapTimeDelta;
				}
				if (projectionTouch.phase == TouchPhase.Began)
					Fire_Btn_down1 = true;
			}
			else
			{
				Fire_Btn_down1 = false;
			}
				
			// Runs for the owning finger in every phase, including the frame it claimed the zone.
			if (lastFingerId1 == projectionTouch.fingerId)
			{
				if (projectionTouch.phase == TouchPhase.Ended || projectionTouch.phase == TouchPhase.Canceled)
				{
					Fire_Btn1 = false;
					Fire_Btn_down1 = false;
					lastFingerId1 = -1;
				}
				else
				{
					Fire_Btn1 = true;
				}
			}
		}

		// Same rule for zone 2, whose Fire_Btn2 engages the handbrake.
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch projectionTouch2;
			projectionTouch2 = Input.GetTouch(i);
			bool hitProjectionZone2 = false;
			Vector2 touchPos2 = projectionTouch2.position;
			touchPos2.y = Screen.height - touchPos2.y;
			if (touchZone2.Contains(touchPos2) && projectionTouch2.phase == TouchPhase.Began)
			{
				hitProjectionZone2 = true;
			}
			if (hitProjectionZone2 && (lastFingerId2 == -1 || lastFingerId2 != projectionTouch2.fingerId))
			{
				lastFingerId2 = projectionTouch2.fingerId;
				if (tapTimeWindow2 > 0)
					tapCount2++;
				else
				{
					tapCount2 = 1;
					tapTimeWindow2 = tapTimeDelta;
				}
				if (projectionTouch2.phase == TouchPhase.Began)
					Fire_Btn_down2 = true;
			}
			else
			{
				Fire_Btn_down2 = false;
			}

			if (lastFingerId2 == projectionTouch2.fingerId)
			{
				if (projectionTouch2.phase == TouchPhase.Ended || projectionTouch2.phase == TouchPhase.Canceled)
				{
					Fire_Btn2 = false;
					Fire_Btn_down2 = false;
					lastFingerId2 = -1;
				}
				else
				{
					Fire_Btn2 = true;
				}
			}
		}

		// Same rule for zone 3, whose Fire_Btn3 fires the boost.
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch projectionTouch3;
			projectionTouch3 = Input.GetTouch(i);
			bool	hitProjectionZone3 = false;
			Vector2 touchPos3 = projectionTouch3.position;
			touchPos3.y = Screen.height - touchPos3.y;
			if (touchZone3.Contains(touchPos3) && projectionTouch3.phase == TouchPhase.Began)
			{
				hitProjectionZone3 = true;
			}
			if (hitProjectionZone3 && (lastFingerId3 == -1 || lastFingerId3 != projectionTouch3.fingerId))
			{
				lastFingerId3 = projectionTouch3.fingerId;
				if (tapTimeWindow3 > 0)
					tapCount3++;
				else
				{
					tapCount3 = 1;
					tapTimeWindow3 = tapTimeDelta;
				}
				if (projectionTouch3.phase == TouchPhase.Began)
					Fire_Btn_down3 = true;
			}
			else
			{
				Fire_Btn_down3 = false;
			}

			if (lastFingerId3 == projectionTouch3.fingerId)
			{
				if (projectionTouch3.phase == TouchPhase.Ended || projectionTouch3.phase == TouchPhase.Canceled)
				{
					Fire_Btn3 = false;
					Fire_Btn_down3 = false;
					lastFingerId3 = -1;
				}
				else
				{
					Fire_Btn3 = true;
				}
			}
		}

	}

	public virtual void  GetPath (){
		// The result includes pathGroup's own transform, which the loop skips.
		Array pathObjs = pathGroup.GetComponentsInChildren<Transform> ();
		
		path = new Array ();
		
		foreach (Transform pathObj in pathObjs) {
			if(pathObj!=pathGroup.transform)
			{
				// Writing at index path.length places each waypoint after the last one added.
				path [path.length] = pathObj;
			}
		}
	}

	/// <summary>
	/// Projects the waypoint to the car's height and converts it to local space, so x divided by
	/// the distance is the sine of the bearing. A waypoint 5 right and 5 ahead with maxSteer 30
	/// gives 30 × 0.707, about 21.2 degrees. path must not be empty. Controller writes steerAngle
	/// again in every physics step.
	/// </summary>
	public virtual void  GetSteer (){
		Transform p = (Transform)path [currentPathObj];
		Vector3 relativeVector = transform.InverseTransformPoint(new Vector3( p.position.x,transform.position.y, p.position.z));
		float newSteer = (maxSteer * (relativeVector.x/relativeVector.magnitude));
		wheelFL.steerAngle = newSteer;
		wheelFR.steerAngle = newSteer;
		// Advances to the next waypoint and restarts the timer.
		if (relativeVector.magnitude < distFromPath) {
			currentPathObj ++;
			if(currentPathObj >= path.length)
				currentPathObj = 0;
			timeLap =0;
		}
		else
		{
			// More than 5 seconds without reaching a waypoint flags the car for respawn.
			timeLap+= Time.deltaTime;
			if(timeLap > 5)
			{
				resFollow = true;
				timeLap=0;
			}
		}
		
	}

	public virtual void  Respawn (){
		// Neighbouring waypoints wrap around: the previous one at index 0 is path[0] itself, and
		// the one after the last is path[0].
		Transform lastPath = (Transform)path [path.length - 1];
		Transform previousPath = null;
		Transform nextPath= null;
		if (currentPathObj != 0) {
				previousPath = (Transform)path [currentPathObj - 1];
			}
		else {
			previousPath = (Transform)path [0];
		}
		
		if (currentPathObj+ 1 >= path.length) {
				nextPath = (Transform)path [0];
			} 
		else {
			nextPath = (Transform)path [currentPathObj + 1];
		}

		// A car moving at 2 m/s or more that has not been flagged clears respawnCounter and
		// leaves, so only one unbroken slow spell counts toward respawnWait.
		if (rigidbody.velocity.magnitude >= 2 && !resFollow) {
			// A fast, unflagged car still keeps counting when its z angle is exactly 179 degrees.
			if(transform.eulerAngles.z != 179)
			{
				respawnCounter = 0;
				return;
			}
		}
				
		respawnCounter += Time.deltaTime;
			if (respawnCounter >= respawnWait) {
				// At waypoint 0 the car goes to the last waypoint, otherwise to the previous one.
				// Its roll is then zeroed and it is turned to face the next waypoint.
				if (currentPathObj == 0)
					transform.position = lastPath.position;
				else
					transform.position = previousPath.position;

				respawnCounter =0;
				resFollow = false;
			Vector3 angles = transform.eulerAngles;
			angles.z = 0;
			transform.eulerAngles = angles;
			transform.LookAt(nextPath);			
		}

	}

	public virtual void  FixedUpdate (){
		Controller ();
		HandBrake (); 
	}

	public virtual void  Update (){

		// FireButtons runs first, so Fire_Btn3 is current when the boost is checked below.
		FireButtons();
		Sensors ();
		if(!touched){
			// While boost is held, forward acceleration and flames apply each frame. The sound
			// plays only when the flames were off, at the start of a burst. When the gauge falls
			// to 0 or below, isReady drops; after release it returns at 0.2.
			if (Input.GetKey ("left shift")  && isReady) {
				if (!boostFlame1.activeSelf)
					audio.PlayOneShot (activateSound, 1);
				boostFlame1.SetActive(true);boostFlame2.SetActive(true);
				gameObject.rigidbody.AddForce (transform.forward * boostSpeed, ForceMode.Acceleration);
				progress.en_pressed1 = true;
				progress.en_pressed2 = false;

				if(progress.i<= 0)
				{
					isReady = false;
				}
			} else {
				boostFlame1.SetActive(false);boostFlame2.SetActive(false);
				progress.en_pressed1 = false;
				progress.en_pressed2 = true;
				if(progress.i >= 0.2f)
				{
				isReady = true;

				}
			}	
		}

			if(touched){
			// Touch version of the boost above, driven by zone 3.
			if (Fire_Btn3  && isReady) {
				if (!boostFlame1.activeSelf)
					audio.PlayOneShot (activateSound, 1);
				boostFlame1.SetActive(true);boostFlame2.SetActive(true);
				gameObject.rigidbody.AddForce (transform.forward * boostSpeed, ForceMode.Acceleration);
				progress.en_pressed1 = true;
				progress.en_pressed2 = false;
				
				if(progress.i<= 0)
				{
					isReady = false;
				}
			} else {
				boostFlame1.SetActive(false);boostFlame2.SetActive(false);
				progress.en_pressed1 = false;
				progress.en_pressed2 = true;
				if(progress.i >= 0.2f)
				{
					isReady = true;
					
				}
			}	
		}

		 

		// During the countdown timeLap is zeroed before GetSteer adds to it, so resFollow cannot
		// be raised. Past 11 seconds the car gets physics, torque, respawn checks and the GUI.
		if (en_tame) {
			timeLap =0;
			tame += Time.deltaTime;
			if(tame > 11)
			{
				timeLap=0;
				this.rigidbody.isKinematic = false;
				Control_Switch();
				en_respawn = true;
				isGamePlay = true;
				tame = 0;
				en_tame=false;
				respawnCounter = 0;
			}
		}

		// rpm / 60 × 360 × dt gives degrees turned this frame; 120 rpm at 0.02 s is 14.4 degrees.
		wheelFLTrans.Rotate (wheelFL.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		wheelFRTrans.Rotate (wheelFR.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		wheelRLTrans.Rotate (wheelRL.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		wheelRRTrans.Rotate (wheelRR.rpm / 60 * 360 * Time.deltaTime, 0, 0);

		Vector3 frAngles = wheelFRTrans.localEulerAngles;
		// The front meshes get their yaw from the collider's steer angle, offset by their current
		// local z angle.
		frAngles.y = wheelFR.steerAngle - wheelFRTrans.localEulerAngles.z;
		wheelFRTrans.localEulerAngles = frAngles;
		Vector3 flAngles = wheelFLTrans.localEulerAngles;
		flAngles.y = wheelFL.steerAngle - wheelFLTrans.localEulerAngles.z;
		wheelFLTrans.localEulerAngles = flAngles;
		BackLight ();
		WheelPosition ();
		GetSteer ();
		if (en_respawn)
			Respawn ();
		EngineSound();
		
	}
       	 
	/// <summary>
	/// Coroutine that makes a single forward force call, then waits waitTime seconds before making
	/// boost ready again and hiding the flames. It must be started with StartCoroutine.
	/// </summary>
	public virtual IEnumerator Nitrous(){
		audio.PlayOneShot (activateSound, 1);
		isReady = false;
		boostFlame1.SetActive(true);boostFlame2.SetActive(true);
		gameObject.rigidbody.AddForce (transform.forward * boostSpeed, ForceMode.Acceleration);
		yield return new WaitForSeconds(waitTime);
		isReady = true;
		boostFlame1.SetActive(false);boostFlame2.SetActive(false);
	}

	public virtual void  Controller (){
		// 6 × radius × rpm gives metres per minute, with 6 as a rounded circumference factor, and
		// × 60 / 1000 turns that into km/h. A radius of 0.4 at 500 rpm gives 72.
		currentSpeed = 6*wheelRL.radius*wheelRL.rpm*60/1000;
		currentSpeed = Mathf.Round(currentSpeed);

		// Only the front wheels are driven. In touch mode they always get full forward torque, or
		// full reverse while zone 1 is held.
		if (currentSpeed < topSpeed && currentSpeed > -maxReverseSpeed &&!braked) {
			if(!touched){
			wheelFR.motorTorque = maxTorque * Input.GetAxis ("Vertical");
			wheelFL.motorTorque = maxTorque * Input.GetAxis ("Vertical");
			}
			if(touched){
				wheelFR.motorTorque = maxTorque ;
				wheelFL.motorTorque = maxTorque ;

				if(Fire_Btn1)
				{
					wheelFR.motorTorque = -maxTorque ;
					wheelFL.motorTorque = -maxTorque ;
				}

			}
			}else {
			wheelFR.motorTorque = 0;
			wheelFL.motorTorque = 0;
		}

			// The coasting brake follows only the keyboard Vertical axis, even in touch mode.
			if (Input.GetAxis("Vertical") == 0 && !accel_en) {
				wheelFR.brakeTorque = decellarationSpeed;
				wheelFL.brakeTorque = decellarationSpeed;
			} else {
				wheelFR.brakeTorque = 0;
				wheelFL.brakeTorque = 0;
			}

			// Mathf.Lerp clamps its factor to 0..1, so above lowestSteerAtSpeed the limit stays at
			// highSpeedSteerAngle.
			float speedFactor = this.rigidbody.velocity.magnitude / lowestSteerAtSpeed;
			float currentSteerAngle = Mathf.Lerp (lowSpeedSteerAngle, highSpeedSteerAngle , speedFactor);
			if(!touched)
		currentSteerAngle *= Input.GetAxis ("Horizontal");
			if (touched)
			currentSteerAngle *= Input.acceleration.x*AcceloSpeed;


		// Steering is zeroed while the front-left sideways extremum value is exactly 1.
		if(wheelFL.sidewaysFriction.extremumValue==1){
				currentSteerAngle=0;
				} 
			wheelFR.steerAngle = currentSteerAngle;
			wheelFL.steerAngle = currentSteerAngle;



	}
 

	/// <summary>
	/// Shows the brake material when input opposes motion, the reverse material when input and
	/// motion are both backward, and idle otherwise. While braked it does nothing, because
	/// HandBrake chooses the material then.
	/// </summary>
	public virtual void  BackLight (){
		if(!touched)
		{
			if (currentSpeed > 0 && Input.GetAxis ("Vertical") < 0 && !braked) {
				backLightObject.renderer.material = brakeLightMaterial;
			}
			else if (currentSpeed < 0 && Input.GetAxis ("Vertical") > 0 && !braked) {
				backLightObject.renderer.material = brakeLightMaterial;
			}
			else if (currentSpeed < 0 && Input.GetAxis ("Vertical") < 0 && !braked) {
				backLightObject.renderer.material = reverseLightMaterial;
			}
			else if (!braked) {
				backLightObject.renderer.material = idleLightMaterial;
			}
		}

		
		// Touch mode compares the front wheel's motor torque instead of the Vertical axis.
		if (touched)
		{
			if (currentSpeed > 0 && wheelFR.motorTorque < 0 && !braked) {
				backLightObject.renderer.material = brakeLightMaterial;
			}
			else if (currentSpeed < 0 && wheelFR.motorTorque > 0 && !braked) {
				backLightObject.renderer.material = brakeLightMaterial;
			}
			else if (currentSpeed < 0 && wheelFR.motorTorque < 0 && !braked) {
				backLightObject.renderer.material = reverseLightMaterial;
			}
			else if (!braked) {
				backLightObject.renderer.material = idleLightMaterial;
			}
		}
	}
	/// <summary>
	/// Casts down from each wheel collider over radius plus suspension travel. On a hit the mesh
	/// centre goes one radius above the hit point; on a miss it hangs at full suspension extension.
	/// </summary>
	public virtual void  WheelPosition (){
		RaycastHit wheelHit = new RaycastHit ();
		Vector3 wheelPosition = new Vector3 ();
		
		if (Physics.Raycast (wheelFR.transform.position, -wheelFR.transform.up, out wheelHit, wheelFR.radius + wheelFR.suspensionDistance)) {
			wheelPosition = wheelHit.point + wheelFR.transform.up * wheelFR.radius;
		} else {
			wheelPosition = wheelFR.transform.position - wheelFR.transform.up * wheelFR.suspensionDistance;
		}
		wheelFRTrans.position = wheelPosition;
		
		if (Physics.Raycast (wheelFL.transform.position, -wheelFL.transform.up, out wheelHit, wheelFL.radius + wheelFL.suspensionDistance)) {
			wheelPosition = wheelHit.point + wheelFL.transform.up * wheelFL.radius;
		} else {
			wheelPosition = wheelFL.transform.position - wheelFL.transform.up * wheelFL.suspensionDistance;
		}
		wheelFLTrans.position = wheelPosition;
		
		if (Physics.Raycast (wheelRR.transform.position, -wheelRR.transform.up, out wheelHit, wheelRR.radius + wheelRR.suspensionDistance)) {
			wheelPosition = wheelHit.point + wheelRR.transform.up * wheelRR.radius;
		} else {
			wheelPosition = wheelRR.transform.position - wheelRR.transform.up * wheelRR.suspensionDistance;
		}
		wheelRRTrans.position = wheelPosition;
		
		if (Physics.Raycast (wheelRL.transform.position, -wheelRL.transform.up, out wheelHit, wheelRL.radius + wheelRL.suspensionDistance)) {
			wheelPosition = wheelHit.point + wheelRL.transform.up * wheelRL.radius;
		} else {
			wheelPosition = wheelRL.transform.position - wheelRL.transform.up * wheelRL.suspensionDistance;
		}
		wheelRLTrans.position = wheelPosition;
	}

	/// <summary>
	/// Runs after Controller in FixedUpdate, so while braked the front brake torque set here
	/// replaces Controller's coasting brake.
	/// </summary>
	public virtual void  HandBrake (){ 
		// The Jump button and touch zone 2 both engage the brake.
		if (Input.GetButton ("Jump") || Fire_Btn2)
			braked = true;
		else
			braked = false;
		
		if (braked) {
			wheelFR.brakeTorque = maxBrakeTorque;
			wheelFL.brakeTorque = maxBrakeTorque;
			// Rear torque is zeroed, while the front wheels get maxBrakeTorque.
			wheelRR.motorTorque = 0;
			wheelRL.motorTorque =0;

			// Above 1 m/s the rear wheels slide on the low slip stiffness; near standstill they
			// get stiffness 1.
			if(this.rigidbody.velocity.magnitude > 1){
				SetSlip (slipForwardFriction, slipSidewayFriction);
			} else {
				SetSlip (1, 1);
			}

			// The brake light stays on only while currentSpeed is at least 1 in either direction.
			if (currentSpeed >= 1 || currentSpeed <= -1) {
				backLightObject.renderer.material = brakeLightMaterial;
			} else
				backLightObject.renderer.material = idleLightMaterial;
		} else {
			SetSlip (myForwardFriction, mySidewayFriction);
		}
	}

	/// <summary>
	/// Changes only the two rear wheels. Each friction curve is a struct, so it is copied, edited
	/// and assigned back.
	/// </summary>
	public virtual void  SetSlip (float currentForwardFriction , float currentSidewayFriction ){
		WheelFrictionCurve curve;
		curve = wheelRR.forwardFriction; curve.stiffness = currentForwardFriction; wheelRR.forwardFriction = curve;
		curve = wheelRL.forwardFriction; curve.stiffness = currentForwardFriction; wheelRL.forwardFriction = curve;
		curve = wheelRR.sidewaysFriction; curve.stiffness = currentSidewayFriction; wheelRR.sidewaysFriction = curve;
		curve = wheelRL.sidewaysFriction; curve.stiffness = currentSidewayFriction; wheelRL.sidewaysFriction = curve;
	}

	/// <summary>
	/// Casts six rays from 0.4 above the car: two to the sides and, from two front points, one
	/// straight ahead and one swung outward each. The first hit ends the check, and hit belongs to
	/// that ray. A hit on a Terrain-tagged object calls neither friction method, so the friction
	/// stays as last set.
	/// </summary>
	public virtual void  Sensors(){
		RaycastHit hit = new RaycastHit ();
		Vector3 sensorStartPos1=new Vector3();	
		Vector3 sensorStartPos2=new Vector3();
		
		// A positive angle about the up axis swings forward toward the right.
		Vector3 rightClamp = Quaternion.AngleAxis (frontSensorAngle, this.transform.up) * this.transform.forward;
		Vector3 leftClamp = Quaternion.AngleAxis (-frontSensorAngle, this.transform.up) * this.transform.forward;
		
		sensorStartPos1.x = this.transform.position.x ;
		sensorStartPos1.y = this.transform.position.y ;
		sensorStartPos1.z = this.transform.position.z ;
		
		sensorStartPos1 += this.transform.forward * frontSensorStartPoint;
		sensorStartPos1 -=this.transform.right * frontSensorSideDist;
		
		sensorStartPos2 = this.transform.position + this.transform.forward * frontSensorStartPoint + this.transform.right * frontSensorSideDist1;
		
		if (Physics.Raycast (new Vector3(this.transform.position.x,this.transform.position.y + 0.4f,this.transform.position.z ) , this.transform.right , out hit, sidewaySensorLength) ||
		    Physics.Raycast (new Vector3(this.transform.position.x,this.transform.position.y + 0.4f,this.transform.position.z), -this.transform.right , out hit, sidewaySensorLength) ||
		    Physics.Raycast (new Vector3( sensorStartPos1.x, sensorStartPos1.y +0.4f,sensorStartPos1.z) , this.transform.forward , out hit, sensorLength) ||
		    Physics.Raycast (new Vector3( sensorStartPos1.x, sensorStartPos1.y +0.4f,sensorStartPos1.z) , leftClamp, out hit, sensorLength) ||
		    Physics.Raycast (new Vector3( sensorStartPos2.x, sensorStartPos2.y +0.4f,sensorStartPos2.z) , this.transform.forward , out hit, sensorLength) ||
		    Physics.Raycast (new Vector3( sensorStartPos2.x, sensorStartPos2.y +0.4f,sensorStartPos2.z) , rightClamp , out hit, sensorLength)) {	
			if(hit.transform.tag!="Terrain")
			{
				SideWayFrictionEnter ();
				Debug.DrawLine (new Vector3(this.transform.position.x,this.transform.position.y + 0.4f,this.transform.position.z), hit.point, Color.black); 
			}
			

		} else {
			SideWayFrictionExit ();
		}
	}
	public virtual void  OnGUI(){
		if (isGamePlay) {


		// The buttons only draw. Presses are read by FireButtons.
		if(GUI.Button(touchZone1,string.Empty,revers_gui))
		     {
	
			     }
				if(GUI.Button(touchZone2,string.Empty,handbrake_gui))
				{
		
				}
			if(GUI.Button(touchZone3,string.Empty,nos_gui))
			{
			
				}

		// Dial drawn 300 by 150 at the bottom centre.
		GUI.DrawTexture (new Rect(Screen.width/2-150,Screen.height-150,300,150),speedOMeterDial);
			

		// The needle turns through 0 to 180 degrees by the size of the speed. 75 out of 150 gives
		// 90 degrees, and Lerp's clamping stops it at 180.
		float v = currentSpeed /topSpeed;
		float needleAngle =0;
		if (currentSpeed>= 0) {
					needleAngle = Mathf.Lerp (0, 180, v);
				} else {
					needleAngle = Mathf.Lerp (0, 180, -v);
				}

				// Rotating about the bottom centre changes the GUI matrix for every later draw in
				// this call, so the pointer is drawn turned.
				GUIUtility.RotateAroundPivot(needleAngle,new Vector2(Screen.width/2,Screen.height));
				GUI.DrawTexture (new Rect(Screen.width/2-150,Screen.height-150,300,300),speedOMeterPointer);
	
		}
	}
		

	/// <summary>
	/// Zeros the extremum and asymptote of both friction curves on all four wheels, then adds a
	/// downward impulse. With gravity 9.81 and the default 20 that is 196.2. Sensors calls this on
	/// every frame a non-terrain object is hit, so the impulse repeats.
	/// </summary>
	public virtual void  SideWayFrictionEnter (){
		WheelFrictionCurve curve;
		curve = wheelFL.sidewaysFriction; curve.extremumValue = 0; wheelFL.sidewaysFriction = curve;
		curve = wheelFR.sidewaysFriction; curve.extremumValue = 0; wheelFR.sidewaysFriction = curve;
		curve = wheelRL.sidewaysFriction; curve.extremumValue = 0; wheelRL.sidewaysFriction = curve;
		curve = wheelRR.sidewaysFriction; curve.extremumValue = 0; wheelRR.sidewaysFriction = curve;
		
		curve = wheelFL.sidewaysFriction; curve.asymptoteValue = 0; wheelFL.sidewaysFriction = curve;
		curve = wheelFR.sidewaysFriction; curve.asymptoteValue = 0; wheelFR.sidewaysFriction = curve;
		curve = wheelRL.sidewaysFriction; curve.asymptoteValue = 0; wheelRL.sidewaysFriction = curve;
		curve = wheelRR.sidewaysFriction; curve.asymptoteValue = 0; wheelRR.sidewaysFriction = curve;
		
		curve = wheelFL.forwardFriction; curve.extremumValue = 0; wheelFL.forwardFriction = curve;
		curve = wheelFR.forwardFriction; curve.extremumValue = 0; wheelFR.forwardFriction = curve;
		curve = wheelRL.forwardFriction; curve.extremumValue = 0; wheelRL.forwardFriction = curve;
		curve = wheelRR.forwardFriction; curve.extremumValue = 0; wheelRR.forwardFriction = curve;
		
		curve = wheelFL.forwardFriction; curve.asymptoteValue = 0; wheelFL.forwardFriction = curve;
		curve = wheelFR.forwardFriction; curve.asymptoteValue = 0; wheelFR.forwardFriction = curve;
		curve = wheelRL.forwardFriction; curve.asymptoteValue = 0; wheelRL.forwardFriction = curve;
		curve = wheelRR.forwardFriction; curve.asymptoteValue = 0; wheelRR.forwardFriction = curve;
		
		this.rigidbody.AddForce (-Vector3.up * Physics.gravity.magnitude* forceModeIntEnter, ForceMode.Impulse);
		
	}
	
	/// <summary>
	/// Restores friction to 20000 extremum and 10000 asymptote on all four wheels. It also adds the
	/// smaller downward impulse on every frame no ray hits.
	/// </summary>
	public virtual void  SideWayFrictionExit (){
		WheelFrictionCurve curve;
		curve = wheelFL.sidewaysFriction; curve.extremumValue = 20000; wheelFL.sidewaysFriction = curve;
		curve = wheelFR.sidewaysFriction; curve.extremumValue = 20000; wheelFR.sidewaysFriction = curve;
		curve = wheelRL.sidewaysFriction; curve.extremumValue = 20000; wheelRL.sidewaysFriction = curve;
		curve = wheelRR.sidewaysFriction; curve.extremumValue = 20000; wheelRR.sidewaysFriction = curve;
		
		curve = wheelFL.sidewaysFriction; curve.asymptoteValue = 10000; wheelFL.sidewaysFriction = curve;
		curve = wheelFR.sidewaysFriction; curve.asymptoteValue = 10000; wheelFR.sidewaysFriction = curve;
		curve = wheelRL.sidewaysFriction; curve.asymptoteValue = 10000; wheelRL.sidewaysFriction = curve;
		curve = wheelRR.sidewaysFriction; curve.asymptoteValue = 10000; wheelRR.sidewaysFriction = curve;
		
		curve = wheelFL.forwardFriction; curve.extremumValue = 20000; wheelFL.forwardFriction = curve;
		curve = wheelFR.forwardFriction; curve.extremumValue = 20000; wheelFR.forwardFriction = curve;
		curve = wheelRL.forwardFriction; curve.extremumValue = 20000; wheelRL.forwardFriction = curve;
		curve = wheelRR.forwardFriction; curve.extremumValue = 20000; wheelRR.forwardFriction = curve;
		
		curve = wheelFL.forwardFriction; curve.asymptoteValue = 10000; wheelFL.forwardFriction = curve;
		curve = wheelFR.forwardFriction; curve.asymptoteValue = 10000; wheelFR.forwardFriction = curve;
		curve = wheelRL.forwardFriction; curve.asymptoteValue = 10000; wheelRL.forwardFriction = curve;
		curve = wheelRR.forwardFriction; curve.asymptoteValue = 10000; wheelRR.forwardFriction = curve;
		
		this.rigidbody.AddForce (-Vector3.up * Physics.gravity.magnitude* forceModeIntExit, ForceMode.Impulse);
		
	}
	
	public virtual void  EngineSound (){
		int i=0; 
		// Stops at the first threshold above currentSpeed, or at the last index if none is above
		// it.
		for (i=0; i<gearRatio.Length; i++) {
			if (gearRatio [i] > currentSpeed) {
				   break;
			}

			if (i == gearRatio.Length - 1) {
				break;
			}
		}

		float bandLow = 0;
		float bandHigh = 0;
				if (i == 0)
						bandLow = 0;
				else {	
						bandLow = gearRatio [i - 1];
				}
				
				bandHigh = gearRatio [i];
		// Pitch is 1 plus the fraction through the band. With thresholds 20, 50, 90, a speed of 35
		// falls in the band 20 to 50 for 1.5. A speed of 100 falls in the band 50 to 90 for 2.25.
		float pitch = (currentSpeed - bandLow)/ (bandHigh - bandLow) + 1;
		audio.pitch = pitch;
	}

	/// <summary>
	/// Spawns a spark and a collision sound at each contact point with anything not tagged Terrain.
	/// Each sound is parented to the car so it follows it.
	/// </summary>
	public virtual void  OnCollisionEnter ( Collision other  ){
		if (other.transform != this.transform){
			if(other.contacts.Length!=0){	
			if(other.transform.tag!="Terrain")
			{
			for (int i = 0; i<other.contacts.Length;i++) 
			{
				Instantiate (spark, other.contacts[i].point, Quaternion.identity);
				GameObject sound=(GameObject)Instantiate (collisionSound, other.contacts[i].point, Quaternion.identity);
				sound.transform.parent =this.transform;
			}
			}
			}
		}
	}

	
	/// <summary>
	/// Called when the countdown ends, giving the car its drive torque.
	/// </summary>
	public virtual void  Control_Switch (){
		maxTorque =50;
	}
	
	public virtual void  isGamePlayFalse (){
		isGamePlay = false;
	}	
	
	public virtual void  isGamePlayTrue (){
		isGamePlay = true;
	}
	public virtual void  Main (){
		
	}
}
