using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 3: the start, the album list and the picture list.</summary>
public class MenuTests
{
	[Fact]
	public void StartBuildsTheAlbumsAndShowsTheAlbumListAfterTwoAndAHalfSeconds()
	{
		// The switch from Intro to AlbumMenu falls between 2.4 and 2.7 seconds of play.
		Player.Start(System.IO.Directory.CreateTempSubdirectory("game").FullName);
		Engine.Run(2.4f);
		Assert.Equal("Intro", Engine.scene);
		Engine.Run(0.3f);
		Assert.Equal("AlbumMenu", Engine.scene);
		Assert.Equal(Enumerable.Range(1, 10), Database.instance.albums.Keys);
		Assert.All(Database.instance.albums.Values, a => Assert.True(a.pictures.Count >= 50));
	}

	[Fact]
	public void AlbumListShowsAlbumOneWithAFingerAndOpensItsPictureList()
	{
		Game.Start();
		string screen = Game.Screen();
		// Only album 1 is listed, shown as solved count over picture count.
		Assert.Contains("[1] Album: 0 / 50", screen);
		Assert.Contains("Finger", screen);
		Assert.DoesNotContain("[2]", screen);
		Game.Press("0 / 50");
		Assert.Equal("Menu", Engine.scene);
		Assert.Equal(1, GameManager.instance.currentAlbumId);
	}

	[Fact]
	public void SolvingEveryShownAlbumShowsTheNextOneAndAfterTheLastNoMoreAlbums()
	{
		Game.Start();
		// 999 marks the tutorial as done, which is why no finger is expected below.
		Database.instance.tutorialState = 999;
		foreach (Picture picture in Game.Album(1).pictures.Values)
			picture.solved = true;
		Game.Press("0 / 50");
		// Going back through the picture list rebuilds the album list, which now shows album 2 but
		// not album 3.
		Game.Press("Назад");
		Assert.Equal("AlbumMenu", Engine.scene);
		string screen = Game.Screen();
		Assert.Contains("Album: 50 / 50", screen);
		Assert.Contains("Album: 0 / 60", screen);
		Assert.DoesNotContain("Finger", screen);
		Assert.True(Game.Album(2).visible);
		Assert.False(Game.Album(3).visible);
		Assert.DoesNotContain("NoMoreAlbums", screen);

		foreach (Album album in Database.instance.albums.Values)
			foreach (Picture picture in album.pictures.Values)
				picture.solved = true;
		Game.Press("0 / 60");
		Game.Press("Назад");
		Assert.Contains("NoMoreAlbums: Більше альбомів немає", Game.Screen());
		Assert.All(Database.instance.albums.Values, a => Assert.True(a.visible));
	}

	[Fact]
	public void PictureListShowsOnlyTheTutorialWordDuringTheTutorial()
	{
		Game.Start();
		Game.Press("0 / 50");
		string screen = Game.Screen();
		Assert.Single(Object.FindObjectsOfType<ImageHolder>());
		Assert.Contains("[1] ImageHolder: ?", screen);
		Assert.Contains("Finger", screen);
		Game.Press("?");
		Assert.Equal("WordScene", Engine.scene);
		Assert.Equal("ТЮЛЬПАН", GameManager.instance.currentWord);
	}

	[Fact]
	public void PictureListShowsUnlockedAndFirstSixPicturesWithSolvedOnesNotPressable()
	{
		Game.Start();
		Database.instance.tutorialState = 999;
		string[] words = Game.Album(1).pictures.Keys.ToArray();
		Game.Album(1).pictures[words[0]].solved = true;
		Game.Album(1).pictures[words[9]].locked = false;
		Game.Press("0 / 50");

		ImageHolder[] shown = Object.FindObjectsOfType<ImageHolder>();
		// The seven holders are the first six pictures plus words[9], which was unlocked by hand;
		// words[6] stays locked.
		Assert.Equal(7, shown.Length);
		Assert.Equal("ТЮЛЬПАН", shown[0].caption.text);
		Assert.Equal("Photos/1/tulip", shown[0].img.sprite.name);
		Assert.False(Player.Clickable(shown[0].GetComponent<UnityEngine.UI.Button>()));
		Assert.All(shown.Skip(1), h => Assert.Equal("?", h.questionMarkText.text));
		Assert.All(words.Take(6), w => Assert.False(Game.Album(1).pictures[w].locked));
		Assert.True(Game.Album(1).pictures[words[6]].locked);
		Assert.DoesNotContain("Finger", Game.Screen());

		// Run(0.1) gives the engine frames to carry out the scene switch the click asked for.
		Player.Click(shown[6].GetComponent<UnityEngine.UI.Button>());
		Engine.Run(0.1f);
		Assert.Equal(words[9], GameManager.instance.currentWord);
		Assert.Equal("WordScene", Engine.scene);
		Game.Press("Назад");
		// Two backs lead from WordScene to Menu and then to AlbumMenu.
		Game.Press("Назад");
		Assert.Equal("AlbumMenu", Engine.scene);
	}
}
