// The player's stand-in for the Unity editor's scene and prefab files, not the editor: it builds the
// game's four scenes and seven prefabs as those files would hold them (objects, components,
// serialized fields, onClick listeners) and registers them with the engine stand-in.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Each scene builder runs on the Engine's scene switch, after the old scene's roots are gone.
	/// Each prefab builder runs once per Instantiate, so every copy is built fresh. The prefab keys
	/// are the paths that scripts pass to Resources.Load.
	/// </summary>
	public static void Register()
	{
		Engine.scenes["Intro"] = Intro;
		Engine.scenes["AlbumMenu"] = AlbumMenu;
		Engine.scenes["Menu"] = Menu;
		Engine.scenes["WordScene"] = WordScene;
		Engine.prefabs["Prefabs/Album"] = AlbumPrefab;
		Engine.prefabs["Prefabs/Finger"] = FingerPrefab;
		// NoMoreAlbums and LetterButton need no builder method of their own: one is a bare label,
		// the other a bare button whose onClick a script fills.
		Engine.prefabs["Prefabs/NoMoreAlbums"] = () => Label(null, "NoMoreAlbums", "Більше альбомів немає").gameObject;
		Engine.prefabs["Prefabs/ImageHolder"] = ImageHolderPrefab;
		Engine.prefabs["Prefabs/LetterButton"] = () => MakeButton(null, "LetterButton", "", null).gameObject;
		Engine.prefabs["Prefabs/CoverTile"] = CoverTilePrefab;
		Engine.prefabs["Prefabs/AnimatedTipsAdding"] = AnimatedTipsAddingPrefab;
	}

	/// <summary>
	/// A null parent leaves the object a root; roots not kept by DontDestroyOnLoad are what a scene
	/// switch destroys.
	/// </summary>
	static GameObject Make(Transform parent, string name)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.SetParent(parent, false);
		return gameObject;
	}

	static Text Label(Transform parent, string name, string text)
	{
		Text label = Make(parent, name).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>A button with its label as a child Text; onClick may be null for one a script fills.</summary>
	static Button MakeButton(Transform parent, string name, string label, Action onClick)
	{
		Button button = Make(parent, name).AddComponent<Button>();
		// The label is a child named "Text", not a component of the button object, so it is
		// reached through GetComponentInChildren, which answers only while the object is active.
		Label(button.transform, "Text", label);
		if (onClick != null)
			button.onClick.AddListener(onClick);
		return button;
	}

	static void Intro()
	{
		// AddComponent wakes each behaviour at once on this active root, so Awake runs in the
		// order added: Database, GameManager, SoundManager, AdsScript, then IntroScript on its own
		// root.
		GameObject manager = Make(null, "GameManager");
		manager.AddComponent<Database>();
		manager.AddComponent<GameManager>();
		SoundManager sound = manager.AddComponent<SoundManager>();
		// The clips are set after SoundManager's Awake has run; only Start, on the first frame,
		// and later calls see them.
		sound.wrongSound = new AudioClip { name = "wrong" };
		sound.successSound = new AudioClip { name = "success" };
		manager.AddComponent<AdsScript>();
		Make(null, "Intro").AddComponent<IntroScript>();
	}

	static GameObject Scroll(GameObject canvas, string container)
	{
		// Builds Canvas/Scroll/container with the ScrollRect on the middle object, and returns the
		// innermost object as the scripts' container.
		return Make(Make(canvas.transform, "Scroll").AddComponent<ScrollRect>().transform, container);
	}

	static void AlbumMenu()
	{
		GameObject canvas = Make(null, "Canvas");
		canvas.AddComponent<AlbumMenuManager>().albumsContainer = Scroll(canvas, "Albums");
	}

	static void Menu()
	{
		GameObject canvas = Make(null, "Canvas");
		MenuManager menu = canvas.AddComponent<MenuManager>();
		menu.levelsContainer = Scroll(canvas, "Levels");
		// The method group binds the listener to this MenuManager instance.
		MakeButton(canvas.transform, "Back", "Назад", menu.backToAlbums);
	}

	static void WordScene()
	{
		GameObject canvas = Make(null, "Canvas");
		// WordSceneManager has already run Awake when the fields below are set, so only Start and
		// later calls see them; coverLines is added to, not assigned, so it must already hold a
		// list.
		WordSceneManager manager = canvas.AddComponent<WordSceneManager>();
		Transform root = canvas.transform;
		MakeButton(root, "Back", "Назад", manager.backToMenu);
		manager.tipsLabel = Label(root, "Tips", "");
		manager.photo = Make(root, "Photo").AddComponent<Image>();
		manager.coverContainer = Make(root, "Cover");
		for (int i = 1; i <= 3; i++)
			manager.coverLines.Add(Make(manager.coverContainer.transform, "CoverLine" + i));
		manager.guessedWordPanel = Make(root, "GuessedWord");
		manager.guessedText = Label(manager.guessedWordPanel.transform, "Guessed", "");
		manager.lettersPanel = Make(root, "Letters");
		manager.backspaceBtn = MakeButton(root, "Backspace", "Стерти", manager.backspace).gameObject;
		manager.removeBtn = MakeButton(root, "Remove", "Очистити", manager.clear).gameObject;
		manager.afterGuessedPanel = Make(root, "AfterGuessed");
		// The panel starts hidden together with its Next button.
		manager.afterGuessedPanel.SetActive(false);
		MakeButton(manager.afterGuessedPanel.transform, "Next", "Далі", manager.goToNextWord);

		GameObject window = Make(root, "TipsWindow");
		TipsWindow tips = window.AddComponent<TipsWindow>();
		tips.buttonAd = MakeButton(window.transform, "AdButton", "", tips.startAd);
		// Both Text lookups run before the window is deactivated, because GetComponentInChildren
		// gives null on an inactive object here.
		tips.buttonAdText = tips.buttonAd.gameObject.GetComponentInChildren<Text>();
		tips.buttonOpenLetter = MakeButton(window.transform, "OpenLetterButton", "", tips.openLetter);
		tips.buttonOpenLetterText = tips.buttonOpenLetter.gameObject.GetComponentInChildren<Text>();
		MakeButton(window.transform, "Close", "Закрити", tips.close);
		// The window is built active, so TipsWindow's Awake runs at AddComponent; it is hidden
		// afterwards and shown through the TipsButton's tips.open.
		window.SetActive(false);
		manager.tipsBtn = MakeButton(root, "TipsButton", "Підказки", tips.open).gameObject;
		manager.tipsWindow = window;
	}

	static GameObject AlbumPrefab()
	{
		Button button = MakeButton(null, "Album", "", null);
		// The button's own label child becomes the holder's label.
		button.gameObject.AddComponent<AlbumHolder>().label = button.gameObject.GetComponentInChildren<Text>();
		return button.gameObject;
	}

	static GameObject FingerPrefab()
	{
		GameObject finger = Make(null, "Finger");
		// The "Finger" tag is how FindGameObjectsWithTag and the tests find it.
		finger.tag = "Finger";
		finger.AddComponent<Image>().sprite = new Sprite { name = "finger" };
		return finger;
	}

	static GameObject ImageHolderPrefab()
	{
		GameObject gameObject = Make(null, "ImageHolder");
		// The Button gets no listener here.
		gameObject.AddComponent<Button>();
		ImageHolder holder = gameObject.AddComponent<ImageHolder>();
		holder.img = Make(gameObject.transform, "Photo").AddComponent<Image>();
		holder.questionMarkText = Label(gameObject.transform, "QuestionMark", "");
		holder.caption = Label(gameObject.transform, "Caption", "");
		return gameObject;
	}

	static GameObject CoverTilePrefab()
	{
		GameObject tile = Make(null, "CoverTile");
		// The Animator is added first, so it is already on the tile when CoverTile wakes.
		tile.AddComponent<Animator>();
		CoverTile cover = tile.AddComponent<CoverTile>();
		tile.AddComponent<Button>().onClick.AddListener(cover.pressed);
		return tile;
	}

	static GameObject AnimatedTipsAddingPrefab()
	{
		GameObject tips = Make(null, "AnimatedTipsAdding");
		tips.AddComponent<Text>();
		tips.AddComponent<Animator>();
		// AnimationAutoDestroy goes last, so the Text and Animator are already there at its Awake.
		tips.AddComponent<AnimationAutoDestroy>();
		return tips;
	}
}
