/*
 * Checks the title screen through the same Host transcript. It covers the stage cards, the energy
 * and petal counts, stage browsing, sound, help, the quit dialog, moves to other scenes, the debug
 * panel, the banner and the shaking object. Saves are either new or changed by SQL before or
 * between runs. The save database is read back afterwards to confirm what was kept. The last test
 * registers a scene with Engine directly so it can check a single component.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TitleTests
{
	[Fact]
	public void Title_shows_the_stage_cards_energy_petals_and_the_bonus_marker()
	{
		// A best of 52 is printed padded to four digits, as 0052.
		var save = Host.Started("update Stage set BestScore = 52 where Id = 1; update Base set Flower = 12");
		var output = Host.Run(save, "show", "show bonusPicture");
		Assert.Contains("TextRoad: Hanoi Road\ntextBest: Best  0052 m\n", output);
		// Stages 2 to 8 are locked on this save. Stage n asks for 10 × (n − 1) m on stage n − 1
		// and shows no road name; stage 3, for example, asks for 20 m on stage 2.
		for (int stage = 2; stage <= 8; stage++)
			Assert.Contains($"textDescription: Reach {10 * (stage - 1)} m\\non stage {stage - 1}\\nto unlock\nTextRoad: \n", output);
		Assert.Contains("textEnergy: ENERGY  020\ntextSoLuongHoa: 12\n", output);
		Assert.Contains("bonusPicture: active no", output);

		// Marking vehicles 1 to 5 as captured between runs turns the bonus marker on at the next
		// start.
		Host.Sql(save, "update Vehicle set IsCapture = 1 where Id <= 5");
		Assert.Contains("bonusPicture: active yes", Host.Run(save, "show bonusPicture"));
	}

	[Fact]
	public void Next_and_previous_browse_the_stages_with_wrap_around_and_Play_is_off_on_a_locked_stage()
	{
		// Next moves to the locked stage 2, where Play shows sprite 14 with its collider off, so
		// tapping it loads no play scene. Two Previous taps go back to stage 1 and then wrap round
		// to stage 8.
		var output = Host.Run(Host.NewSave(), "tap btnNext", "show buttonPlay", "show nenDuong", "tap buttonPlay",
			"tap btnPrevious", "tap btnPrevious", "show nenDuong", "show backGround", "show buttonPlay", "show stageContent",
			"tap btnNext", "show stageContent");
		Assert.Contains("buttonPlay: active yes, position (0.00, 0.00, 0.00), sprite 14, collider off", output);
		Assert.Contains("nenDuong: active yes, position (0.00, 0.00, 0.00), sprite 30", output);
		Assert.DoesNotContain("UI_Play", output);
		Assert.Contains("nenDuong: active yes, position (0.00, 0.00, 0.00), sprite 31", output);
		Assert.Contains("backGround: active yes, position (0.00, 0.00, 0.00), sprite 8", output);
		// From stage 1 back to stage 8, then on to stage 1: the strip slides to the last card and back to the first.
		Assert.Contains("stageContent: active yes, position (-52.50, -0.55, 0.00)", output);
		Assert.EndsWith("stageContent: active yes, position (0.00, -0.55, 0.00), sprite 0, collider none\n", output);
	}

	[Fact]
	public void Play_on_an_unlocked_stage_goes_through_the_load_screen_to_the_play_screen()
	{
		var output = Host.Run(Host.NewSave(), "tap buttonPlay");
		Assert.Contains("> tap buttonPlay\n== scene UI_Load\n== scene UI_Play", output);
	}

	[Fact]
	public void Sound_button_switches_sound_off_and_on_and_saves_it_and_a_new_start_switches_it_on()
	{
		var save = Host.NewSave();
		var output = Host.Run(save, "tap buttonSound", "show buttonSound");
		Assert.Contains("buttonSound: active yes, position (0.00, 0.00, 0.00), sprite 27", output);
		Assert.Equal(0, Host.Value<int>(save, "select SoundOn from Base"));
		output = Host.Run(save, "show buttonSound", "tap buttonSound", "wait 0.5", "tap buttonSound", "show buttonSound");
		// There are two matches. The second run starts with sound shown on even though 0 was
		// saved, then switches it off and on again, leaving SoundOn at 1.
		Assert.Equal(2, Regex.Matches(output, "buttonSound: active yes, position \\(0.00, 0.00, 0.00\\), sprite 0,").Count);
		Assert.Equal(1, Host.Value<int>(save, "select SoundOn from Base"));
	}

	[Fact]
	public void Help_opens_the_help_screen_and_Close_closes_it()
	{
		var output = Host.Run(Host.NewSave(), "tap buttonHelp", "show", "tap buttonClose", "show helpScreen", "show");
		Assert.Contains("touchable: buttonClose\n", output);
		Assert.Contains("helpScreen: active no", output);
		// After Close, every title button accepts taps again; the help screen allowed only
		// buttonClose.
		Assert.Contains("touchable: buttonAlbum buttonShop btnNext btnPrevious buttonPlay buttonHelp buttonSound buttonMoreGame buttonDebug\n", output);
	}

	[Fact]
	public void More_games_opens_the_store_address()
	{
		Assert.Contains("url: http://apps.example/appinfo/", Host.Run(Host.NewSave(), "tap buttonMoreGame"));
	}

	[Fact]
	public void Back_key_opens_the_quit_dialog_No_closes_it_and_Yes_quits()
	{
		// On stage 8, which is locked: closing help or the dialog leaves Play off.
		var output = Host.Run(Host.NewSave(), "tap btnPrevious", "tap buttonHelp", "back", "show helpScreen", "show buttonPlay",
			"back", "show", "tap buttonNo", "show popUp", "show buttonPlay", "back", "back", "show buttonPlay", "back", "tap buttonYes",
			"show popUp");
		Assert.Contains("helpScreen: active no", output);
		Assert.Contains("textNotice: Would you like to \\nquit the game？", output);
		Assert.Contains("touchable: buttonYes buttonNo\n", output);
		Assert.Contains("popUp: active no", output);
		// Play stays off on the locked stage 8 in three cases: after help closes with back, after
		// No, and after two backs open and close the dialog.
		Assert.Equal(3, Regex.Matches(output, "buttonPlay: active yes, position \\(0.00, 0.00, 0.00\\), sprite 14, collider off").Count);
		// The transcript ends at the Yes tap, so the final show command prints nothing.
		Assert.EndsWith("> tap buttonYes\n", output);
	}

	[Fact]
	public void Album_and_Shop_buttons_open_those_screens()
	{
		Assert.Contains("== scene UI_Load\n== scene UI_Album", Host.Run(Host.NewSave(), "tap buttonAlbum"));
		Assert.Contains("== scene UI_Load\n== scene UI_Shop", Host.Run(Host.NewSave(), "tap buttonShop"));
	}

	[Fact]
	public void Debug_panel_adds_petals_up_to_999_clears_progress_and_unlocks_stages_with_their_items()
	{
		var save = Host.NewSave();
		var output = Host.Run(save, "tap buttonDebug", "tap btn_10_cach", "wait 1", "tap btn_100_cach", "wait 1", "show textSoLuongHoa",
			"tap btn_level_2", "wait 1", "show");
		// Adding 10 and then 100 petals leaves 110 saved.
		Assert.Equal(110, Host.Value<int>(save, "select Flower from Base"));
		Assert.Contains("TextRoad: Hue Road", output);
		Host.Run(save, "tap buttonDebug", "tap btn_1000_cach", "wait 1", "tap btn_level_3", "wait 1", "tap btn_level_4", "wait 1",
			"tap btn_level_5", "wait 1", "tap btn_level_6", "wait 1", "tap btn_level_7", "wait 1", "tap btn_level_8", "wait 1");
		// Adding 1000 to 110 stops at 999. Unlocking stages 3 to 8 leaves no stage locked and
		// opens 12 of items 8 to 28.
		Assert.Equal(999, Host.Value<int>(save, "select Flower from Base"));
		Assert.Equal(0, Host.Value<int>(save, "select count(*) from Stage where IsLock = 1"));
		Assert.Equal(12, Host.Value<int>(save, "select count(*) from Item where IsLocked = 0 and Id between 8 and 28"));

		output = Host.Run(save, "tap buttonDebug", "tap btn_Clear", "wait 1", "show");
		Assert.Equal(0, Host.Value<int>(save, "select Flower from Base"));
		// Clear sets petals back to 0 and locks 7 of the eight stages again.
		Assert.Equal(7, Host.Value<int>(save, "select count(*) from Stage where IsLock = 1"));
		Assert.Contains("textSoLuongHoa: 0", output);
	}

	[Fact]
	public void Debug_no_limit_keeps_the_energy_from_falling_in_play()
	{
		var output = Host.Run(Host.Started("update Base set IsFirst = 0"), "tap buttonDebug", "tap btn_NoLimit", "tap btn_close", "tap buttonPlay", "wait 8", "show");
		Assert.Contains("== scene UI_Play", output);
		// After 8 s of play with no limit, the energy text still reads 020.
		Assert.Contains("textEnergy: ENERGY 020\n", output);
	}

	[Fact]
	public void Title_requests_a_banner_and_SetVibrato_shakes_its_object()
	{
		// Positions are shown at the start, 0.4 s later, 120 s after that and 0.4 s after that
		// again.
		var output = Host.Run(Host.NewSave(), "show SetVibrato", "wait 0.4", "show SetVibrato", "wait 120", "show SetVibrato",
			"wait 0.4", "show SetVibrato");
		Assert.Contains("ad: banner YOUR_BANNER_AD_UNIT_ID shown", output);
		Assert.Contains("SetVibrato: active yes, position (0.12, -0.75, 0.00)", output);
		Assert.Contains("SetVibrato: active yes, position (-0.40, -0.75, 0.00)", output);
		var poses = Regex.Matches(output, "SetVibrato: active yes, position (.*)").Select(m => m.Groups[1].Value).ToArray();
		// The shake restarts every 120 s and still swings between the two poses.
		Assert.NotEqual(poses[2], poses[3]);
	}

	[Fact]
	public void TestStatusBtn_clears_its_flag_when_it_wakes()
	{
		testStatusBtn button = null;
		// The scene factory sets isAction before loading, so reading false after LoadScene shows
		// that the component cleared it when it woke.
		Engine.RegisterScene("testStatusBtn", () => { button = new GameObject("testStatusBtn").AddComponent<testStatusBtn>(); button.isAction = true; });
		Engine.LoadScene("testStatusBtn");
		Assert.False(button.isAction);
	}
}
