/*
 * Plays each race mode on several tracks: the chosen car is stored in PlayerPrefs and the scene
 * loaded, then host commands write script fields such as path progress or the timer, pass a named
 * car into a named object, send a named call and advance time. Results are read from GUI.Drawn
 * labels and rows, object activity, script fields, PlayerPrefs and Time.timeScale. The player's
 * car n is UserG<n> and rival m in that race is Cond<n>RivalCarGL<m>.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ModeTests : Game
{
	[Fact]
	public void J23_time_attack_counts_down_adds_checkpoint_time_and_ends_in_the_lose_panel()
	{
		Race("WinterLandTimeAttack", 1);
		// The rival badge and the 40 count are not drawn at 9.9 s and are drawn at 11.1 s.
		Do("wait 9.9");
		Assert.False(Drawn("razorOrange") || Drawn("40"));
		Do("wait 1.2");
		Assert.True(Drawn("razorOrange") && Drawn("40"));
		// The player's car entering CheckPoint1 turns its material green.
		Do("wait 1", "enter CheckPoint1 UserG1");
		Assert.Equal("mat showing green", S<trig_Tame_Attack>("CheckPoint1").mat.ToString());
		Do("wait 0.02");
		// After the crossing, 59 is drawn with the checkpoint notice.
		Assert.True(Drawn("checkPoint") && Drawn("59"));
		// 75 clicks in the middle of the screen leave the notice up; 0.6 s later the checkpoint is
		// switched off.
		Do(Enumerable.Repeat("click 640 400", 75).ToArray());
		Assert.True(Drawn("checkPoint"));
		Do("wait 0.6");
		Assert.False(O("CheckPoint1").activeSelf);
		// Dropping tame to 0.1 ends the run within 0.2 s: lose panel, no pause button or dial, one
		// ad request, no progress bar and time stopped.
		Do("set Timer tame 0.1", "wait 0.2");
		Assert.True(Drawn("youLose") && !Drawn("pause_butt") && !Drawn("speedOMeterDial"));
		Assert.Equal(1, S<AdService>("uad").asked);
		Assert.False(O("ProgressBar").activeSelf);
		Assert.Equal(0, Time.timeScale);
		// Retry at 800, 420 reloads the scene and sets the time scale back to 1.
		Assert.Contains("loaded WinterLandTimeAttack", Do("click 800 420"));
		Assert.Equal(1, Time.timeScale);
		// Both fields are written again after the reload so the lose panel is back within 0.1 s;
		// menu at 450, 420 then loads MainMenu.
		Do("set Timer tame 0.1", "set Timer en_start_game true", "wait 0.1");
		Assert.Contains("loaded MainMenu", Do("click 450 420"));
		Assert.Equal(1, Time.timeScale);
		// The menu slides in again, as in J1, so its title is past -403 at 0.5 s.
		Do("wait 0.5");
		Assert.True(S<mainUI>("mainUI").xExtreme > -403);
	}

	[Fact]
	public void A_checkpoint_ignores_repeats_for_2_s_and_other_cars()
	{
		Race("WinterLandTimeAttack", 1);
		var timer = S<tango>("Timer");
		// A rival entering leaves tame at 40, and the player adds 20 to reach 60; the player's
		// second entry 1 s later adds nothing.
		Do("enter CheckPoint2 Cond1RivalCarGL2");
		Assert.Equal(40, timer.tame);
		Do("enter CheckPoint2 UserG1", "wait 1", "enter CheckPoint2 UserG1");
		Assert.Equal(60, timer.tame);
	}

	[Fact]
	public void J24_sprint_board_orders_badges_by_path_progress()
	{
		Race("WinterLandSprint", 1);
		// With progress 4 for the player and 3, 2, 1 for rivals 2 to 4, the badges take rows 48,
		// 89, 131 and 172 in that order.
		Do("set Cond1RivalCarGL2 AICarScriptRivalGL2.currentPathObj 3", "set Cond1RivalCarGL3 AICarScriptRivalGL3.currentPathObj 2",
			"set Cond1RivalCarGL4 AICarScriptRivalGL4.currentPathObj 1", "set UserG1 CarControlScript.currentPathObj 4", "wait 0.02");
		Assert.Equal(new[] { 48f, 89, 131, 172 }, new[] { "razorOrange", "hawkYellow", "knightWhite", "dragonRed" }.Select(t => At(t).y));
		// At progress 0 the player falls to the last row, 172.
		Do("set UserG1 CarControlScript.currentPathObj 0", "wait 0.02");
		Assert.Equal(172, At("razorOrange").y);
		// Progress of rivals 2, 3, 4 and the player; each badge goes to the row of its place.
		foreach (var order in new[] { new[] { 9, 7, 2, 5 }, new[] { 9, 2, 7, 5 }, new[] { 7, 9, 2, 5 }, new[] { 2, 9, 7, 5 }, new[] { 7, 2, 9, 5 },
			new[] { 2, 7, 9, 5 }, new[] { 7, 2, 5, 9 }, new[] { 2, 7, 5, 9 }, new[] { 2, 5, 9, 7 } })
		{
			Do("set Cond1RivalCarGL2 AICarScriptRivalGL2.currentPathObj " + order[0], "set Cond1RivalCarGL3 AICarScriptRivalGL3.currentPathObj " + order[1],
				"set Cond1RivalCarGL4 AICarScriptRivalGL4.currentPathObj " + order[2], "set UserG1 CarControlScript.currentPathObj " + order[3], "wait 0.02");
			// A badge's row is the count of cars with more progress; for 9, 7, 2, 5 the yellow
			// badge gets 0 ahead and 48, white gets 1 and 89, red gets 3 and 172, orange gets 2
			// and 131.
			Assert.Equal(order.Select(p => new[] { 48f, 89, 131, 172 }[order.Count(q => q > p)]), new[] { "hawkYellow", "knightWhite", "dragonRed", "razorOrange" }.Select(t => At(t).y));
		}
	}

	// With each car, the player behind the first and third compared rivals and ahead of the second shows place 3.
	void ThirdPlaceWithEachCar(string scene)
	{
		for (int car = 1; car <= 4; car++)
		{
			Race(scene, car);
			// The rivals are the three cars other than the player's; for car 2 they are 1, 3 and
			// 4, set to 9, 2 and 7.
			var rivals = Enumerable.Range(1, 4).Where(m => m != car).ToArray();
			for (int k = 0; k < 3; k++) Do($"set Cond{car}RivalCarGL{rivals[k]} AICarScriptRivalGL{rivals[k]}.currentPathObj {new[] { 9, 2, 7 }[k]}");
			// At progress 5 the player is behind 9 and 7 and ahead of 2, so place 3 shows after
			// waiting past 10 s.
			Do($"set UserG{car} CarControlScript.currentPathObj 5", "wait 10.1");
			Assert.True(Drawn("3") && Drawn("/4"), scene + " car " + car);
		}
	}

	[Fact]
	public void Sprint_place_shows_after_10_s_and_hides_on_request()
	{
		Race("DesertTrackSprint", 2);
		// Rival 1 at 3 is ahead of the player at 2, so place 2 of 4 appears just after 10 s and
		// not at 9.9 s.
		Do("set Cond2RivalCarGL1 AICarScriptRivalGL1.currentPathObj 3", "set UserG2 CarControlScript.currentPathObj 2", "wait 9.9");
		Assert.False(Drawn("/4"));
		Do("wait 0.2");
		Assert.True(Drawn("2") && Drawn("/4") && Drawn("hawkYellow"));
		// Sending isTextureFalse hides the place in the next frame.
		Do("send SprintBoard isTextureFalse", "wait 0.02");
		Assert.False(Drawn("/4"));
		ThirdPlaceWithEachCar("DesertTrackSprint");
	}

	[Fact]
	public void J25_the_finish_names_the_first_car_across_only()
	{
		Race("GreenLand Sprint", 1);
		// Rival 3 crosses before the player, so only the white rival's win is drawn, with both
		// finishing objects and Win1 to Win5 on.
		Do("wait 0.1", "enter FinishLine Cond1RivalCarGL3", "enter FinishLine UserG1", "wait 0.02");
		Assert.True(Drawn("AI_White Win") && !Drawn("User Win"));
		Assert.True(O("Finishing").activeSelf && O("Finishing1").activeSelf);
		Assert.True(Enumerable.Range(1, 5).All(i => O("Win" + i).activeSelf));
	}

	[Fact]
	public void A_player_or_an_ai2_first_across_wins_and_closes_the_line()
	{
		Race("WinterLandSprint", 4);
		// Rival 2 first shows the yellow win, Win1 and Finishing, while Finishing1 stays off.
		Do("wait 0.1", "enter FinishLine Cond4RivalCarGL2", "wait 0.02");
		Assert.True(Drawn("AI_Yellow Win") && O("Win1").activeSelf && O("Finishing").activeSelf);
		Assert.False(O("Finishing1").activeSelf);
		// Crossings after the first draw no further win.
		Do("enter FinishLine UserG4", "enter FinishLine Cond4RivalCarGL1", "wait 0.02");
		Assert.False(Drawn("User Win") || Drawn("AI_Orange Win"));
		Race("WinterLandSprint", 4);
		// In a fresh race the player crosses first, so the user win and Finishing1 show and the
		// rival after draws nothing.
		Do("wait 0.1", "enter FinishLine UserG4", "enter FinishLine Cond4RivalCarGL1", "wait 0.02");
		Assert.True(Drawn("User Win") && !Drawn("AI_Orange Win") && O("Finishing1").activeSelf);
	}

	[Fact]
	public void J26_three_laps_show_the_banner_the_final_lap_and_the_win()
	{
		Race("WinterLandCircuit", 1);
		// The first crossing past 10 s shows the lap banner with lap 2 of 3 and the place out of
		// 4, and turns the line green.
		Do("wait 10.1", "enter FinishLine UserG1", "wait 0.02");
		Assert.True(Drawn("LapComp") && Drawn("2") && Drawn("/3") && Drawn("/4"));
		Assert.Equal("mat showing green", S<IncreamentalLap>("FinishLine").mat.ToString());
		// The banner is gone 2.1 s later.
		Do("wait 2.1");
		Assert.False(Drawn("LapComp"));
		// The second crossing, 10.1 s after the first, shows the final lap and hides CheckPoint.
		Do("wait 8", "enter FinishLine UserG1", "wait 0.02");
		Assert.True(O("FinalLap").activeSelf && O("FinalText").activeSelf && !O("CheckPoint").activeSelf);
		// The third crossing wins and sets Unlock1.
		Do("wait 10.1", "enter FinishLine UserG1", "wait 0.04");
		Assert.True(Drawn("youWin"));
		Assert.Equal(1, PlayerPrefs.GetInt("Unlock1"));
		Assert.Contains("loaded MainMenu", Do("click 450 420"));
		ThirdPlaceWithEachCar("WinterLandCircuit");
		ThirdPlaceWithEachCar("DesertTrackCircuit");
	}

	[Fact]
	public void A_lost_circuit_stops_the_race_so_finishing_later_unlocks_nothing()
	{
		Race("WinterLandCircuit", 1);
		// Rival 3 completes three laps, 10.1 s apart, before the player does, so the lose panel
		// shows and Unlock1 stays 0.
		for (int lap = 0; lap < 3; lap++) Do("wait 10.1", "enter FinishLine Cond1RivalCarGL3");
		for (int lap = 0; lap < 3; lap++) Do("wait 10.1", "enter FinishLine UserG1");
		Do("wait 0.04");
		Assert.True(Drawn("youLose") && !Drawn("youWin"));
		Assert.Equal(0, PlayerPrefs.GetInt("Unlock1"));
		// Leaving for the menu sets the time scale back to 1.
		Assert.Contains("loaded MainMenu", Do("click 450 420", "wait 0.02"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void The_lap_line_counts_each_car_once_per_10_s()
	{
		Race("DesertTrackCircuit", 1);
		var law = S<CircuitLaw1_2>("CircuitBoard");
		// After crossings 9 s apart, i2 reads 2.
		Do("wait 0.1", "enter FinishLine Cond1RivalCarGL2", "wait 9", "enter FinishLine Cond1RivalCarGL2");
		Assert.Equal(2, law.i2);
		// Two more crossings, 10.1 s apart, bring the lose panel, and Unlock2 stays 0.
		Do("wait 1.1", "enter FinishLine Cond1RivalCarGL2", "wait 10.1", "enter FinishLine Cond1RivalCarGL2", "wait 0.04");
		Assert.True(Drawn("youLose"));
		Assert.Equal(0, PlayerPrefs.GetInt("Unlock2"));
	}

	[Fact]
	public void Desert_circuit_win_unlocks_track_3_and_a_later_result_changes_nothing()
	{
		Race("DesertTrackCircuit", 2);
		// Three player laps win and set Unlock2; an Is_Lose sent afterwards leaves the win drawn.
		for (int lap = 0; lap < 3; lap++) Do("wait 10.1", "enter FinishLine UserG2");
		Do("wait 0.02", "send FinalTouchDown Is_Lose", "wait 0.02");
		Assert.True(Drawn("youWin") && !Drawn("youLose"));
		Assert.Equal(1, PlayerPrefs.GetInt("Unlock2"));
	}

	[Fact]
	public void Green_circuit_board_ranks_rows_and_a_rival_third_lap_loses()
	{
		Race("GreenLand Circuit", 1);
		// The GreenLand circuit board ranks rows by progress as in the sprint: the player at 5 is
		// first and rival 4 at 1 is last.
		Do("set UserG1 CarControlScript.currentPathObj 5", "set Cond1RivalCarGL2 AICarScriptRivalGL2.currentPathObj 3",
			"set Cond1RivalCarGL3 AICarScriptRivalGL3.currentPathObj 2", "set Cond1RivalCarGL4 AICarScriptRivalGL4.currentPathObj 1", "wait 0.02");
		Assert.Equal(new[] { 48f, 89, 131, 172 }, new[] { "razorOrange", "hawkYellow", "knightWhite", "dragonRed" }.Select(t => At(t).y));
		// Rival 4's three laps lose the race, and an Is_Win sent afterwards does not replace it.
		for (int lap = 0; lap < 3; lap++) Do("wait 10.1", "enter FinishLine Cond1RivalCarGL4");
		Do("wait 0.04", "send FinalTouchDown Is_Win", "wait 0.02");
		Assert.True(Drawn("youLose") && !Drawn("youWin"));
		Assert.Contains("loaded GreenLand Circuit", Do("click 800 420"));
		// With car 4 and no progress set, the white badge is drawn in the third row, at 131.
		Race("GreenLand Circuit", 4);
		Do("wait 0.02");
		Assert.Equal(131, At("knightWhite").y);
	}

	[Fact]
	public void J27_places_go_out_in_crossing_order_once_each()
	{
		Race("WinterLandCircuit", 1);
		// Crossing order is rival 3, player, rival 3 again, rival 4, rival 2; the repeat takes no
		// place, so the fields read 1, 2, 3, 4 and a stays 0.
		Do("wait 12", "enter FinishLine Cond1RivalCarGL3", "enter FinishLine UserG1", "enter FinishLine Cond1RivalCarGL3",
			"enter FinishLine Cond1RivalCarGL4", "enter FinishLine Cond1RivalCarGL2", "wait 0.02");
		var places = S<Position_Updater>("FinishLine");
		Assert.Equal(new[] { 1, 2, 3, 4, 0 }, new[] { places.b3, places.b5, places.b4, places.b2, places.a });
		// Only rectangles 172 wide count as badges; their rows follow the crossing order.
		var badges = GUI.Drawn.Where(d => d.rect.width == 172);
		Assert.Equal(new[] { 48f, 89, 131, 172 }, new[] { "knightWhite", "razorOrange", "dragonRed", "hawkYellow" }.Select(t => badges.First(d => d.what == t).rect.y));
	}
}
