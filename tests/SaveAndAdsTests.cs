using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>Jobs 10 and 11: saving progress and the ads.</summary>
public class SaveAndAdsTests
{
	static string SavePath() { return Path.Combine(Game.Folder, "gp2.dat"); }

	static bool Saved() { return File.Exists(SavePath()); }

	[Fact]
	public void ProgressSurvivesQuitAndLoadsOnTheNextStart()
	{
		Game.Start();
		Game.PlayTutorial();
		Game.Press("Далі");
		string word = GameManager.instance.currentWord;
		// The tutorial leaves 9 tips, and opening tile 4 of the next word costs one, hence 8 after
		// the restart.
		Game.PressTile(4);
		Engine.Send("OnApplicationQuit");

		// Restarting on the same folder loads what quitting saved.
		Game.Start(Game.Folder);
		Assert.Equal(999, Database.instance.tutorialState);
		Assert.Equal(8, Database.instance.tips);
		Assert.True(Game.Album(1).pictures["ТЮЛЬПАН"].solved);
		Assert.Equal(new[] { 4 }, Game.Album(1).pictures[word].openedTiles);
		string screen = Game.Screen();
		Assert.Contains("[1] Album: 1 / 50", screen);
		Assert.DoesNotContain("Finger", screen);
	}

	[Fact]
	public void SavesOnlyOnceTheTutorialIsDoneEveryTenSecondsAndOnFocusLossAndPause()
	{
		Game.Start();
		// Eleven seconds pass one ten-second mark, yet nothing is saved while the tutorial is
		// unfinished, whichever event arrives.
		Engine.Run(11);
		Engine.Send("OnApplicationFocus", false);
		Engine.Send("OnApplicationPause", true);
		Engine.Send("OnApplicationQuit");
		Assert.False(Saved());

		Database.instance.tutorialState = 999;
		Engine.Run(10);
		Assert.True(Saved());
		File.Delete(SavePath());
		// Gaining focus and resuming do not save; losing focus and pausing do.
		Engine.Send("OnApplicationFocus", true);
		Engine.Send("OnApplicationPause", false);
		Assert.False(Saved());
		Engine.Send("OnApplicationFocus", false);
		Assert.True(Saved());
		File.Delete(SavePath());
		Engine.Send("OnApplicationPause", true);
		Assert.True(Saved());

		// A save that fails is tried again at the next one.
		Directory.Delete(Game.Folder, true);
		Engine.Send("OnApplicationFocus", false);
		Directory.CreateDirectory(Game.Folder);
		Engine.Run(10);
		Assert.True(Saved());
	}

	[Fact]
	public void LoadingASaveAddsWhatItLacksAndReplacesШЛЕМByШОЛОМ()
	{
		Game.Start();
		// progress.albums is the live Database dictionary, so the edits on the next lines change
		// the saved data too: one picture removed, a ШЛЕМ copy of ШОЛОМ added to album 3, and
		// album 10 dropped.
		GameProgress progress = new GameProgress { tutorialState = 999, tips = 4, albums = Database.instance.albums };
		string missing = Game.Album(1).pictures.Keys.ElementAt(5);
		Game.Album(1).pictures.Remove(missing);
		Game.Album(3).pictures.Add("ШЛЕМ", new Picture("helmet", Game.Album(3).pictures["ШОЛОМ"].buttons));
		progress.albums.Remove(10);
		using (FileStream stream = File.Create(SavePath()))
			new BinaryFormatter().Serialize(stream, progress);

		// Loading refills album 10 with its 50 pictures, appends the removed picture at the end of
		// album 1, drops ШЛЕМ and leaves ШОЛОМ unlocked.
		Game.Start(Game.Folder);
		Assert.Equal(4, Database.instance.tips);
		Assert.Equal(Enumerable.Range(1, 10), Database.instance.albums.Keys);
		Assert.Equal(50, Game.Album(10).pictures.Count);
		Assert.Equal(missing, Game.Album(1).pictures.Keys.Last());
		Assert.False(Game.Album(3).pictures.ContainsKey("ШЛЕМ"));
		Assert.False(Game.Album(3).pictures["ШОЛОМ"].locked);

		// A save that can't be read starts the game afresh, which saves again once the tutorial is done.
		File.WriteAllText(SavePath(), "not a save");
		Game.Start(Game.Folder);
		// 0 is the tutorial state of a fresh game.
		Assert.Equal(0, Database.instance.tutorialState);
		Database.instance.tutorialState = 999;
		Engine.Run(10);
		Game.Start(Game.Folder);
		Assert.Equal(999, Database.instance.tutorialState);
	}

	[Fact]
	public void AdsShowTheBannerAndAnInterstitialOnAWordSceneAfterFortyFiveSeconds()
	{
		Game.Start();
		Database.instance.tutorialState = 999;
		// After 7.5 seconds the banner shows and both ad kinds are ready, yet the first word scene
		// still brings no interstitial.
		Engine.Run(7.5f);
		Assert.Contains("** ad: banner", Game.Screen());
		Assert.True(AdsScript.instance.isReadyToShowInterstitial());
		Assert.True(AdsScript.instance.isReadyToShowRewardedAd());
		Game.Press("0 / 50");
		Game.Press("?");
		Assert.DoesNotContain("** ad:", Game.Screen());

		Engine.Run(35);
		Game.Press("Назад");
		Game.Press("?");
		// After 35 more seconds the next word scene brings an interstitial, and the one straight
		// after it brings none.
		Assert.Contains("** ad: interstitial", Game.Screen());
		Assert.True(AdsScript.instance.isReadyToShowInterstitial());
		Game.Press("Назад");
		Game.Press("?");
		Assert.DoesNotContain("** ad:", Game.Screen());
	}

	[Fact]
	public void NoAdsAreAskedForOfflineAndTheyAreRetriedOnceOnline()
	{
		try
		{
			// While offline nothing is asked for and the ad button says no ad is available; ten
			// seconds after going online, the banner appears and an ad is ready.
			Application.internetReachability = NetworkReachability.NotReachable;
			Game.Start();
			Database.instance.tutorialState = 999;
			Engine.Run(50);
			Game.Press("0 / 50");
			Game.Press("?");
			Game.Press("Підказки");
			string screen = Game.Screen();
			Assert.DoesNotContain("** ad:", screen);
			Assert.Contains("AdButton: Зараз немає доступної реклами", screen);
			Assert.False(Advertisement.IsReady());

			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Engine.Run(10);
			Assert.Contains("** ad: banner", Game.Screen());
			Assert.True(Advertisement.IsReady());
		}
		finally
		{
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}
}
