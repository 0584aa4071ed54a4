/*
 * Drives the main menu with host commands (waits, clicks at screen points, key presses, scene
 * loads) and checks it through script fields, PlayerPrefs, the listener volume and the names and
 * rectangles in GUI.Drawn. Every test begins in MainMenu, started by the Game constructor with
 * mainUI.fixValue at 0. Most tests first wait about 4 s so the title and buttons stop sliding
 * before they are clicked.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void J1_title_and_buttons_slide_in_in_order_then_stand()
	{
		var ui = S<mainUI>("mainUI");
		// At 0.5 s the title has passed -403, while xRacing and yPlay still read -909 and 804, so
		// the pieces move in one after another.
		Do("wait 0.5");
		Assert.True(ui.xExtreme > -403 && ui.xRacing == -909 && ui.yPlay == 804);
		Do("wait 3.5");
		// By 4 s every piece has reached the resting value listed here.
		Assert.Equal(new[] { 457f, 351, 372, 463, 705, 705, 705 }, new[] { ui.xExtreme, ui.xRacing, ui.yPlay, ui.yMore, ui.ySound, ui.yRate, ui.yHelp });
		// With fixValue at 1 before a reload, play is drawn at its resting y of 372 after a single
		// 0.02 s step.
		mainUI.fixValue = 1;
		Do("load MainMenu", "wait 0.02");
		Assert.Equal(372, At("play").y);
	}

	[Fact]
	public void J2_play_browses_tracks_and_next_loads_the_car_choice()
	{
		// The click at 900, 400 opens the track panel; no back arrow is drawn on the first track.
		Do("wait 4", "click 900 400", "wait 0.02");
		Assert.False(Drawn("back_texture_button"));
		// Two forward clicks take select_location from 1 to 3, where the forward arrow is gone;
		// two back clicks then return it to 1.
		Do("click 1180 380", "click 1180 380", "wait 0.02");
		Assert.Equal(3, PlayerPrefs.GetInt("select_location"));
		Assert.False(Drawn("forward_texture_button"));
		Do("click 50 380", "click 50 380", "wait 0.02");
		Assert.Equal(1, PlayerPrefs.GetInt("select_location"));
		// Next at 1150, 760 loads the car choice in the same step and draws the loading label.
		Assert.Contains("loaded MainSelectionScene", Do("click 1150 760"));
		Assert.True(Drawn("Loading ..."));
	}

	[Fact]
	public void Locked_tracks_show_the_lock_and_no_next_until_unlocked()
	{
		// On a new game track 2 is locked, so one forward click shows the lock and no next button.
		Do("wait 4", "click 900 400", "click 1180 380", "wait 0.04");
		Assert.True(Drawn("lock_screen1") && !Drawn("next"));
		Assert.Equal(2, PlayerPrefs.GetInt("select_location"));
		// The next and forward clicks load nothing, so Out still holds only the first scene's
		// line.
		Do("click 1150 760", "click 1180 380", "wait 0.04");
		Assert.Equal("loaded MainMenu\n", Out);
		Assert.True(Drawn("lock_screen1") && !Drawn("next"));
		// Setting Unlock2 from outside is seen within one 0.04 s step: the lock goes and next
		// appears.
		PlayerPrefs.SetInt("Unlock2", 1);
		Do("wait 0.04");
		Assert.True(!Drawn("lock_screen1") && Drawn("next"));
	}

	[Fact]
	public void Back_or_escape_leaves_the_track_panel_for_the_menu()
	{
		// Back at 50, 760 and Escape each close the panel and bring play back.
		Do("wait 4", "click 900 400", "click 50 760", "wait 0.02");
		Assert.True(Drawn("play") && !Drawn("main_sec"));
		Do("click 900 400", "key Escape", "wait 0.02");
		Assert.True(Drawn("play") && !Drawn("main_sec"));
	}

	[Fact]
	public void J3_help_opens_and_back_or_escape_returns()
	{
		// Help at 900, 750 replaces the menu, and back at 200, 720 or Escape returns to it.
		Do("wait 4", "click 900 750", "wait 0.02");
		Assert.True(Drawn("helpScreen") && !Drawn("play"));
		Do("click 200 720", "wait 0.02");
		Assert.True(Drawn("play") && !Drawn("helpScreen"));
		Do("click 900 750", "wait 0.02", "key Escape", "wait 0.02");
		Assert.True(Drawn("play") && !Drawn("helpScreen"));
	}

	[Fact]
	public void J4_escape_opens_the_exit_prompt_and_yes_quits()
	{
		// Escape on the menu shows the exit prompt in place of the buttons.
		Do("wait 4", "key Escape");
		Assert.True(Drawn("exit") && !Drawn("play"));
		// The click at 500, 430 closes the prompt without quitting.
		Do("click 500 430", "wait 0.02");
		Assert.True(Drawn("play") && !Drawn("exit"));
		// Two Escapes in one frame open and close the prompt, with no quit line in Out.
		Do("key Escape", "key Escape", "wait 0.02");
		Assert.False(Drawn("exit"));
		Assert.DoesNotContain("quit", Out);
		Do("key Escape");
		// The click at 500, 290 on the prompt makes the host print quit.
		Assert.Contains("quit", Do("click 500 290"));
	}

	[Fact]
	public void J5_sound_button_mutes_and_the_other_unmutes_one_at_a_time()
	{
		// The click mutes at once, and the next frame draws the hover version of the sound button.
		Do("wait 4", "click 500 750");
		Assert.Equal(0, AudioListener.volume);
		Do("wait 0.02");
		Assert.True(Drawn("sound_game_hover") && !Drawn("sound_game"));
		Do("click 500 750");
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void J6_rate_opens_the_store_address()
	{
		// The rate button at 700, 750 makes the host print the store address.
		Assert.Contains("url: https://play.google.com/store/apps/details?id=com.example.racinggame", Do("wait 4", "click 700 750"));
	}

	[Fact]
	public void J7_a_new_game_locks_tracks_2_and_3_at_the_first_scene_only()
	{
		// Unlock1 set before the first frame is reset to 0 by it.
		PlayerPrefs.SetInt("Unlock1", 1);
		Do("wait 0.02");
		Assert.Equal(0, PlayerPrefs.GetInt("Unlock1"));
		PlayerPrefs.SetInt("Unlock2", 1);
		// Unlock2 set before a second MainMenu load keeps its 1.
		Do("load MainMenu", "wait 0.02");
		Assert.Equal(1, PlayerPrefs.GetInt("Unlock2"));
	}

	[Fact]
	public void J8_menu_camera_sweeps_between_1_and_100_and_the_turntable_spins()
	{
		Do("wait 1");
		// After 1 s the camera and the cylinder both have yaw 30, compared after rounding to one
		// decimal.
		Assert.Equal(30, O("Main Camera").transform.eulerAngles.y, 1);
		Assert.Equal(30, O("Cylinder").transform.eulerAngles.y, 1);
		Do("wait 2");
		var cam = S<CamMovement>("Main Camera");
		// At 3 s the camera moves right; by 8 s it has turned back left with a yaw between 80 and
		// 100.
		Assert.True(cam.en_right && !cam.en_left);
		Do("wait 5");
		float yaw = O("Main Camera").transform.eulerAngles.y;
		Assert.True(cam.en_left && yaw > 80 && yaw < 100);
		Do("load MainMenu");
		// After a reload, a camera set to yaw 0 is at 9.6 half a second later.
		O("Main Camera").transform.eulerAngles = Vector3.zero;
		Do("wait 0.5");
		Assert.Equal(9.6, O("Main Camera").transform.eulerAngles.y, 1);
	}
}
