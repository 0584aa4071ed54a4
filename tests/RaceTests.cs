/*
 * Race scenes are set up by track name and car number, then driven with command strings for waits,
 * input, touches, messages and property changes. Assertions check the player car, the rivals, the
 * chase camera, the GUI and the audio. Every test starts its own race, so commands run in order
 * and later steps depend on earlier ones, most often on a wait past the start. Started wraps the
 * usual sprint setup, and Car reads UserG1 through S on each access.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : Game
{
	/// <summary>
	/// Expression-bodied, so every use calls S again rather than holding a component. Car number 1
	/// is expected to be named UserG1, just as J12 finds UserG3 for car 3.
	/// </summary>
	CarControlScript Car => S<CarControlScript>("UserG1");

	// WinterLandSprint with the orange car, run past the 11 s start.
	void Started(float seconds = 11.1f)
	{
		// Started(0.1f) keeps the race before the start, where J13 expects a kinematic body; the
		// wheel, sensor and collision tests use this.
		Race("WinterLandSprint", 1);
		Do("wait " + seconds);
	}

	[Fact]
	public void J12_the_chosen_car_gets_its_group_and_the_chase_camera()
	{
		Race("WinterLandCircuit", 3);
		Do("wait 0.1");
		// Only the group that matches the chosen car number should be active, so car 3 gives
		// Group3, which is index 2 of the mask.
		Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(1, 4).Select(n => O("Group" + n).activeSelf));
		// Child order counts here: the chosen car UserG3 comes first, then the three rivals, whose
		// names skip the number 3.
		Assert.Equal(new[] { "UserG3", "Cond3RivalCarGL1", "Cond3RivalCarGL2", "Cond3RivalCarGL4" }, O("Group3").transform.Cast<Transform>().Select(t => t.gameObject.name));
		Assert.Same(O("UserG3").transform, S<CarCameraScript>("CarCamera").car);
	}

	[Fact]
	public void J13_the_car_waits_11_s_then_drives_with_the_vertical_axis()
	{
		Race("WinterLandSprint", 1);
		// The axis is set before the start to show that input is ignored until 11 s: at 10.9 s the
		// body is still kinematic and front torque is 0.
		Do("wait 10.9", "axis Vertical 1");
		Assert.True(Car.rigidbody.isKinematic);
		Assert.Equal(0, Car.wheelFR.motorTorque);
		// The 0.2 s wait crosses 11 s. Rear-left rpm 500 then gives speed 72, and Engine_pitch
		// pairs rpm 416.667 with 60, so both pairs share a ratio of 0.144 per rpm.
		Do("wait 0.2", "set UserG1/WheelRL WheelCollider.rpm 500", "wait 0.02");
		Assert.False(Car.rigidbody.isKinematic);
		Assert.Equal(72, Car.currentSpeed);
		Assert.Equal(new[] { 50f, 50, 0 }, new[] { Car.wheelFR.motorTorque, Car.wheelFL.motorTorque, Car.wheelFR.brakeTorque });
		Assert.True(Drawn("speedOMeterDial") && Drawn("speedOMeterPointer") && Drawn("nos_gui"));
		// At rpm 1100 the same ratio gives about 158, and the expected torque drops to 0 there.
		Do("set UserG1/WheelRL WheelCollider.rpm 1100", "wait 0.02");
		Assert.Equal(0, Car.wheelFR.motorTorque);
		// Negative rpm with back input is expected to give torque -50 and the reverse light
		// material.
		Do("set UserG1/WheelRL WheelCollider.rpm -300", "axis Vertical -1", "wait 0.02");
		Assert.Equal(-50, Car.wheelFR.motorTorque);
		Assert.Equal("reverseLightMaterial", Car.backLightObject.renderer.material.name);
		// Releasing the axis leaves brake torque 30, the same idle value J14 expects after the
		// handbrake is let go.
		Do("axis Vertical 0", "wait 0.02");
		Assert.Equal(30, Car.wheelFR.brakeTorque);
	}

	[Fact]
	public void Speed_cuts_torque_at_top_and_reverse_limits_and_steering_narrows_with_speed()
	{
		Started();
		// rpm -347.3 times 0.144 is about -50, where torque is cut. Full right steer shows 10
		// degrees on the front wheel mesh while the body velocity is still unset.
		Do("axis Vertical 1", "axis Horizontal 1", "set UserG1/WheelRL WheelCollider.rpm -347.3", "wait 0.02");
		Assert.Equal(-50, Car.currentSpeed);
		Assert.Equal(0, Car.wheelFR.motorTorque);
		Assert.Equal(10, Car.wheelFRTrans.localEulerAngles.y, 2);
		// A velocity of 25 along z narrows the mesh angle from 10 to 5.5 degrees.
		Do("set UserG1 Rigidbody.velocity 0,0,25", "wait 0.02");
		Assert.Equal(5.5, Car.wheelFRTrans.localEulerAngles.y, 2);
	}

	[Fact]
	public void Back_light_shows_brake_when_slowing_against_the_motion()
	{
		Started();
		// Positive rpm with back input counts as braking against the motion. J13 showed that
		// negative rpm with back input lights the reverse material instead.
		Do("set UserG1/WheelRL WheelCollider.rpm 500", "axis Vertical -1", "wait 0.02");
		Assert.Equal("brakeLightMaterial", Car.backLightObject.renderer.material.name);
		Do("axis Vertical 0", "wait 0.02");
		Assert.Equal("idleLightMaterial", Car.backLightObject.renderer.material.name);
	}

	[Fact]
	public void Wheel_meshes_sit_on_the_ground_or_hang_at_full_suspension()
	{
		Started(0.1f);
		// The grounded rear wheel mesh sits at height 0.4. With the terrain deactivated it drops
		// by 0.1 to 0.3.
		Assert.Equal(0.4, Car.wheelRLTrans.position.y, 3);
		Do("set Terrain activeSelf false", "wait 0.02");
		Assert.Equal(0.3, Car.wheelRLTrans.position.y, 3);
	}

	[Fact]
	public void Engine_pitch_runs_1_to_2_in_the_gear_band_that_holds_the_speed()
	{
		Started();
		// Speed 60 is expected to give pitch 1.5, the middle of the 1 to 2 range named in the
		// test.
		Do("set UserG1/WheelRL WheelCollider.rpm 416.667", "wait 0.02");
		Assert.Equal(60, Car.currentSpeed);
		Assert.Equal(1.5, Car.audio.pitch, 3);
		// By the same ratio rpm 1111.12 gives a speed of about 160, and the expected pitch there
		// is 2 + 1/3.
		Do("set UserG1/WheelRL WheelCollider.rpm 1111.12", "wait 0.02");
		Assert.Equal(2 + 1 / 3.0, Car.audio.pitch, 3);
	}

	[Fact]
	public void J14_handbrake_brakes_the_front_and_lets_the_rear_slide()
	{
		Started();
		// Holding the handbrake at velocity 10 should give front brake torque 100 and cut rear
		// stiffness to 0.04 forward and 0.08 sideways.
		Do("set UserG1 Rigidbody.velocity 0,0,10", "hold Jump", "wait 0.02");
		Assert.Equal(100, Car.wheelFL.brakeTorque);
		Assert.Equal(new[] { 0.04f, 0.08f }, new[] { Car.wheelRL.forwardFriction.stiffness, Car.wheelRR.sidewaysFriction.stiffness });
		// At velocity 0.5 the rear forward stiffness is back to 1 while Jump is still held.
		Do("set UserG1 Rigidbody.velocity 0,0,0.5", "wait 0.02");
		Assert.Equal(1, Car.wheelRR.forwardFriction.stiffness);
		// The car is sped up again before release, so the later check shows that release itself
		// brings back stiffness 1 and idle brake 30, not just the low speed.
		Do("set UserG1 Rigidbody.velocity 0,0,10", "wait 0.02", "release Jump", "wait 0.02");
		Assert.Equal(new[] { 1f, 1, 30 }, new[] { Car.wheelRL.forwardFriction.stiffness, Car.wheelRR.sidewaysFriction.stiffness, Car.wheelFL.brakeTorque });
	}

	[Fact]
	public void J15_boost_pushes_and_drains_the_bar_until_empty_then_refills()
	{
		Started();
		// The force count is taken first, so only forces added by the boost are searched.
		int forces = Car.rigidbody.forces.Count;
		Do("hold left shift", "wait 0.5");
		Assert.Single(Car.audio.played);
		var bar = S<CircularProgress_js>("ProgressBar");
		Assert.True(Car.boostFlame1.activeSelf && Car.boostFlame2.activeSelf);
		Assert.Contains(Car.rigidbody.forces.Skip(forces), f => f.z == 1000);
		Assert.InRange(bar.i, 0.5f, 0.6f);
		// After 1.8 s of boost the bar is expected to be empty, which clears isReady and the
		// flames even though shift is still held.
		Do("wait 1.3");
		Assert.False(Car.isReady || Car.boostFlame1.activeSelf);
		// isReady is still false 0.1 s after release but true by 0.4 s, with the bar refilled to
		// at least 0.2.
		Do("release left shift", "wait 0.1");
		Assert.False(Car.isReady);
		Do("wait 0.3");
		Assert.True(Car.isReady && bar.i >= 0.2f);
	}

	[Fact]
	public void Nitrous_is_a_one_shot_boost_ready_again_after_wait_time()
	{
		Started();
		// The Nitrous message should play one sound and add the same z 1000 force without held
		// input. After 3.1 s the car is ready again and the flame is off.
		Do("send UserG1 Nitrous");
		Assert.Single(Car.audio.played);
		Assert.Contains(Car.rigidbody.forces, f => f.z == 1000);
		Do("wait 3.1");
		Assert.True(Car.isReady && !Car.boostFlame1.activeSelf);
	}

	[Fact]
	public void J16_touch_zones_hold_reverse_handbrake_and_nitro_and_tilt_steers()
	{
		Started();
		// With touched set, tilt 0.5 should give half of the 10 degree full steer and forward
		// torque 50 without any axis input.
		Do("set UserG1 CarControlScript.touched true", "tilt 0.5", "wait 0.02");
		Assert.Equal(50, Car.wheelFR.motorTorque);
		Assert.Equal(5, Car.wheelFRTrans.localEulerAngles.y, 2);
		Do("touch 1 1050 150 Began", "wait 0.1");
		Assert.Equal(-50, Car.wheelFR.motorTorque);
		Do("touch 1 1050 150 Ended", "wait 0.02");
		Assert.Equal(50, Car.wheelFR.motorTorque);
		// Two touches held together should brake and boost at once, and Ended and Canceled should
		// both count as lifting a finger.
		Do("touch 2 1180 250 Began", "touch 3 210 150 Began", "wait 0.1");
		Assert.True(Car.braked && Car.boostFlame1.activeSelf);
		Do("touch 2 1180 250 Ended", "touch 3 210 150 Canceled", "wait 0.02");
		Assert.False(Car.braked || Car.boostFlame1.activeSelf);
	}

	[Fact]
	public void J17_a_sensor_hit_zeroes_the_friction_and_pushes_the_car_down()
	{
		Started(0.1f);
		Assert.Equal(20000, Car.wheelFL.sidewaysFriction.extremumValue);
		// A rival moved into the sensor zone should zero both the FL sideways and the RR forward
		// friction, and add a downward force of 20 times gravity.
		Do("set Cond1RivalCarGL2 position 3,0.5,-5", "wait 0.02");
		Assert.Equal(new[] { 0f, 0 }, new[] { Car.wheelFL.sidewaysFriction.extremumValue, Car.wheelRR.forwardFriction.asymptoteValue });
		Assert.Equal(-9.81f * 20, Car.rigidbody.forces.Last().y, 2);
		// Retagging the rival as Terrain does not bring the friction back; only moving it away to
		// -8 does.
		Do("set Cond1RivalCarGL2 tag Terrain", "wait 0.02");
		Assert.Equal(0, Car.wheelFL.sidewaysFriction.extremumValue);
		Do("set Cond1RivalCarGL2 position -8,0.5,-5", "wait 0.02");
		Assert.Equal(20000, Car.wheelFL.sidewaysFriction.extremumValue);
	}

	[Fact]
	public void Front_sensors_start_at_the_front_of_a_car_away_from_the_origin()
	{
		Started(0.1f);
		// Far from the origin the sensors must still start at the car's front. A rival 7 units
		// ahead on z, and later 8.46 ahead on x after a 90 degree turn, must both be detected.
		Do("set UserG1 position 100,0.5,100", "set Cond1RivalCarGL2 Collider.size 1,2,1");
		Do("set Cond1RivalCarGL2 position 105,1,107", "wait 0.02");
		Assert.Equal(0, Car.wheelFL.sidewaysFriction.extremumValue);
		Do("set Cond1RivalCarGL2 position -8,0.5,-5", "wait 0.02", "set UserG1 eulerAngles 0,90,0", "set Cond1RivalCarGL2 position 108.46,1,107", "wait 0.02");
		Assert.Equal(0, Car.wheelFL.sidewaysFriction.extremumValue);
	}

	[Fact]
	public void J18_a_car_that_stays_slow_goes_back_to_the_previous_waypoint()
	{
		// At 12 s the car is still at spawn. After 1.2 s more at low speed it should be moved onto
		// WP7, facing 45 degrees.
		Started(12);
		Assert.Equal(new Vector3(0, 0.5f, -5), Car.transform.position);
		Do("wait 1.2");
		Assert.Equal(0, Vector3.Distance(O("WP7").transform.position, Car.transform.position), 3);
		Assert.Equal(45, Car.transform.eulerAngles.y, 1);
		// A burst of velocity 10 between two slow spells is expected to restart the count, so
		// after 1.1 more slow seconds the car is still at (10,0.5,0).
		Do("set UserG1 position 10,0.5,0", "wait 0.8", "set UserG1 Rigidbody.velocity 0,0,10", "wait 0.2", "set UserG1 Rigidbody.velocity 0,0,0", "wait 1.1");
		Assert.Equal(new Vector3(10, 0.5f, 0), Car.transform.position);
	}

	[Fact]
	public void A_moving_car_that_misses_its_next_waypoint_for_5_s_is_respawned()
	{
		Race("WinterLandSprint", 1);
		// The velocity is set before the start. At 17 s the car is still at spawn with resFollow
		// set, and 2.1 s later it should sit on WP7 with currentPathObj reset to 0.
		Do("set UserG1 Rigidbody.velocity 0,0,10", "wait 17");
		Assert.Equal(new Vector3(0, 0.5f, -5), Car.transform.position);
		Assert.True(Car.resFollow);
		Do("wait 2.1");
		Assert.Equal(0, Vector3.Distance(O("WP7").transform.position, Car.transform.position), 3);
		Assert.Equal(0, Car.currentPathObj);
		// Two positions, each one frame apart, should take currentPathObj from 0 to 2.
		Do("set UserG1 position 17,0.5,40", "wait 0.02", "set UserG1 position 59,0.5,58", "wait 0.02");
		Assert.Equal(2, Car.currentPathObj);
	}

	[Fact]
	public void J19_each_contact_makes_a_spark_and_a_sound_on_the_car()
	{
		Started(0.1f);
		// A contact with a rival should parent a collision sound under UserG1 and put a spark at
		// the contact point. The later terrain contact should leave a single spark.
		Do("collide UserG1 Cond1RivalCarGL2 1 0.5 -3");
		var sound = O("CollisionSound(Clone)");
		Assert.Same(O("UserG1").transform, sound.transform.parent);
		Assert.Equal(new Vector3(1, 0.5f, -3), O("Spark(Clone)").transform.position);
		Do("collide UserG1 Terrain 1 0 -3");
		Assert.Single(Engine.Objects, o => o.name == "Spark(Clone)");
	}

	[Fact]
	public void J20_chase_camera_follows_behind_turns_on_reverse_and_widens_with_speed()
	{
		Started(1);
		var cam = O("CarCamera").transform;
		// One second in, the camera is expected at z -11.4, which is 6.4 behind the spawn z of -5,
		// and at a height near 1.9.
		Assert.Equal(-11.4, cam.position.z, 2);
		Assert.Equal(1.9, cam.position.y, 1);
		Do("set UserG1 Rigidbody.velocity 0,0,20", "wait 0.02");
		Assert.Equal(62, cam.camera.fieldOfView, 2);
		// After 3 s in reverse the camera should be past z 1, on the far side of the car's start.
		Do("set UserG1 Rigidbody.velocity 0,0,-5", "wait 3");
		Assert.True(cam.position.z > 1);
	}

	[Fact]
	public void J21_rivals_wait_the_start_then_drive_their_waypoints_in_order()
	{
		Race("WinterLandSprint", 1);
		var rival = S<AICarScriptRivalGL3>("Cond1RivalCarGL3");
		// The rival is placed before the start. At 10.9 s it should be kinematic, with path index
		// 0 and no torque; 0.2 s later it should be on index 1 with torque 50 and positive steer.
		Do("set Cond1RivalCarGL3 position 17,0.5,40", "wait 10.9");
		Assert.True(rival.rigidbody.isKinematic && rival.currentPathObj == 0 && rival.wheelFR.motorTorque == 0);
		Do("wait 0.2");
		Assert.Equal(1, rival.currentPathObj);
		Assert.Equal(50, rival.wheelFR.motorTorque);
		Assert.True(rival.wheelFL.steerAngle > 0);
		Do("set Cond1RivalCarGL3/WheelRL WheelCollider.rpm 1100", "wait 0.02");
		Assert.Equal(0, rival.wheelFR.motorTorque);
		// Path index 7 followed by a move to the origin is expected to read 0.
		Do("set Cond1RivalCarGL3 AICarScriptRivalGL3.currentPathObj 7", "set Cond1RivalCarGL3 position 0,0.5,0", "wait 0.02");
		Assert.Equal(0, rival.currentPathObj);
	}

	[Fact]
	public void The_checkpoint_speeds_rivals_up_and_down_for_the_first_car_only()
	{
		Started(1.1f);
		// After both entries, GL2 and GL4 are expected at maxTorque 40 and GL3 at 60, and the
		// trigger object should have deactivated itself.
		Do("enter WinWin Cond1RivalCarGL2", "enter WinWin Cond1RivalCarGL3");
		Assert.Equal(new[] { 40f, 60, 40 }, new[] { 2, 3, 4 }.Select(m => S<CarControlScript>("Cond1RivalCarGL" + m).maxTorque));
		Assert.False(O("WinWin").activeSelf);
	}

	[Fact]
	public void J22_the_pause_button_stops_and_resumes_time_until_taken_away()
	{
		Started(1);
		// The same click should toggle timeScale to 0 and back to 1. The PauseFalse message then
		// removes the button from the GUI.
		Do("click 1220 170");
		Assert.Equal(0, Time.timeScale);
		Do("click 1220 170");
		Assert.Equal(1, Time.timeScale);
		Do("send Pause PauseFalse", "wait 0.02");
		Assert.False(Drawn("pause_butt"));
	}
}
