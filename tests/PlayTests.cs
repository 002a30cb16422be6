/*
 * Plays whole runs on the play screen through the host process. Each test scripts a seed, taps,
 * holds and waits, then matches the printed object states and reads the save database. Played
 * prepares a started save with IsFirst cleared so no help opens, and At builds the text printed
 * for an active object at a position. The seed fixes traffic and pickups, so the positions and
 * counts asserted hold only for the seed each script sets.
 */
using System.Linq;
using Xunit;

public class PlayTests
{
	/// <summary>A started save whose first play (and its help) is over, with the database changed as given.</summary>
	static string Played(params string[] sql) => Host.Started(string.Join(";", sql.Append("update Base set IsFirst = 0")));

	static string At(string what, string x, string y) => $"{what}: active yes, position ({x}, {y}, 0.00)";

	[Fact]
	public void First_play_shows_help_and_closing_it_starts_the_place_name_countdown_then_the_energy_clock()
	{
		var save = Host.NewSave();
		// First play from a new save: the help opens first, and the countdown and place name come
		// only after it is closed.
		var output = Host.Run(save, "tap buttonPlay", "show helpScreen", "show batDauScreen", "tap buttonCloseHelp", "wait 0.25",
			"show", "show demSo1", "show imgTenDiaDanh", "wait 2", "show", "show batDauScreen");
		Assert.Contains("helpScreen: active yes", output);
		Assert.Contains("> show batDauScreen\nbatDauScreen: active no", output);
		// A fresh run shows 20 energy and stage 1.
		Assert.Contains("textEnergy: ENERGY 020\ntextTenStage: Stage 01\n", output);
		Assert.Contains("demSo1: active yes", output);
		// The stage 1 place name uses sprite 29.
		Assert.Contains("imgTenDiaDanh: active yes, position (0.00, 0.00, 0.00), sprite 29", output);
		// Two seconds later the energy has dropped by one.
		Assert.Matches("> wait 2\n> show\n[^>]*textEnergy: ENERGY 019\n", output);
		Assert.EndsWith("batDauScreen: active no, position (0.00, 0.00, 0.00), sprite 0, collider none\n", output);
		// Closing the help cleared IsFirst, so the second run below opens no help.
		Assert.Equal(0, Host.Value<int>(save, "select IsFirst from Base"));

		output = Host.Run(save, "tap buttonPlay", "show helpScreen", "show textTenStage");
		Assert.Contains("helpScreen: active no", output);
		Assert.Contains("textTenStage: active yes", output);
	}

	[Fact]
	public void Walking_moves_the_player_counts_lanes_stops_at_road_edges_and_CNV_and_shows_a_new_record()
	{
		// Seed 85: lane 0 is quiet, lane 1 holds CNV at x 0 and no traffic.
		var output = Host.Run(Played("update Stage set BestScore = 1 where Id = 1"), "seed 85", "tap buttonPlay", "wait 3",
			"tap buttonLenTren", "show", "show nguoiChoi", "tap buttonLenTren", "show transBGLan", "hold buttonSangPhai 3", "show nguoiChoi",
			"tap buttonLenTren", "tap buttonLenTren", "tap buttonLenTren", "show", "hold buttonSangTrai 2", "show nguoiChoi",
			"show newRecord", "tap buttonLenTren", "show newRecord", "hold buttonLenTren 3", "show");
		// One forward step counts 1 m and puts the player at y 1.30.
		Assert.Contains("textQuangDuong: 0001m", output);
		Assert.Contains(At("nguoiChoi", "0.00", "1.30"), output);
		Assert.Contains("> tap buttonLenTren\n> show transBGLan\n" + At("transBGLan", "0.00", "0.00"), output);
		// Holding right for three seconds stops at x 3.00 on the road edge.
		Assert.Contains(At("nguoiChoi", "3.00", "1.30"), output);
		// Three more forward taps bring the count only to 2 m.
		Assert.Contains("textQuangDuong: 0002m", output);
		// Holding left for two seconds stops at x 1.00, short of x 0.
		Assert.Contains(At("nguoiChoi", "1.00", "1.30"), output);
		// With BestScore 1, newRecord is still hidden at 2 m and shows after the next forward tap.
		Assert.Contains("> show newRecord\nnewRecord: active no", output);
		Assert.Contains("> tap buttonLenTren\n> show newRecord\n" + At("newRecord", "0.00", "0.00"), output);
		Assert.Contains("textQuangDuong: 0004m", output);
	}

	[Fact]
	public void Traffic_crosses_the_lanes_stops_at_a_stop_line_and_keeps_coming_in_the_lanes_ahead()
	{
		var output = Host.Run(Played("update Base set Heal = 0"), "seed 32", "tap buttonPlay", "wait 6.5", "show Xe_2", "wait 0.5", "show Xe_2",
			"hold buttonLenTren 6", "show", "show Xe");
		// Xe_2 moves from 8.60 to 10.10 in half a second, 3 units a second.
		Assert.Contains(At("Xe_2", "8.60", "-4.91"), output);
		Assert.Contains(At("Xe_2", "10.10", "-4.91"), output);
		// Another Xe_2 stays at x 0.00 through both shows, waiting at its stop line.
		Assert.Contains(At("Xe_2", "0.00", "-4.91") + ", sprite 0, collider on\n> wait 0.5", output);
		Assert.Contains(At("Xe_2", "0.00", "-4.91") + ", sprite 0, collider on\n> hold", output);
		// Six seconds of holding reach 7 m with vehicles still coming in a lane ahead and no
		// exception printed.
		Assert.Contains("textQuangDuong: 0007m", output);
		Assert.Contains(At("Xe", "-5.37", "-3.25"), output);
		Assert.DoesNotContain("exception", output);
	}

	[Fact]
	public void A_vehicle_knocks_the_player_down_and_the_stun_time_falls_faster_with_taps_then_play_resumes()
	{
		var output = Host.Run(Played(), "seed 1", "tap buttonPlay", "wait 3", "tap buttonLenTren", "tap buttonLenTren", "tap buttonLenTren",
			"tap buttonLenTren", "show", "wait 3", "show", "tap", "tap", "show", "wait 4", "show batTinh",
			"tap buttonLenTren", "tap buttonLenTren", "tap buttonLenTren", "show");
		// Four taps reach 2 m before the hit, and the knock-down sets the stun time to 5.00.
		Assert.Contains("textQuangDuong: 0002m\ntextTenXe1: \ntextTenXe2: \ntextTime: 5.00\n", output);
		// It starts falling after 1.6 s; two taps, 1.1 s in all, take it down by 1.3.
		Assert.Contains("textTime: 3.13", output);
		// 3.13 minus the 1.3 that the two taps take off.
		Assert.Contains("textTime: 1.83", output);
		// After four more seconds the stun screen is gone and forward taps move again, to 3 m.
		Assert.Contains("batTinh: active no", output);
		Assert.Contains("textQuangDuong: 0003m", output);
	}

	[Fact]
	public void Petals_and_items_are_picked_up_petals_saved_and_energy_capped_at_the_start_value()
	{
		var save = Played("update Base set Heal = 0");
		var output = Host.Run(save, "seed 5", "tap buttonPlay", "wait 3", "hold buttonLenTren 4", "show", "hold buttonLenTren 2", "show");
		Assert.Contains("textCanhHoa: 1", output);
		// One petal picked and +10 shown at 10 m, with energy at 19.
		Assert.Contains("txtText2: +10\ntextQuangDuong: 0010m\ntextTenXe1: \ntextTenXe2: \ntextEnergy: ENERGY 019", output);
		// The picked petal is saved to Base.Flower.
		Assert.Equal(1, Host.Value<int>(save, "select Flower from Base"));

		// With seed 15, fourteen seconds of walking reach an item, so its effect shows.
		output = Host.Run(Played("update Base set Heal = 0"), "seed 15", "tap buttonPlay", "wait 3", "hold buttonLenTren 14", "show effectItem");
		Assert.Contains("effectItem: active yes", output);
	}

	[Fact]
	public void Tapping_a_vehicle_photographs_it_and_saves_it_and_its_variants_as_captured_and_new()
	{
		var save = Played();
		// On seed 1, Xe_2 is vehicle 1; tapping it fires the flash and shows the new icon.
		var output = Host.Run(save, "seed 1", "tap buttonPlay", "wait 3", "tap Xe_2", "show", "show flash", "show iconNew1", "wait 0.5", "show transSlide1");
		Assert.Contains("textTenXe1: Vehicle 1\n", output);
		Assert.Contains("flash: active yes", output);
		Assert.Contains("iconNew1: active yes", output);
		// After half a second the photo slide sits at x -11.50.
		Assert.Contains(At("transSlide1", "-11.50", "1.50"), output);
		// Photographing vehicle 1 also marks ids 51, 53 and 103 as captured and new.
		Assert.Equal("1 51 53 103", Host.Value<string>(save, "select group_concat(Id, ' ') from Vehicle where IsCapture = 1 and IsNew = 1"));

		// A second photo of the same vehicle shows its name but no new icon.
		output = Host.Run(save, "seed 1", "tap buttonPlay", "wait 3", "tap Xe_2", "show", "show iconNew1");
		Assert.Contains("textTenXe1: Vehicle 1\n", output);
		Assert.Contains("iconNew1: active no", output);
	}

	[Fact]
	public void Energy_falls_each_second_hurries_at_10_and_at_0_opens_the_result_and_gives_back_one_run_items()
	{
		// FirstUse 1, with items 29 and 30 bought and marked used once, before a run left to run
		// out of energy.
		var save = Played("update Base set FirstUse = 1; update Item set IsBought = 1, isUsedOnce = 1 where Id in (29, 30)");
		var output = Host.Run(save, "tap buttonPlay", "wait 7.8", "show", "wait 4", "show", "show hurryUp", "wait 11", "show timeUp", "wait 2");
		// Energy counts down one a second from 20.
		Assert.Contains("textEnergy: ENERGY 014", output);
		Assert.Contains("textEnergy: ENERGY 010", output);
		// At 10 the hurry-up mark shows; at 0 timeUp shows and then the result scene opens.
		Assert.Contains("hurryUp: active yes", output);
		Assert.Contains("timeUp: active yes", output);
		Assert.Contains("== scene UI_Result", output);
		// Both one-run items are cleared again, and Heal in Base reads 6 afterwards.
		Assert.Equal(0, Host.Value<int>(save, "select count(*) from Item where IsBought + isUsedOnce > 0 and Id in (29, 30)"));
		Assert.Equal(6, Host.Value<float>(save, "select Heal from Base"));
	}

	[Fact]
	public void Pause_resumes_restarts_and_quits_when_confirmed_and_the_back_key_and_suspend_pause_too()
	{
		var output = Host.Run(Played(), "seed 1", "tap buttonPlay", "suspend", "show pauseScreen", "wait 3", "tap buttonPause", "wait 2", "show",
			"tap buttonRePlay", "show pauseScreen", "back", "show dialogQuit", "back", "suspend", "show pauseScreen", "back",
			"tap buttonPause", "tap buttonReStart", "tap buttonNORe", "tap buttonReStart", "tap buttonYESRe", "wait 3",
			"tap buttonPause", "tap buttonQuit", "tap buttonNOQ", "tap buttonQuit", "tap buttonYESQ");
		// A suspend right after the play tap, before the three-second wait, does not open the
		// pause screen.
		Assert.Contains("> suspend\n> show pauseScreen\npauseScreen: active no", output);
		// During two paused seconds energy stays at 19, and the touchable list starts with the
		// player and the three pause-screen buttons.
		Assert.Matches("> wait 2\n> show\ntextBestScore: 0000m\n[^>]*textEnergy: ENERGY 019\n[^>]*touchable: nguoiChoi buttonRePlay buttonReStart buttonQuit ", output);
		Assert.Contains("> tap buttonRePlay\n> show pauseScreen\npauseScreen: active no", output);
		// The back key on the running game opens the quit dialog.
		Assert.Contains("dialogQuit: active yes", output);
		// A later suspend during play opens the pause screen.
		Assert.Contains("> suspend\n> show pauseScreen\npauseScreen: active yes", output);
		// A confirmed restart reloads the play scene through UI_Load.
		Assert.Contains("> tap buttonYESRe\n== scene UI_Load\n== scene UI_Play\n", output);
		// A confirmed quit goes to the result screen.
		Assert.EndsWith("> tap buttonYESQ\n== scene UI_Result\n", output);
	}

	[Fact]
	public void One_run_items_29_and_30_in_use_show_on_the_play_screen()
	{
		var output = Host.Run(Played("update Item set isUsedOnce = 1 where Id in (29, 30)"), "tap buttonPlay", "show itemDungBanhXeo", "show itemDungNuocMam");
		// With both items in use, itemDungNuocMam sits at y 0.80.
		Assert.Contains("itemDungBanhXeo: active yes", output);
		Assert.Contains(At("itemDungNuocMam", "-7.55", "0.80"), output);

		output = Host.Run(Played("update Item set isUsedOnce = 1 where Id = 30"), "tap buttonPlay", "show itemDungBanhXeo", "show itemDungNuocMam");
		Assert.Contains("itemDungBanhXeo: active no", output);
		// With only item 30 in use, itemDungNuocMam moves up to y 1.36.
		Assert.Contains(At("itemDungNuocMam", "-7.55", "1.36"), output);
	}
}
