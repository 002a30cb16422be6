/*
 * Tests play rules by calling the game's components in this process with a fixed Random seed. The
 * private LineDung is called through reflection, and a lane's vehicle pick is read from its
 * private xeTemp field. The whole play scene is also stepped frame by frame under simulated
 * touches.
 */
using Array = System.Array;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PlayRuleTests
{
	const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

	static int[] StopLines(int a, int b, int c, int d, int e)
	{
		var lineDung = typeof(CON_XeScript).GetMethod("LineDung", Private);
		var xe = new Vehicle { lineA = a, lineB = b, lineC = c, lineD = d, lineE = e };
		return Enumerable.Range(0, 1000).Select(_ => (int)lineDung.Invoke(new CON_XeScript(), new object[] { xe })).ToArray();
	}

	[Fact]
	public void A_stopping_vehicle_picks_its_stop_line_from_lineA_to_lineE_as_rising_percent_bounds()
	{
		Random.InitState(5);
		var even = StopLines(20, 40, 60, 80, 100);
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, even.Distinct().OrderBy(l => l));
		// With bounds 20 apart, each line should get about a fifth of the 1000 rolls, 150 to 250.
		Assert.All(even.GroupBy(l => l), g => Assert.InRange(g.Count(), 150, 250));
		Assert.All(StopLines(100, 100, 100, 100, 100), l => Assert.Equal(1, l));
		Assert.All(StopLines(0, 0, 0, 0, 100), l => Assert.Equal(5, l));
		// A roll above lineE goes to the last line.
		Assert.Equal(new[] { 1, 5 }, StopLines(90, 90, 90, 90, 90).Distinct().OrderBy(l => l));
		// A roll on a bound goes to the lower line: lines 2-4, from 50 to 50, are never chosen.
		Assert.Equal(new[] { 1, 5 }, StopLines(50, 50, 50, 50, 100).Distinct().OrderBy(l => l));
	}

	[Fact]
	public void A_lane_picks_its_vehicle_from_the_stage_list_by_distance_with_rare_ones_far_out()
	{
		InProcess.OpenDatabase();
		Random.InitState(6);
		Common.listPhuongTien = Common.ds.ThongTinPhuongTien().ToList();
		Common.listLoaiLan = new List<int> { 1 };
		var go = new GameObject("lane");
		// Kept inactive so the engine does not update the lane between the direct TaoTanSuatXeChay
		// calls.
		go.SetActive(false);
		var lane = go.AddComponent<CON_LanScript>();
		lane.id = go.AddComponent<TextMesh>();
		var xeTemp = typeof(CON_LanScript).GetField("xeTemp", Private);
		for (Common.stage = 1; Common.stage <= 8; Common.stage++)
		{
			// Each stage's ordered vehicle id list; picks are reported as 1-based positions in it.
			var list = (int[])typeof(Const).GetField("LIST_ID_XE_STAGE_" + Common.stage).GetValue(null);
			int[] Picks(int distance)
			{
				Common.quangDuong = distance;
				return Enumerable.Range(0, 300).Select(_ =>
				{
					lane.TaoTanSuatXeChay(0);
					var xe = (Vehicle)xeTemp.GetValue(lane);
					Assert.Equal(Common.stage, xe.StageId);
					return Array.IndexOf(list, xe.Id) + 1;
				}).Distinct().OrderBy(i => i).ToArray();
			}
			// At distance 0 picks come from positions 1 to 5, at 100 from 4 to 8, and at 600 from
			// 6 to 10 plus rarer picks beyond 10, up to 12 on stage 8 and 13 elsewhere.
			Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Picks(0));
			Assert.Equal(new[] { 4, 5, 6, 7, 8 }, Picks(100));
			var far = Picks(600);
			Assert.Equal(new[] { 6, 7, 8, 9, 10 }, far.Where(i => i <= 10));
			Assert.Contains(far, i => i > 10);
			Assert.All(far, i => Assert.InRange(i, 6, Common.stage == 8 ? 12 : 13));
		}
		UnityEngine.Object.Destroy(go);
	}

	[Fact]
	public void The_lane_list_grows_while_five_lanes_are_still_ahead()
	{
		// The play screen as the host builds it, walked straight ahead through 17 lanes.
		InProcess.NewSaveFolder();
		Scenes.Register();
		Engine.LoadScene("UI_Load");
		// IsFirst 0 skips the help screen, and Energy 99 keeps the run from ending during the
		// walk.
		Host.Sql(Application.persistentDataPath, "update Base set IsFirst = 0, Heal = 0, Energy = 99");
		Random.InitState(3);
		Common.stage = 1;
		Engine.LoadScene("UI_Play");
		Engine.RunSeconds(3);
		var forward = Engine.Objects.First(o => o.name == "buttonLenTren");
		EasyTouch.Touch(forward, EasyTouch.Phase.Start);
		// Limited to 30 seconds of 60 frames, so a stalled walk ends the loop and fails the final
		// count.
		for (int frame = 0; frame < 60 * 30 && Common.quangDuong < 17; frame++)
		{
			Engine.Frame();
			// Laying out the lane that comes into view reads the type of lane quangDuong + 5.
			Assert.True(Common.listLoaiLan.Count > Common.quangDuong + 5, "lane " + Common.quangDuong);
			// A Down each frame keeps the forward button held.
			EasyTouch.Touch(forward, EasyTouch.Phase.Down);
		}
		EasyTouch.Touch(forward, EasyTouch.Phase.Up);
		Engine.Frame();
		Assert.Equal(17, Common.quangDuong);
		// After 17 lanes the lane type list holds 40 entries.
		Assert.Equal(40, Common.listLoaiLan.Count);
		Engine.LoadScene("none");
	}
}
