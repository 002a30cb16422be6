/*
 * Runs end-to-end checks of the shop screen through Host. Each test prepares a save, usually a
 * fresh start changed by SQL, and replays a script of taps, back presses and show commands. It
 * then searches the printed transcript and queries the save database. Show lines print an object's
 * active state, position, sprite and collider, and touchable lines list the buttons that accept
 * taps. The last test instead builds the ad component directly across 500 seeded frames.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// The exact text a row's name shows while its item is locked.
	/// </summary>
	const string Hidden = "? ? ? ? ? ? ? ? ? ? ? ? ";

	/// <summary>
	/// Regex.Escape stops the parentheses and dots in position text from being read as pattern
	/// syntax.
	/// </summary>
	static int Count(string output, string text) => Regex.Matches(output, Regex.Escape(text)).Count;

	[Fact]
	public void Shop_lists_30_items_with_locked_names_hidden_and_price_or_bought_mark_and_shows_the_chosen_one()
	{
		var save = Host.Started("update Item set IsBought = 1 where Id = 2");
		var output = Host.Run(save, "tap buttonShop", "tap Row 4", "show", "show Check", "tap Row 5", "show");
		// The script has two full shows, each listing 30 two-digit IDs; 24 hidden names in each
		// show leave 6 visible on this save.
		Assert.Equal(2 * 30, Regex.Matches(output, "\nID: \\d\\d\n").Count);
		Assert.Equal(2 * 24, Count(output, "ItemName: " + Hidden + "\n"));
		Assert.Contains("ID: 01\nItemName: Sliced-chicken Noodle Soup\ntextSoLuongCanThiet: x 10\nID: 02\nItemName: Dish 2\nID: 03\n", output);
		Assert.Contains("ID: 05\nItemName: " + Hidden + "\ntextSoLuongCanThiet: x 50\n", output);
		Assert.Contains("Check: active yes, position (2.19, -1.86, 0.00), sprite 7,", output);
		Assert.Equal(1, Count(output, "sprite 7,"));
		Assert.Contains("textFunction: INVULNERABLE TIME + 0.2 SEC\ntextMoney: x 40\n", output);
		Assert.Contains("textName: 04     Dish 4\n", output);
		Assert.Contains("textDescription: Opens with stage 2\n", output);
		Assert.Contains("textName: 05     " + Hidden + "\n", output);
		Assert.Contains("touchable: buttonBack Row", output);
	}

	[Fact]
	public void Buying_says_not_enough_petals_or_asks_then_pays_saves_and_marks_the_row_bought()
	{
		var save = Host.Started("update Base set Flower = 15");
		var output = Host.Run(save, "tap buttonShop", "tap Row 2", "tap buttonBuy", "show", "tap buttonOK", "tap Row 1",
			"tap buttonBuy", "tap buttonNo", "tap buttonBuy", "show", "tap buttonYes", "show", "tap buttonOK", "show Check");
		// With 15 petals, row 2 can't be bought but row 1 at x 10 can. The first confirm is
		// cancelled with No, so only the second buy spends, and 15 - 10 leaves 5.
		Assert.Contains("textBuy: Not enough lotus petals! \\nYou can not buy it now!\n", output);
		Assert.Contains("textBuy: Are you sure to buy \\nSliced-chicken \\nNoodle Soup?\n", output);
		Assert.Contains("textBuy: Congratulations! \\nYou just bought\\nSliced-chicken Noodle Soup\ntextPlus: ENERGY + 5\n", output);
		Assert.Contains("textSoLuongHoaHienCo: x 5\n", output);
		// After the buy, Check sits on row 1, at y -0.73, against -1.86 for row 4 in the listing
		// test.
		Assert.Contains("Check: active yes, position (2.19, -0.73, 0.00), sprite 7,", output);
		Assert.Equal(5, Host.Value<int>(save, "select Flower from Base"));
		Assert.Equal("1", Host.Value<string>(save, "select group_concat(Id) from Item where IsBought = 1"));
	}

	[Fact]
	public void Items_29_and_30_once_bought_are_used_after_a_confirm_and_saved_as_in_use()
	{
		var save = Host.Started("update Item set IsBought = 1 where Id >= 29");
		// Rows 29 and 30 are used in turn. No on row 30 closes the popup without using the item,
		// and the last Use tap on row 29 checks that a used item can't reopen it.
		var output = Host.Run(save, "tap buttonShop", "tap Row 29", "tap buttonUse", "show", "tap buttonUseYes", "show",
			"tap buttonUseOk", "tap Row 30", "tap buttonUse", "tap buttonUseNo", "show popUpUse", "tap buttonUse", "tap buttonUseYes",
			"tap buttonUseOk", "show buttonUse", "tap Row 29", "tap buttonUse", "show popUpUse");
		Assert.Contains("textUse: Do you want to use \\nVietnamese Crepe?\n", output);
		Assert.Contains("textUse: Vietnamese Crepe used! \\nRecovery speed \\nincreased by 1 sec\n", output);
		Assert.Contains("popUpUse: active no", output);
		// An item in use can't be used again: its Use button no longer opens the popup.
		Assert.EndsWith("popUpUse: active no, position (0.00, 0.00, 0.00), sprite 0, collider none\n", output);
		Assert.Contains("buttonUse: active yes, position (0.00, 0.00, 0.00), sprite 13,", output);
		Assert.Equal(2, Host.Value<int>(save, "select count(*) from Item where isUsedOnce = 1 and Id >= 29"));
		Assert.Equal(1, Host.Value<int>(save, "select FirstUse from Base"));
		Assert.Equal(4.0, Host.Value<double>(save, "select Heal from Base"), 3);
		Assert.Equal(0.135, Host.Value<double>(save, "select TocDo from Base"), 3);
	}

	[Fact]
	public void Back_key_and_Back_button_return_to_the_title_and_an_interstitial_may_show()
	{
		// The seeds are set so that the first visit shows no ad and the second shows one.
		var output = Host.Run(Host.NewSave(), "seed 2", "tap buttonShop", "back", "seed 1", "tap buttonShop", "tap buttonBack");
		Assert.Contains("> tap buttonShop\n== scene UI_Load\n== scene UI_Shop\n> back\n== scene UI_Load\n== scene UI_Title\n", output);
		Assert.Contains("== scene UI_Shop\nad: interstitial shown\n> tap buttonBack\n== scene UI_Load\n== scene UI_Title\n", output);
	}

	[Fact]
	public void Each_effect_type_saves_its_change_and_petals_can_be_spent_to_the_last()
	{
		var save = Host.Started("update Base set Flower = 100");
		// Rows 1 to 4 are bought in order, each with Buy, Yes and OK; Flower ending at 0 means the
		// four prices add up to exactly 100.
		Host.Run(save, Enumerable.Range(1, 4).SelectMany(row => new[] { "tap Row " + row, "tap buttonBuy", "tap buttonYes", "tap buttonOK" })
			.Prepend("tap buttonShop").ToArray());
		Assert.Equal(4, Host.Value<int>(save, "select count(*) from Item where IsBought = 1"));
		Assert.Equal(0, Host.Value<int>(save, "select Flower from Base"));
		// Row 1's ENERGY + 5 on top of the 20 shown on a new title gives 25; BatTu carries row 4's
		// 0.2 sec.
		Assert.Equal(25, Host.Value<int>(save, "select Energy from Base"));
		Assert.Equal(4.5, Host.Value<double>(save, "select Heal from Base"), 3);
		Assert.Equal(0.135, Host.Value<double>(save, "select TocDo from Base"), 3);
		Assert.Equal(0.2, Host.Value<double>(save, "select BatTu from Base"), 3);
	}

	// How many of 500 seeded visits show the ad, with the Interestitial on an object of that tag.
	static int Shown(string tag) => Count(InProcess.Printed(() =>
	{
		for (int seed = 0; seed < 500; seed++)
		{
			UnityEngine.Random.InitState(seed);
			// Each seed gets a fresh object with the tag under test, which runs two frames before
			// it is destroyed.
			var ad = new GameObject("Interestitial") { tag = tag };
			ad.AddComponent<Interestitial>();
			Engine.Frame();
			Engine.Frame();
			UnityEngine.Object.Destroy(ad);
		}
	}), "ad: interstitial shown");

	[Fact]
	public void Interstitial_shows_once_on_six_in_ten_visits_of_the_shop_or_album_and_never_elsewhere()
	{
		// Six in ten of 500 is 300; the range from 270 to 330 allows for the spread of the seeded
		// draws.
		Assert.InRange(Shown("UI_Shop"), 270, 330);
		Assert.InRange(Shown("UI_Album"), 270, 330);
		Assert.Equal(0, Shown("Untagged"));
	}
}
