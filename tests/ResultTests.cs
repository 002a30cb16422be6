/*
 * Tests the result screen. ResultRuleTests call CON_ResultScript.LuuKetQua and load the result
 * scene in this process. ResultTests run the host through a stage-1 run that walks two seconds and
 * quits to the result, then script that screen. LuuKetQua(stage, distance) is checked to keep only
 * a longer best and to unlock the next stage and its items from its pass score up.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ResultRuleTests
{
	/// <summary>
	/// Stage ids start at 1 and follow table order, so id - 1 is the row's index.
	/// </summary>
	static Stage Stage(int id) => Common.ds.ThongTinCacManChoi().ElementAt(id - 1);

	[Fact]
	public void Best_score_is_kept_only_when_the_run_is_longer()
	{
		InProcess.OpenDatabase();
		CON_ResultScript.LuuKetQua(3, 30);
		// 20 after 30 keeps 30; 31 then replaces it.
		CON_ResultScript.LuuKetQua(3, 20);
		Assert.Equal(30, Stage(3).BestScore);
		CON_ResultScript.LuuKetQua(3, 31);
		Assert.Equal(31, Stage(3).BestScore);
	}

	[Fact]
	public void Next_stage_and_its_items_unlock_only_at_or_past_its_pass_score_and_never_past_stage_8()
	{
		InProcess.OpenDatabase();
		// One short of stage 2's pass score leaves it locked. Reaching the score unlocks stage 2
		// and every item whose UnLockStageId is 2 or less.
		CON_ResultScript.LuuKetQua(1, Stage(2).PassScore - 1);
		Assert.Equal(1, Stage(2).IsLock);
		CON_ResultScript.LuuKetQua(1, Stage(2).PassScore);
		Assert.Equal(0, Stage(2).IsLock);
		var items = Common.ds.ThongTinSanVat().ToList();
		Assert.Contains(items, i => i.UnLockStageId == 2);
		Assert.All(items, i => Assert.Equal(i.UnLockStageId <= 2 ? 0 : 1, i.IsLocked));

		// A large score on stage 8 saves the best but unlocks nothing past it, so six of the eight
		// stages stay locked.
		CON_ResultScript.LuuKetQua(8, 9999);
		Assert.Equal(6, Common.ds.ThongTinCacManChoi().Count(s => s.IsLock == 1));
		Assert.Equal(9999, Stage(8).BestScore);
	}

	[Fact]
	public void Video_button_shows_the_no_ads_note_for_two_seconds_when_no_video_is_ready()
	{
		// With no video ready, the button should fall back to the note; finally restores ready for
		// other tests.
		Advertisement.ready = false;
		try
		{
			var output = InProcess.Printed(() =>
			{
				InProcess.NewSaveFolder();
				Scenes.Register();
				Engine.LoadScene("UI_Load");
				// Half a second on the load scene before jumping to the result.
				Engine.RunSeconds(0.5f);
				Engine.LoadScene("UI_Result");
				Engine.RunSeconds(2f);
				var noAds = Engine.Objects.Single(o => o.name == "noAds");
				// One touch is a Start then an Up, each followed by a frame.
				foreach (var phase in new[] { EasyTouch.Phase.Start, EasyTouch.Phase.Up })
				{
					EasyTouch.Touch(Engine.Objects.Single(o => o.name == "buttonAds"), phase);
					Engine.Frame();
				}
				// noAds shows at once and hides again within 2.1 seconds.
				Assert.True(noAds.activeSelf);
				Engine.RunSeconds(2.1f);
				Assert.False(noAds.activeSelf);
			});
			Assert.DoesNotContain("ad: video shown", output);
		}
		finally
		{
			Advertisement.ready = true;
		}
	}
}

public class ResultTests
{
	// A run on stage 1 that walks ahead for two seconds, then quits from the pause screen to the result screen.
	static string[] Run(params string[] then) =>
		new[] { "seed 1", "tap buttonPlay", "wait 3", "hold buttonLenTren 2", "tap buttonPause", "tap buttonQuit", "tap buttonYESQ" }.Concat(then).ToArray();

	/// <summary>
	/// IsFirst 0 keeps the help out of the run.
	/// </summary>
	static string Started() => Host.Started("update Base set IsFirst = 0");

	[Fact]
	public void Result_shows_the_distance_and_best_score_saves_a_new_best_and_unlocks_the_next_stage_at_its_pass_score()
	{
		// PassScore 3 for stage 2 lets the short run reach it.
		var save = Host.Started("update Base set IsFirst = 0; update Stage set PassScore = 3 where Id = 2");
		var output = Host.Run(save, Run("show", "tap buttonBack", "show"));
		// The distance from the result's first show; the two-second walk should land between 3 and
		// 9 m.
		int distance = int.Parse(Regex.Match(output, "== scene UI_Result\n> show\ntextQuangDuong: (\\d{4})m\n").Groups[1].Value);
		Assert.InRange(distance, 3, 9);
		// On this first run the best equals the distance, and no petals were collected.
		Assert.Contains($"textBestScore: {distance:0000}m\ntextEnergy: ENERGY  020\ntextSoLuongHoa: 0\n", output);
		Assert.Equal(distance, Host.Value<int>(save, "select BestScore from Stage where Id = 1"));
		Assert.Equal(0, Host.Value<int>(save, "select IsLock from Stage where Id = 2"));
		// Among items 5 to 28, reaching stage 2 unlocks items 5 to 8.
		Assert.Equal("5,6,7,8", Host.Value<string>(save, "select group_concat(Id) from Item where IsLocked = 0 and Id between 5 and 28"));
		// After Back, the stage list shows stage 1's best and the newly open stage 2.
		Assert.Contains($"TextRoad: Hanoi Road\ntextBest: Best  {distance:0000} m\ntextDescription: \nTextRoad: Hue Road\n", output);

		// With the best at 90 and stage 2 relocked at pass score 50, the same run neither replaces
		// the best nor unlocks stage 2.
		Host.Sql(save, "update Stage set BestScore = 90 where Id = 1; update Stage set IsLock = 1, PassScore = 50 where Id = 2");
		output = Host.Run(save, Run("show"));
		Assert.Contains($"textQuangDuong: {distance:0000}m\ntextBestScore: 0090m\n", output);
		Assert.Equal(90, Host.Value<int>(save, "select BestScore from Stage where Id = 1"));
		Assert.Equal(1, Host.Value<int>(save, "select IsLock from Stage where Id = 2"));
	}

	[Fact]
	public void Video_gives_5_petals_and_10_on_the_fourth_result_in_a_row_where_the_chance_shows()
	{
		// ViewAds 2 makes this result the third in the row, so the video pays 5. The next result
		// is the fourth: the chance mark shows, the video pays 10 and ViewAds resets to 0.
		var save = Host.Started("update Base set IsFirst = 0, ViewAds = 2");
		var output = Host.Run(save, Run("show chance", "tap buttonAds", "wait 2", "show"));
		Assert.Contains("chance: active no", output);
		Assert.Contains("ad: video shown", output);
		Assert.Contains("textSoLuongHoa: 5\n", output);
		output = Host.Run(save, Run("show chance", "tap buttonAds", "wait 2", "show"));
		Assert.Contains("chance: active yes", output);
		Assert.Contains("textSoLuongHoa: 15\n", output);
		Assert.Equal(15, Host.Value<int>(save, "select Flower from Base"));
		Assert.Equal(0, Host.Value<int>(save, "select ViewAds from Base"));
	}

	[Fact]
	public void Share_buttons_open_the_not_connected_dialog_here_and_a_touch_or_the_back_key_closes_it()
	{
		// A tap anywhere or the back key closes the dialog, and a later share button opens it
		// again.
		var output = Host.Run(Started(), Run("tap buttonFacebook", "show dialogNotConnectInternet", "tap", "show dialogNotConnectInternet",
			"tap buttonTwitter", "show dialogNotConnectInternet", "back", "show dialogNotConnectInternet", "tap buttonLine", "show dialogNotConnectInternet"));
		Assert.Equal(new[] { "yes", "no", "yes", "no", "yes" },
			Regex.Matches(output, "dialogNotConnectInternet: active (\\w+)").Select(m => m.Groups[1].Value));
		// The screen stays on the result; closing the dialog does not go to the title.
		Assert.DoesNotContain("UI_Title", output.Substring(output.IndexOf("UI_Result")));
	}

	[Fact]
	public void Back_button_and_back_key_return_to_the_title()
	{
		// Both routes pass through UI_Load to the title, and the banner shown there is the last
		// line printed.
		Assert.EndsWith("> tap buttonBack\n== scene UI_Load\n== scene UI_Title\nad: banner YOUR_BANNER_AD_UNIT_ID shown\n", Host.Run(Started(), Run("tap buttonBack")));
		Assert.EndsWith("> back\n== scene UI_Load\n== scene UI_Title\nad: banner YOUR_BANNER_AD_UNIT_ID shown\n", Host.Run(Started(), Run("back")));
	}

	[Fact]
	public void Debug_panel_adds_petals_unlocks_stages_2_to_4_and_clears_and_the_screen_shows_the_new_data()
	{
		var save = Started();
		// btn_10_cach adds 10 petals, and each level button unlocks that stage.
		var output = Host.Run(save, Run("tap buttonDebug", "tap btn_10_cach", "wait 1", "show", "tap btn_level_2", "wait 1",
			"tap btn_level_3", "wait 1", "tap btn_level_4", "wait 1"));
		Assert.Contains("textSoLuongHoa: 10\n", output);
		Assert.Equal(10, Host.Value<int>(save, "select Flower from Base"));
		Assert.Equal("1,2,3,4", Host.Value<string>(save, "select group_concat(Id) from Stage where IsLock = 0"));

		// btn_Clear sets petals to 0 and relocks stages 2 to 8, leaving seven locked.
		output = Host.Run(save, Run("tap buttonDebug", "tap btn_NoLimit", "wait 1", "tap btn_Clear", "wait 1", "show"));
		Assert.Contains("textBestScore: 0000m\ntextEnergy: ENERGY  020\ntextSoLuongHoa: 0\n", output);
		Assert.Equal(0, Host.Value<int>(save, "select Flower from Base"));
		Assert.Equal(7, Host.Value<int>(save, "select count(*) from Stage where IsLock = 1"));
	}
}
