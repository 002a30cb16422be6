/*
 * Calls the share plug-ins and the database layer directly in this process. The share tests swap
 * Console.Out to capture the lines the Android and share calls print, then compare the calls and
 * arguments. The database test points DataService at a new file, builds it with CreateDB, adds
 * rows through the Create methods and reads them back through the getters.
 */
using System.IO;
using System.Linq;
using SQLite;
using UnityEngine;
using Xunit;

public class LibraryTests
{
	const string Text = "I crossed 120 m!";
	/// <summary>
	/// Both share tests compare against the length of this picture's PNG encoding, computed once.
	/// </summary>
	static readonly Texture2D Picture = new Texture2D(8, 8);
	static readonly int PngLength = Picture.EncodeToPNG().Length;

	[Fact]
	public void Share_plug_in_sends_the_text_and_a_PNG_of_the_picture_to_the_Android_share_class()
	{
		// Starts as true, so the final assert proves CheckAppInstalled actually returned false.
		bool installed = true;
		var output = InProcess.Printed(() =>
		{
			CALNORENGameShareSocial.image = Picture;
			CALNORENGameShareSocial.ShareAllApp(Text);
			CALNORENGameShareSocialAndroid.ShareAllAppText(Text);
			CALNORENGameShareSocialAndroid.ShareAppTextWithImage("line", Text, Picture);
			CALNORENGameShareSocialAndroid.ShareAppText("line", Text);
			installed = CALNORENGameShareSocialAndroid.CheckAppInstalled("line");
		});
		const string Share = "android: vn.syrorio.hssgame.ShareSocial.";
		// ShareAllApp with an image set goes to shareTextWithImage with an empty package name; the
		// picture always travels as a base64 PNG.
		Assert.Equal(new[]
		{
			$"{Share}shareTextWithImage(null, \"\", \"{Text}\", <PNG of {PngLength} bytes as base64>)",
			$"{Share}shareText(null, \"\", \"{Text}\")",
			$"{Share}shareTextWithImage(null, \"line\", \"{Text}\", <PNG of {PngLength} bytes as base64>)",
			$"{Share}shareText(null, \"line\", \"{Text}\")",
			$"{Share}checkAppInstalled(null, \"line\")",
		}, output.Split('\n').Where(l => l.StartsWith(Share)));
		// Each of the five share calls looks up the current activity once.
		Assert.Equal(5, output.Split('\n').Count(l => l == "android: com.unity3d.player.UnityPlayer.currentActivity"));
		Assert.False(installed);

		// On an iOS player the share goes to the iOS plug-in's native code, which only an iOS build links.
		Application.platform = RuntimePlatform.IPhonePlayer;
		// The platform is put back to Android in finally so later tests see the default.
		try
		{
			System.Exception error = null;
			output = InProcess.Printed(() => error = Record.Exception(() => CALNORENGameShareSocial.ShareAllApp(Text)));
			// A DllNotFoundException with no Android line printed shows the iOS branch was taken.
			Assert.IsType<System.DllNotFoundException>(error);
			Assert.DoesNotContain("android:", output);
		}
		finally { Application.platform = RuntimePlatform.Android; }
	}

	[Fact]
	public void Social_gate_starts_share_intents_and_mails_with_and_without_a_PNG()
	{
		var output = InProcess.Printed(() =>
		{
			AndroidSocialGate.StartShareIntent("Share", Text);
			AndroidSocialGate.StartShareIntent("Share", Text, Picture, "twi");
			AndroidSocialGate.SendMail("Mail", Text, "Run", "a@b.c");
			AndroidSocialGate.SendMail("Mail", Text, "Run", "a@b.c", Picture);
		});
		// Share intents leave subject and recipients empty and put StartShareIntent's fourth
		// argument in package; mails fill subject and recipients. A call without a picture prints
		// image=none.
		Assert.Equal(
			$"share: intent caption=\"Share\" text=\"{Text}\" subject=\"\" recipients=\"\" package=\"\" image=none\n" +
			$"share: intent caption=\"Share\" text=\"{Text}\" subject=\"\" recipients=\"\" package=\"twi\" image={PngLength} bytes\n" +
			$"share: mail caption=\"Mail\" text=\"{Text}\" subject=\"Run\" recipients=\"a@b.c\" package=\"\" image=none\n" +
			$"share: mail caption=\"Mail\" text=\"{Text}\" subject=\"Run\" recipients=\"a@b.c\" package=\"\" image={PngLength} bytes\n",
			output);
	}

	[Fact]
	public void CreateDB_and_the_Create_calls_make_rows_that_the_getters_find()
	{
		// The connection is set before DataService is built, so every call below works on this new
		// file.
		DataService._connection = new SQLiteConnection(Path.Combine(InProcess.NewSaveFolder(), "new.db"));
		var ds = new DataService();
		ds.CreateDB();
		ds.CreateStage("Hanoi", "first", 0, 1, 2, 0, 0, "", 31);
		ds.CreateStage("Hue", "second", 0, 3, 4, 1, 10, "Reach 10 m", 29);
		ds.CreateItem("Pho", "Noodle Soup", "d", "h", 0, 0, 5, 3, "food", 1, 0, 0, 0, 0, 0);
		ds.CreateItem("Banh", "Rice Rolls", "d", "h", 1, 0, 9, 0, "food", 2, 0, 1, 0, 0.5f, 0);
		ds.CreateBonus(5, 10, 0);
		ds.CreateBonus(15, 30, 0);
		var speed = ds.CreateSpeed("slow", 6);
		ds.CreateBase("1", 1, 20, 0, 1, 0, 1, 0.15f, 5, 0, 0);
		var car = ds.CreateVehicle("Xe", "Car", "d", "h", 0, 0, 7, 1, 0, 2, speed.Id, 1, 1, 0, 0, 0, 10, 20, 40, 60, 80, 100, 1, 1, 0, 0);
		var bus = ds.CreateVehicle("Buyt", "Bus", "d", "h", 0, 0, 8, 2, 1, 5, speed.Id, 1, 1, 0, 0, 0, 0, 20, 40, 60, 80, 100, 1, 1, 0, 0);

		// GetTableStage and GetTableBonus return the first row created.
		Assert.Equal(("Hanoi", 31), (ds.GetTableStage().Name, ds.GetTableStage().RoadImageID));
		Assert.Equal((5, 10), (ds.GetTableBonus().PicTotal, ds.GetTableBonus().Prize));
		Assert.Equal(new[] { 5, 15 }, ds.ThongTinBonus().Select(b => b.PicTotal));
		Assert.Equal(new[] { "Noodle Soup", "Rice Rolls" }, ds.ThongTinItem().Select(i => i.NameJP));
		Assert.Equal(0.5f, ds.ThongTinItem().Last().Heal);
		Assert.Equal(("slow", 6f), (ds.ThongTinSpeed().Single().Name, ds.ThongTinSpeed().Single().Value));
		Assert.Equal("Bus", ds.GetVehicleWithID(bus.Id).NameJP);
		Assert.Equal((1, 10), (ds.GetVehicleWithID(car.Id).StageId, ds.GetVehicleWithID(car.Id).rate));
		// Only the bus belongs to stage 2.
		Assert.Equal(new[] { bus.Id }, ds.GetVehicleWithStage(2).Select(v => v.Id));
		Assert.Equal(20, ds.GetTableBase().Energy);
		DataService._connection.Close();
	}
}
