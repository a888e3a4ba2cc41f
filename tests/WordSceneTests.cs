using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 4 to 9: the word board, guessing, cover tiles, the tips window, the tutorial and the next word.</summary>
public class WordSceneTests
{
	static string Letters()
	{
		// Letters already pressed are no longer clickable, so they drop out of the string while
		// the rest keep their board order.
		return string.Concat(WordSceneManager.instance.lettersPanel.transform.children.Select(c => c.gameObject.GetComponent<Button>())
			.Where(Player.Clickable).Select(b => b.gameObject.GetComponentInChildren<Text>().text));
	}

	static string Guessed() { return WordSceneManager.instance.guessedText.text; }

	/// <summary>After the tutorial, opens the first unsolved picture of album 1 (ТЮЛЬПАН while it is unsolved).</summary>
	static void OpenFirstPicture()
	{
		Game.Start();
		Database.instance.tutorialState = 999;
		Game.Press("0 / 50");
		Game.Press("?");
	}

	[Fact]
	public void WordBoardHoldsEighteenLettersWithTheWordsLetters()
	{
		Game.Start();
		string[] order = Game.Album(2).pictures.Keys.ToArray();
		Game.Press("0 / 50");
		Game.Press("?");
		Assert.Equal("ТЮЛЬПАН", Game.Album(1).pictures.Keys.First());
		// During the tutorial the board is this fixed set of 18 letters.
		Assert.Equal("АТЛОФЩЮДЦКЬЗПНМОГВ", Letters());

		foreach (Album album in Database.instance.albums.Values)
			foreach (var picture in album.pictures)
			{
				Assert.Equal(18, picture.Value.buttons.Count);
				// Every picture's board holds 18 buttons, with at least as many copies of each
				// letter as the word itself has.
				Assert.All(picture.Key.GroupBy(c => c), g => Assert.True(picture.Value.buttons.Count(b => b == g.Key) >= g.Count(), picture.Key));
			}
		Game.Start();
		// A new start deals album 2's pictures in a different order.
		Assert.NotEqual(order, Game.Album(2).pictures.Keys);
	}

	[Fact]
	public void GuessingFillsTheWordRestoresButtonsAndSolvesThePicture()
	{
		OpenFirstPicture();
		string[] words = Game.Album(1).pictures.Keys.ToArray();
		Game.Screen();
		// ТЮЛЬПНА has the right seven letters in the wrong order: the full word turns red, the
		// wrong sound plays, and 18 − 7 = 11 letters stay on the board.
		Game.Type("ТЮЛЬПНА");
		Assert.Equal("ТЮЛЬПНА", Guessed());
		Assert.Equal(new Color(1f, 0.2f, 0.2f), WordSceneManager.instance.guessedText.color);
		Assert.Contains("** sound: wrong", Game.Screen());
		Assert.Equal("ОФЩДЦКЗМОГВ", Letters());

		// Erasing takes the last letter, А, back to its place at the front of the board and turns
		// the colour back to white.
		Game.Press("Стерти");
		Assert.Equal("ТЮЛЬПН-", Guessed());
		Assert.Equal(Color.white, WordSceneManager.instance.guessedText.color);
		Assert.Equal("АОФЩДЦКЗМОГВ", Letters());
		Game.Press("Очистити");
		Assert.Equal("-------", Guessed());
		Assert.Equal("АТЛОФЩЮДЦКЬЗПНМОГВ", Letters());

		Game.Type("ТЮЛЬПАН");
		Assert.True(Game.Picture("ТЮЛЬПАН").solved);
		// Solving raises 10 tips to 10 + 7 = 17 and unlocks words[6], one past the first six, but
		// not words[7].
		Assert.Equal(17, Database.instance.tips);
		string screen = Game.Screen();
		Assert.Contains("** sound: success", screen);
		Assert.Contains("AnimatedTipsAdding: +7", screen);
		Assert.Contains("] Next: Далі", screen);
		Assert.DoesNotContain("LetterButton", screen);
		Assert.DoesNotContain("Підказки", screen);
		Assert.All(Object.FindObjectsOfType<CoverTile>(), t => Assert.Equal("open", t.GetComponent<Animator>().state));
		Assert.False(Game.Album(1).pictures[words[6]].locked);
		Assert.True(Game.Album(1).pictures[words[7]].locked);
		// 1.3 s outlasts the stub animator's one-second length, so the +7 object is gone and the
		// label shows 17.
		Engine.Run(1.3f);
		Assert.Empty(Object.FindObjectsOfType<AnimationAutoDestroy>());
		Assert.Equal("17", WordSceneManager.instance.tipsLabel.text);
	}

	[Fact]
	public void CoverTileOpensForOneTipStaysOpenAndWithNoTipsStaysShut()
	{
		OpenFirstPicture();
		Game.PressTile(5);
		// A second press on an open tile costs nothing: 10 − 1 = 9, and tile 5 is listed once.
		Game.PressTile(5);
		Assert.Equal(9, Database.instance.tips);
		Assert.Equal("9", WordSceneManager.instance.tipsLabel.text);
		Assert.Equal(new[] { 5 }, Game.Picture("ТЮЛЬПАН").openedTiles);

		Game.Press("Назад");
		// Re-entering the picture reopens only its saved tiles.
		Game.Press("?");
		Assert.Equal("open", Game.Tile(5).GetComponent<Animator>().state);
		Assert.Null(Game.Tile(6).GetComponent<Animator>().state);

		Database.instance.tips = 0;
		Game.Screen();
		// With no tips the tile stays shut and the wrong sound plays.
		Game.PressTile(6);
		Assert.Null(Game.Tile(6).GetComponent<Animator>().state);
		Assert.Contains("** sound: wrong", Game.Screen());
		Assert.Equal(new[] { 5 }, Game.Picture("ТЮЛЬПАН").openedTiles);
	}

	[Fact]
	public void TipsWindowOpensALetterAndGivesATipForAFinishedAd()
	{
		OpenFirstPicture();
		Game.Press("Підказки");
		// Right after a start no rewarded ad is ready.
		Assert.Contains("AdButton: Зараз немає доступної реклами", Game.Screen());
		Game.Press("Відкрити одну букву, використавши три підказки");
		// Opening a letter costs three tips (10 − 3 = 7), puts Т in the first slot, takes it off
		// the board and closes the window.
		Assert.Equal(7, Database.instance.tips);
		Assert.Equal("Т------", Guessed());
		Assert.Equal("АЛОФЩЮДЦКЬЗПНМОГВ", Letters());
		Assert.DoesNotContain("TipsWindow", Game.Screen());

		// After ten seconds the ad is ready; a finished ad gives one tip (7 + 1 = 8) and closes
		// the window.
		Engine.Run(10);
		Game.Press("Підказки");
		Game.Press("Отримати одну підказку, переглянувши рекламу");
		Assert.Equal(8, Database.instance.tips);
		Assert.Contains("** ad: rewarded video", Game.Screen());
		Assert.False(WordSceneManager.instance.tipsWindow.activeSelf);

		// A skipped or failed ad gives nothing, so the count stays at 8.
		foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
		{
			Engine.Run(10);
			Advertisement.nextResult = result;
			Game.Press("Підказки");
			Game.Press("Отримати одну підказку, переглянувши рекламу");
			Assert.Equal(8, Database.instance.tips);
		}
	}

	[Fact]
	public void TipsWindowDisablesBothButtonsWhenNotPossible()
	{
		OpenFirstPicture();
		// Two tips are one short of a letter, so both buttons show why they are off and the
		// open-letter offer is nowhere to be pressed.
		Database.instance.tips = 2;
		Game.Press("Підказки");
		string screen = Game.Screen();
		Assert.Contains("    AdButton: Зараз немає доступної реклами", screen);
		Assert.Contains("    OpenLetterButton: Потрібно мати три підказки, щоб відкрити букву", screen);
		Assert.False(Game.Find("Відкрити одну букву, використавши три підказки"));
		Game.Press("Закрити");
		Assert.False(WordSceneManager.instance.tipsWindow.activeSelf);
	}

	static Vector2[] Fingers()
	{
		// Looks among all objects, inactive ones too, and reads each finger's pivot, which places
		// it.
		return Engine.objects.Where(o => o.tag == "Finger").Select(f => f.transform.pivot).ToArray();
	}

	[Fact]
	public void TutorialLeadsThroughTilesTheLetterAndTheWordWithTheFinger()
	{
		Game.Start();
		Game.Press("0 / 50");
		Game.Press("?");
		// The tutorial starts with a single finger inside the cover container.
		Assert.Equal(new[] { new Vector2(0.9f, -1.45f) }, Fingers());
		Assert.Equal(WordSceneManager.instance.coverContainer, GameObject.FindGameObjectsWithTag("Finger")[0].transform.parent.gameObject);
		Vector2[] tileFingers = { new Vector2(1.78f, -1.45f), new Vector2(0.04f, -1.45f), new Vector2(0.86f, -2.07f), new Vector2(1.78f, -0.84f) };
		// The tiles must be opened in this order; each raises tutorialState by one and moves the
		// finger to the next tile.
		int[] tiles = { 9, 8, 10, 3, 14 };
		for (int step = 0; step < 5; step++)
		{
			Game.PressTile(tiles[step]);
			Assert.Equal(step + 1, Database.instance.tutorialState);
			if (step < 4)
				Assert.Equal(new[] { tileFingers[step] }, Fingers());
		}
		// After the fifth tile two fingers show, and 10 − 5 = 5 tips are left.
		Assert.Equal(new[] { new Vector2(0.61f, -0.15f), new Vector2(0.5f, -3.8f) }, Fingers());
		Assert.Equal(5, Database.instance.tips);

		Game.Press("Підказки");
		Game.Press("Відкрити одну букву, використавши три підказки");
		// The letter costs 3 and the word gives 7, so the tutorial ends with 5 − 3 + 7 = 9 tips.
		Assert.Equal(6, Database.instance.tutorialState);
		Assert.Equal("Т------", Guessed());
		Vector2[] letterFingers = { new Vector2(2.7f, -1.34f), new Vector2(0.9f, -1.87f), new Vector2(-0.86f, -1.32f), new Vector2(2.7f, -0.81f), new Vector2(2.7f, -1.9f), new Vector2(1.8f, -0.82f) };
		// The finger points at each remaining letter just before it is pressed.
		for (int step = 0; step < 6; step++)
		{
			Assert.Equal(new[] { letterFingers[step] }, Fingers());
			Game.Press("ЮЛЬПАН"[step].ToString());
		}
		Assert.Equal(999, Database.instance.tutorialState);
		Assert.Empty(Fingers());
		Assert.True(Game.Picture("ТЮЛЬПАН").solved);
		Assert.Equal(9, Database.instance.tips);
		Game.Press("Назад");
		Assert.Equal("Menu", Engine.scene);
	}

	[Fact]
	public void TutorialRefusesEveryOtherPress()
	{
		Game.Start();
		Game.Press("0 / 50");
		Game.Press("?");
		// At state 0, tile 8 before tile 9, a letter, the tips button and Back are all ignored.
		Game.PressTile(8);
		Game.Press("Т");
		Game.Press("Підказки");
		Game.Press("Назад");
		Assert.Equal(0, Database.instance.tutorialState);
		Assert.Null(Game.Tile(8).GetComponent<Animator>().state);
		Assert.Equal("-------", Guessed());
		Assert.False(WordSceneManager.instance.tipsWindow.activeSelf);
		Assert.Equal("WordScene", Engine.scene);

		// Tile 1, pressed after the five tutorial tiles, is refused, so the state stops at 5.
		foreach (int tile in new[] { 9, 8, 10, 3, 14, 1 })
			Game.PressTile(tile);
		Assert.Equal(5, Database.instance.tutorialState);
		Assert.Null(Game.Tile(1).GetComponent<Animator>().state);
		Game.Press("Підказки");
		Game.Press("Відкрити одну букву, використавши три підказки");
		// Л out of turn is ignored, while Ю is taken and moves the state to 7; erasing, clearing
		// and leaving are then refused.
		Game.Press("Л");
		Game.Press("Ю");
		Game.Press("Стерти");
		Game.Press("Очистити");
		Game.Press("Назад");
		Assert.Equal(7, Database.instance.tutorialState);
		Assert.Equal("ТЮ-----", Guessed());
		Assert.Equal("WordScene", Engine.scene);
	}

	[Fact]
	public void NextWordGoesToTheNextUnsolvedThenTheFirstUnsolvedThenTheNextAlbum()
	{
		OpenFirstPicture();
		string[] words = Game.Album(1).pictures.Keys.ToArray();
		// After a solve, Next goes to the next unsolved word in album order.
		Game.Type("ТЮЛЬПАН");
		Game.Press("Далі");
		Assert.Equal(words[1], GameManager.instance.currentWord);
		Assert.Equal("WordScene", Engine.scene);

		// With only ТЮЛЬПАН unsolved, Next wraps back to it; once it is solved too, Next leaves
		// for the album list, where album 2 has appeared.
		Game.Picture("ТЮЛЬПАН").solved = false;
		foreach (string word in words.Skip(2))
			Game.Picture(word).solved = true;
		Game.Type(words[1]);
		Game.Press("Далі");
		Assert.Equal("ТЮЛЬПАН", GameManager.instance.currentWord);

		Game.Type("ТЮЛЬПАН");
		Game.Press("Далі");
		Assert.Equal("AlbumMenu", Engine.scene);
		Assert.True(Game.Album(2).visible);
		Assert.Contains("Album: 0 / 60", Game.Screen());
	}
}
