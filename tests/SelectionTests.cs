/*
 * Checks the car selection scene. Clicks cycle through four cars with wraparound, the next click
 * stores the chosen car and swaps the camera and button objects, and mode clicks load a race
 * picked from the stored location. Shown joins the names of the active car objects, so a single
 * name means exactly one car is visible.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SelectionTests : Game
{
	static readonly string[] Cars = { "RazorOrange", "HawkYellow", "KnightWhite", "DragonRed" };

	static string Shown() => string.Join(",", Cars.Where(c => O(c).activeSelf));

	[Fact]
	public void J9_cars_cycle_with_wrap_and_next_stores_the_choice()
	{
		// One step right from RazorOrange shows HawkYellow. Two left steps wrap past RazorOrange
		// to DragonRed, and one step right wraps DragonRed back to RazorOrange.
		Do("load MainSelectionScene", "click 990 270", "wait 0.04");
		Assert.Equal("HawkYellow", Shown());
		Assert.True(Drawn("car_select_2"));
		Do("click 380 270", "click 380 270", "wait 0.04");
		Assert.Equal("DragonRed", Shown());
		Do("click 990 270", "wait 0.04");
		Assert.Equal("RazorOrange", Shown());
		// One step back from RazorOrange gives DragonRed, which is stored as 4: its index in Cars
		// plus one.
		Do("click 380 270", "click 1150 760");
		Assert.Equal(4, PlayerPrefs.GetInt("CarSelection"));
		Assert.True(!O("Cam1").activeSelf && !O("Buttons").activeSelf && O("Cam2").activeSelf && O("BG").activeSelf);
	}

	[Fact]
	public void A_car_with_none_of_the_four_tags_stores_nothing()
	{
		Do("load MainSelectionScene");
		// A car with none of the four tags should leave CarSelection at 0 and keep the scene on
		// the buttons.
		O("RazorOrange").tag = "Untagged";
		Do("click 1150 760", "wait 0.02");
		Assert.Equal(0, PlayerPrefs.GetInt("CarSelection"));
		Assert.True(O("Buttons").activeSelf && !O("BG").activeSelf);
	}

	[Fact]
	public void Back_loads_the_menu_and_escape_does_so_after_one_second()
	{
		// Escape presses at 0 s and 0.5 s are expected to load nothing, while a press at about
		// 1.12 s loads MainMenu.
		Do("load MainSelectionScene", "key Escape", "wait 0.5", "key Escape");
		Assert.DoesNotContain("loaded MainMenu", Do("wait 0.02"));
		Assert.Contains("loaded MainMenu", Do("wait 0.6", "key Escape"));
		Assert.Contains("loaded MainMenu", Do("load MainSelectionScene", "click 50 760"));
	}

	[Fact]
	public void J10_each_mode_loads_the_scene_of_the_chosen_track()
	{
		for (int location = 1; location <= 3; location++)
			for (int mode = 0; mode < 3; mode++)
			{
				PlayerPrefs.SetInt("select_location", location);
				Do("load MainSelectionScene", "click 1150 760");
				// The race index is mode*3 + location - 1 and the button x is 200 + 400*mode. For
				// example, location 2 with mode 1 clicks at x 600 and expects Scenes.Races[4].
				Assert.Contains("loaded " + Scenes.Races[mode * 3 + location - 1], Do("click " + (200 + 400 * mode) + " 400"));
				Assert.True(Drawn("Loading ..."));
			}
	}

	[Fact]
	public void A_location_outside_1_to_3_loads_nothing_and_back_or_escape_return_to_the_cars()
	{
		PlayerPrefs.SetInt("select_location", 4);
		Do("load MainSelectionScene", "click 1150 760");
		// Location 4 shows the loading text but loads no scene, even after a second.
		Assert.DoesNotContain("loaded", Do("click 600 400", "wait 1"));
		Assert.True(Drawn("Loading ..."));
		Do("load MainSelectionScene", "click 1150 760", "click 50 760");
		Assert.True(O("Buttons").activeSelf && O("Cam1").activeSelf && !O("BG").activeSelf);
		Do("click 1150 760", "key Escape");
		Assert.True(O("Buttons").activeSelf && !O("Cam2").activeSelf);
	}

	[Fact]
	public void J11_background_rivals_chase_their_targets_and_cars_trigger_the_switches()
	{
		Do("load MainSelectionScene", "wait 0.5");
		var target = O("Target1").transform.position;
		// The rival's destination matches Target1 at 0.5 s and has moved on by 1 s.
		Assert.Equal(target.x, S<NavMeshAgent>("RivalCar1").destination.x, 3);
		Do("wait 0.5");
		Assert.NotEqual(target.x, S<NavMeshAgent>("RivalCar1").destination.x);
		// Entering DisableCars should switch off only RivalCar1, and moving BGCam1 should swap it
		// for BGCam2.
		Do("enter DisableCars RazorOrange");
		Assert.True(!O("RivalCar1").activeSelf && O("RivalCar2").activeSelf);
		Do("set BGCam1 position 0,3,-2.5", "wait 0.02");
		Assert.True(!O("BGCam1").activeSelf && O("BGCam2").activeSelf);
	}
}
