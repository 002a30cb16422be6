/*
 * Runs the host on a first start and on a later start, then checks the save folder it leaves
 * behind. The first test puts the old database in the save folder with progress written into it.
 * It expects the start to carry that progress into the new database, write Update4 as 0 to
 * PlayerPrefs.txt and open the title.
 */
using System.IO;
using Xunit;

public class LoadTests
{
	[Fact]
	public void First_start_copies_both_databases_carries_the_old_progress_over_and_opens_the_title()
	{
		var save = Host.NewSave();
		File.Copy(Path.Combine(System.AppContext.BaseDirectory, "assets", "VietNamRoad_v3_Default.db"), Path.Combine(save, "VietNamRoad_v3_Default.db"));
		Host.Sql(save, "update Base set Flower = 42, SoundOn = 0; update Stage set IsLock = 0, BestScore = 33 where Id = 2;" +
			"update Item set IsLocked = 0, IsBought = 1 where Id = 5; update Vehicle set IsCapture = 1 where Id = 7;" +
			"update Bonus set IsReceive = 1 where Id = 1", "VietNamRoad_v3_Default.db");

		var output = Host.Run(save, "show");

		Assert.Matches("== scene UI_Load\n== scene UI_Title\n", output);
		Assert.Contains("Update4\t0", File.ReadAllText(Path.Combine(save, "PlayerPrefs.txt")));
		Assert.Equal(42, Host.Value<int>(save, "select Flower from Base"));
		// SoundOn was 0 in the old database but reads 1 in the new one, so the sound setting is
		// not carried over.
		Assert.Equal(1, Host.Value<int>(save, "select SoundOn from Base"));
		Assert.Equal(33, Host.Value<int>(save, "select BestScore from Stage where Id = 2 and IsLock = 0"));
		Assert.Equal(1, Host.Value<int>(save, "select IsBought from Item where Id = 5 and IsLocked = 0"));
		Assert.Equal(1, Host.Value<int>(save, "select IsCapture from Vehicle where Id = 7"));
		Assert.Equal(1, Host.Value<int>(save, "select IsReceive from Bonus where Id = 1"));
		Assert.Contains("textSoLuongHoa: 42", output);
	}

	[Fact]
	public void Later_start_keeps_the_progress_and_gives_back_the_one_run_items_used_in_the_last_run()
	{
		// Items 29 and 30 are bought and marked used once, Heal is 4 and TocDo is 0.135; the later
		// start is expected to clear both items and set Heal and TocDo to 5 and 0.15.
		var save = Host.Started("update Base set Flower = 7, Heal = 4, TocDo = 0.135, FirstUse = 0;" +
			"update Item set IsBought = 1, isUsedOnce = 1 where Id in (29, 30)");

		var output = Host.Run(save, "show");

		Assert.Contains("== scene UI_Title", output);
		Assert.Contains("textSoLuongHoa: 7", output);
		Assert.Equal(0, Host.Value<int>(save, "select count(*) from Item where Id in (29, 30) and (IsBought = 1 or isUsedOnce = 1)"));
		Assert.Equal(5f, Host.Value<float>(save, "select Heal from Base"), 3);
		Assert.Equal(0.15f, Host.Value<float>(save, "select TocDo from Base"), 3);
	}
}
