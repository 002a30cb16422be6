/*
 * Checks the static Common helpers and the lane setup component under xunit. Unity's Random is
 * seeded first, so the random draws repeat from run to run. Fixed outputs are compared exactly,
 * and random ones by range or by the full set of values they can take.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CommonRuleTests
{
	/// <summary>
	/// Draws 2000 times and returns the sorted distinct results, so a test can compare the whole
	/// set of reachable values rather than single draws.
	/// </summary>
	static int[] Rolls(System.Func<int> roll) => Enumerable.Range(0, 2000).Select(_ => roll()).Distinct().OrderBy(x => x).ToArray();

	[Fact]
	public void TanSuatLan_gives_each_traffic_type_its_seconds_between_vehicles()
	{
		Random.InitState(1);
		Assert.Equal(4f, Common.TanSuatLan(1));
		Assert.Equal(3f, Common.TanSuatLan(3));
		Assert.Equal(0f, Common.TanSuatLan(98));
		for (int i = 0; i < 500; i++)
		{
			Assert.InRange(Common.TanSuatLan(2), 4f, 5f);
			Assert.InRange(Common.TanSuatLan(4), 3f, 4f);
			Assert.InRange(Common.TanSuatLan(5), 2.5f, 4f);
		}
	}

	[Fact]
	public void LanAnToan_gives_the_safe_lane_spacing_of_each_stage()
	{
		// Stages 0 and 9 both give 0, and stages 5 to 8 repeat the spacings of stages 1 to 4.
		Assert.Equal(new[] { 0, 20, 25, 30, 40, 20, 25, 30, 40, 0 }, Enumerable.Range(0, 10).Select(Common.LanAnToan));
	}

	[Fact]
	public void SoCNV_puts_more_obstacles_on_later_stages()
	{
		Random.InitState(2);
		Assert.Equal(new[] { 0, 1, 2 }, Rolls(() => Common.SoCNV(1)));
		Assert.Equal(new[] { 0, 1, 2 }, Rolls(() => Common.SoCNV(2)));
		Assert.Equal(new[] { 1, 2, 3 }, Rolls(() => Common.SoCNV(3)));
		Assert.Equal(new[] { 1, 2, 3, 4 }, Rolls(() => Common.SoCNV(8)));
	}

	[Fact]
	public void LamTron_rounds_to_one_decimal()
	{
		Assert.Equal(7.5f, Common.LamTron(7.4812503f));
		Assert.Equal(-1.3f, Common.LamTron(-1.26f));
		// 0.83125 + 6 * 1.6625 is 10.80625 in exact arithmetic; comparing both sides after
		// rounding keeps float error in the sum out of the check.
		Assert.Equal(Common.LamTron(0.83125f + 6 * 1.6625f), Common.LamTron(10.8f));
	}
}

public class LaneSetupTests
{
	[Fact]
	public void Lane_list_starts_with_a_quiet_lane_and_grows_by_batches_of_traffic_and_obstacle_lanes()
	{
		InProcess.OpenDatabase();
		Random.InitState(3);
		// The database must be open before the component is added, because adding it fills
		// Common.listPhuongTien and Common.listLoaiLan, which the assertions read.
		var setup = new GameObject("csThietLapLanScript").AddComponent<CON_ThietLapLanScript>();

		Assert.Equal(105, Common.listPhuongTien.Count);
		Assert.Equal(98, Common.listLoaiLan[0]);
		int first = Common.listLoaiLan.Count;
		Assert.True(first > 9, "the nine lanes on screen need a type each");
		setup.AddThemLan();
		// AddThemLan appends a batch the same size as the first one, so the count doubles.
		Assert.Equal(2 * first, Common.listLoaiLan.Count);
		var rest = Common.listLoaiLan.Skip(1).ToList();
		Assert.All(rest, t => Assert.True(t == 99 || (t >= 1 && t <= 5), "lane type " + t));
		Assert.Contains(99, rest);
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, rest.Where(t => t != 99).Distinct().OrderBy(t => t));
	}
}
