/*
 * Checks the album screen two ways. The first three tests drive the host process through scripted
 * taps and shows, then read its printed output and save database. The last test opens the database
 * in this process, loads the album scene directly, and reads the photos-left text and the petal
 * count after each visit. The visits in that test share one database, so each one builds on
 * bonuses already marked paid by the ones before it.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AlbumTests
{
	/// <summary>
	/// The text the album prints for a vehicle not yet captured, both as its item name and after
	/// its number in textName.
	/// </summary>
	const string Hidden = "? ? ? ? ? ? ? ? ? ? ? ?";

	[Fact]
	public void Album_lists_vehicles_1_to_50_with_names_of_captured_ones_and_shows_picture_stars_and_hint()
	{
		// On a new save no vehicle is captured, so the count reads 00 of 50.
		Assert.Contains("textSoLuongAnh: 00/50\n", Host.Run(Host.NewSave(), "tap buttonAlbum", "show"));
		var save = Host.Started("update Vehicle set IsCapture = 1, IsNew = 1 where Id = 2");
		var output = Host.Run(save, "tap buttonAlbum", "show", "tap Row 2", "show", "show xe", "show star3", "show star4", "show New",
			"tap Row 3", "show", "show xe", "show star1");
		Assert.Contains("textSoLuongAnh: 01/50\n", output);
		// Three full-list shows, each printing 49 hidden names, one for every vehicle except the
		// captured vehicle 2.
		Assert.Equal(3 * 49, Regex.Matches(output, Regex.Escape("ItemName: " + Hidden + " \n")).Count);
		Assert.Contains("ID: 02\nItemName: Vehicle 2\n", output);
		Assert.Contains("textDescription: Description of vehicle 2\ntextName: 02   Vehicle 2\n", output);
		// A captured vehicle's picture sits at the origin and shows its own sprite.
		Assert.Contains("xe: active yes, position (0.00, 0.00, 0.00), sprite 2,", output);
		Assert.Contains("star3: active yes", output);
		Assert.Contains("star4: active no", output);
		Assert.Contains("New: active no, position (-3.10, -0.22, 0.00), sprite 0, collider none\nNew: active yes", output);
		// An uncaptured vehicle keeps the hidden name and gets a stage hint as its description;
		// its picture switches to sprite 50, raised to y 2.39.
		Assert.Contains("textDescription: Seen on stage 1\ntextName: 03   " + Hidden + "\n", output);
		Assert.Contains("xe: active yes, position (0.00, 2.39, 0.00), sprite 50,", output);
		Assert.Contains("star1: active no", output);
	}

	[Fact]
	public void Photo_bonuses_due_are_paid_once_with_a_popup_that_OK_steps_through()
	{
		// Capturing vehicles 1 to 15 makes the 5-photo and 15-photo bonuses due at once, so OK has
		// to step through two popups.
		var save = Host.Started("update Vehicle set IsCapture = 1 where Id <= 15");
		var output = Host.Run(save, "tap buttonAlbum", "show", "tap buttonOK", "show", "tap buttonOK", "show blackBG", "back",
			"tap buttonAlbum", "show blackBG");
		Assert.Contains("textPopUp: You just got 5 photos! \\n10 lotus flowers received\n", output);
		Assert.Contains("textPopUp: You just got 15 photos! \\n20 lotus flowers received\n", output);
		// blackBG is hidden after the second OK, and it stays hidden on the next visit because
		// both bonuses are marked paid.
		Assert.Equal(2, Regex.Matches(output, "blackBG: active no").Count);
		// 10 + 20 petals, each bonus paid once.
		Assert.Equal(30, Host.Value<int>(save, "select Flower from Base"));
	}

	[Fact]
	public void Back_key_and_Back_button_return_to_the_title_and_an_interstitial_may_show()
	{
		// With seed 2 the first visit shows no interstitial; with seed 1 the second visit shows
		// one.
		var output = Host.Run(Host.NewSave(), "seed 2", "tap buttonAlbum", "back", "seed 1", "tap buttonAlbum", "tap buttonBack");
		Assert.Contains("> tap buttonAlbum\n== scene UI_Load\n== scene UI_Album\n> back\n== scene UI_Load\n== scene UI_Title\n", output);
		Assert.Contains("== scene UI_Album\nad: interstitial shown\n> tap buttonBack\n== scene UI_Load\n== scene UI_Title\n", output);
	}

	// Opens the album with vehicles 1 to photos captured: the photos-left text ("" when hidden) and the petals held.
	static (string, int) Visit(int photos)
	{
		// The comparison sets IsCapture to 1 for ids up to photos and to 0 above, so each visit
		// starts with exactly that many captured.
		DataService._connection.Execute("update Vehicle set IsCapture = Id <= ?", photos);
		Engine.LoadScene("UI_Album");
		var left = Engine.Objects.Single(o => o.name == "textPicBonus");
		// When no bonus is left, textPicBonus is inactive, and Visit reports that as an empty
		// string.
		return (left.activeSelf ? left.GetComponent<TextMesh>().text : "", Common.ds.GetTableBase().Flower);
	}

	[Fact]
	public void Photos_left_count_to_the_next_bonus_and_each_bonus_is_paid_once()
	{
		InProcess.OpenDatabase();
		Scenes.Register();
		try
		{
			// Bonuses pay 10, 20, 30 and 50 petals at 5, 15, 30 and 50 photos. With 7 photos, 15 -
			// 7 = 8 are left. Repeating 5 pays nothing more. At 30 the total is 10 + 20 + 30 = 60
			// with 20 left, and at 50 it is 110 and the text hides.
			Assert.Equal(("5", 0), Visit(0));
			Assert.Equal(("1", 0), Visit(4));
			Assert.Equal(("10", 10), Visit(5));
			Assert.Equal(("10", 10), Visit(5));
			Assert.Equal(("8", 10), Visit(7));
			Assert.Equal(("15", 30), Visit(15));
			Assert.Equal(("20", 60), Visit(30));
			Assert.Equal(("", 110), Visit(50));
		}
		finally
		{
			Engine.LoadScene("none");
			Common.isShowDialog = false;
		}
	}
}
