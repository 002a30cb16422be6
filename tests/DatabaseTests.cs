/*
 * Opens each shipped database in this process and checks the rows the game's scripts index into:
 * stage, item and vehicle ids run without gaps from 1, every vehicle's speed id exists, and each
 * vehicle's stop-line bounds rise to lineE = 100.
 */
using System.Linq;
using Xunit;

public class DatabaseTests
{
	[Theory]
	[InlineData("VietNamRoad_v3_Default.db")]
	[InlineData("VietNamRoad_v3_Default_New.db")]
	public void Shipped_database_holds_the_rows_the_scripts_index_into(string name)
	{
		var ds = InProcess.OpenDatabase(name);

		Assert.Equal("1", ds.GetTableBase().Id);
		Assert.Equal(Enumerable.Range(1, 8), ds.ThongTinCacManChoi().Select(s => s.Id));
		Assert.Equal(Enumerable.Range(1, 30), ds.ThongTinSanVat().Select(i => i.Id));
		var vehicles = ds.ThongTinPhuongTien().ToList();
		Assert.Equal(Enumerable.Range(1, 105), vehicles.Select(v => v.Id));
		var speeds = ds.ThongTinSpeed().Select(s => s.Id).ToList();
		Assert.All(vehicles, v =>
		{
			Assert.Contains(v.SpeedId, speeds);
			Assert.Equal(100, v.lineE);
			Assert.True(v.lineA <= v.lineB && v.lineB <= v.lineC && v.lineC <= v.lineD && v.lineD <= v.lineE);
		});
		// The photo bonus thresholds, in table order.
		Assert.Equal(new[] { 5, 15, 30, 50 }, ds.getPicTotalBonus().Select(b => b.PicTotal));
		DataService._connection.Close();
	}
}
