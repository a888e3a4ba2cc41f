using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the player: starts it, waits, and presses what is on the screen.</summary>
static class Game
{
	public static string Folder;

	/// <summary>Starts the game on a new save folder, or on the given one, and waits for the album list.</summary>
	public static void Start(string folder = null)
	{
		Folder = folder ?? Directory.CreateTempSubdirectory("game").FullName;
		Player.Start(Folder);
		Engine.Run(3);
	}

	public static string Screen() { return Player.Screen(); }

	public static Album Album(int id = 1) { return Database.instance.albums[id]; }

	public static Picture Picture(string word) { return Album(GameManager.instance.currentAlbumId).pictures[word]; }

	static string Label(Button button)
	{
		Text text = button.gameObject.GetComponentInChildren<Text>();
		return text ? text.text : button.name;
	}

	/// <summary>The first button on the screen whose label (or, without one, name) is the given one.</summary>
	public static Button Find(string label)
	{
		return Object.FindObjectsOfType<Button>().FirstOrDefault(b => Player.Clickable(b) && Label(b) == label);
	}

	/// <summary>Clicks the button, failing if it is not on the screen, and runs a few frames.</summary>
	public static void Press(string label)
	{
		Button button = Find(label);
		Assert.True(button, "no button " + label + " on the screen:\n" + Screen());
		Player.Click(button);
		Engine.Run(0.1f);
	}

	public static CoverTile Tile(int number)
	{
		return Object.FindObjectsOfType<CoverTile>().First(t => t.tileNumber == number);
	}

	public static void PressTile(int number)
	{
		Player.Click(Tile(number).GetComponent<Button>());
		Engine.Run(0.1f);
	}

	/// <summary>From a fresh start: album 1, ТЮЛЬПАН, and the whole tutorial.</summary>
	public static void PlayTutorial()
	{
		Press("0 / 50");
		Press("?");
		foreach (int tile in new[] { 9, 8, 10, 3, 14 })
			PressTile(tile);
		Press("Підказки");
		Press("Відкрити одну букву, використавши три підказки");
		foreach (char letter in "ЮЛЬПАН")
			Press(letter.ToString());
	}

	/// <summary>Types the word on the letter buttons.</summary>
	public static void Type(string word)
	{
		foreach (char letter in word)
			Press(letter.ToString());
	}
}
