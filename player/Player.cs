// The player: the stand-in for the Unity host program, not the engine. It starts the game in the
// engine stand-in, runs its frames and prints the screen as text, taking clicks typed on the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
	static readonly List<Button> numbered = new List<Button>();

	/// <summary>Starts the game afresh with its save in saveFolder: the engine loads Intro.</summary>
	public static void Start(string saveFolder)
	{
		Engine.Reset();
		Application.persistentDataPath = saveFolder;
		Scenes.Register();
		SceneManager.LoadScene("Intro");
		Engine.Frame();
	}

	static bool Visible(Transform transform)
	{
		return transform == null || (transform.localScale.x != 0 && transform.localScale.y != 0 && Visible(transform.parent));
	}

	/// <summary>A button the player can press: active, visible and interactable.</summary>
	public static bool Clickable(Button button)
	{
		return button && button.gameObject.activeInHierarchy && Visible(button.transform) && button.interactable;
	}

	/// <summary>Presses the button as a click on the screen would.</summary>
	public static void Click(Button button)
	{
		if (Clickable(button))
			button.onClick.Invoke();
	}

	/// <summary>What is on the screen: the sounds and ads since the last look, the scene's name, then
	/// each active, visible object that shows something, indented by depth, clickable buttons numbered.</summary>
	public static string Screen()
	{
		StringBuilder screen = new StringBuilder();
		foreach (string line in Engine.screen)
			screen.AppendLine("** " + line);
		Engine.screen.Clear();
		screen.AppendLine("== " + Engine.scene + " ==");
		numbered.Clear();
		foreach (GameObject root in Engine.objects.Where(o => o.transform.parent == null).ToList())
			Show(screen, root, 0);
		return screen.ToString();
	}

	static void Show(StringBuilder screen, GameObject gameObject, int depth)
	{
		if (!gameObject.activeSelf || !Visible(gameObject.transform))
			return;
		List<string> shows = new List<string>();
		Text text = gameObject.GetComponent<Text>();
		if (text && text.text.Length > 0)
			shows.Add(text.text + (text.color.Equals(Color.white) ? "" : " " + text.color));
		Image image = gameObject.GetComponent<Image>();
		if (image && image.sprite)
			shows.Add(image.sprite.name);
		Animator animator = gameObject.GetComponent<Animator>();
		if (animator && animator.state != null)
			shows.Add(animator.state);
		if (!gameObject.transform.pivot.Equals(new Vector2(0.5f, 0.5f)))
			shows.Add("pivot " + gameObject.transform.pivot);
		Button button = gameObject.GetComponent<Button>();
		string number = "";
		if (Clickable(button))
		{
			numbered.Add(button);
			number = "[" + numbered.Count + "] ";
		}
		// A button's label, a child holding only a Text, is shown on the button's own line.
		List<Transform> children = gameObject.transform.children.Where(c => !(button && c.children.Count == 0 && c.gameObject.GetComponent<Text>() && c.gameObject.activeSelf)).ToList();
		if (button)
			shows.AddRange(gameObject.transform.children.Except(children).Select(c => c.gameObject.GetComponent<Text>().text).Where(t => t.Length > 0));
		if (shows.Count > 0 || number.Length > 0 || children.Count > 0)
			screen.AppendLine(new string(' ', 2 * depth) + number + gameObject.name + (shows.Count > 0 ? ": " + string.Join(", ", shows) : ""));
		foreach (Transform child in children)
			Show(screen, child.gameObject, depth + 1);
	}

	static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : Directory.GetCurrentDirectory());
		Console.WriteLine("Type a button's number and Enter to click it, an empty line to wait, pause, or quit.");
		for (string command = ""; command != null && command != "quit"; command = Console.ReadLine()?.Trim())
		{
			if (command == "pause")
			{
				Engine.Send("OnApplicationFocus", false);
				Engine.Send("OnApplicationPause", true);
				Engine.Send("OnApplicationFocus", true);
				Engine.Send("OnApplicationPause", false);
			}
			else if (int.TryParse(command, out int n) && n >= 1 && n <= numbered.Count)
				Click(numbered[n - 1]);
			Engine.Run(1);
			Console.Write(Screen());
		}
		Engine.Send("OnApplicationQuit");
	}
}
