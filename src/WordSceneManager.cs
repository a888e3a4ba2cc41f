/*
 * Runs one word level. Start reads the current album and word from GameManager and that picture's
 * saved state from Database, builds the cover tiles and letter buttons, and pre-fills any letters
 * that tips revealed. Each accepted press hides a button and appends its letter; refreshResultWord
 * then redraws the guess and, once it is full, either completes the level or marks it wrong.
 * FixedUpdate redraws the tutorial finger pointers whenever tutorialState changes, and tutorial
 * steps 6 to 11 each accept one fixed letter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class WordSceneManager : MonoBehaviour
{
    public static WordSceneManager instance = null;

    public Text tipsLabel;

	public Image photo;
	public Text guessedText;
	public GameObject lettersPanel;
	public GameObject guessedWordPanel;
    public GameObject afterGuessedPanel;
    public GameObject backspaceBtn;
    public GameObject removeBtn;
    public GameObject coverContainer;
    public List<GameObject> coverLines = new List<GameObject>();
	public GameObject tipsBtn;
	public GameObject tipsWindow;

	private string desiredWord;
	/// <summary>
	/// Buttons pressed since the last clear, in press order, so backspace can restore the newest.
	/// </summary>
	private List<Button> selectedButtons = new List<Button>();
	/// <summary>
	/// Prefix of desiredWord revealed by tips; clear and backspace never remove it.
	/// </summary>
	private string defaultEnteredWord = string.Empty;
	private string enteredWord = string.Empty;
	/// <summary>
	/// Tutorial state the fingers were last drawn for; -1 forces a first draw unless Start records
	/// 999.
	/// </summary>
	private int currentTutStateRendered = -1;

	void Start()
	{
        if (instance == null)
        {
            instance = this;
        }

		// AdsScript.showAd runs only if the app has run for over 45 seconds and
		// AdsScript.timeFromLastAd is above 45.
		if (Time.realtimeSinceStartup > 45 && AdsScript.instance.timeFromLastAd > 45)
		{
			AdsScript.instance.showAd();
		}

		desiredWord = GameManager.instance.currentWord;

        generateCoverLines();

        Sprite loadedSprite = Resources.Load("Photos/" + GameManager.instance.currentAlbumId + "/" + Database.instance.albums[GameManager.instance.currentAlbumId].pictures[desiredWord].picName, typeof(Sprite)) as Sprite;
		photo.sprite = loadedSprite;
		tipsLabel.text = Database.instance.tips.ToString();

		if (Database.instance.tutorialState == 999)
		{
			currentTutStateRendered = Database.instance.tutorialState;
		}

		// Example: with desiredWord ТЮЛЬПАН and openedLetters 2, both strings start as its first
		// two letters, and generateButtons hides one matching button for each.
		if (Database.instance.albums[GameManager.instance.currentAlbumId].pictures[desiredWord].openedLetters > 0)
		{
			defaultEnteredWord = desiredWord.Substring(0, Database.instance.albums[GameManager.instance.currentAlbumId].pictures[desiredWord].openedLetters);
			enteredWord = defaultEnteredWord;
		}

		generateButtons();
		refreshResultWord();
	}

	void FixedUpdate()
	{
		int currentTutState = Database.instance.tutorialState;
		// Runs only when the state has changed since the last draw; every Finger-tagged object is
		// destroyed first, so only the current step's pointer remains.
		if (currentTutStateRendered != currentTutState)
		{
            GameObject[] fingers = GameObject.FindGameObjectsWithTag("Finger");
            foreach (GameObject obj in fingers)
            {
                Destroy(obj);
            }

            if (currentTutState == 999)
            {
                currentTutStateRendered = currentTutState;
                return;
            }

            Object fingerObject = Resources.Load("Prefabs/Finger");
			GameObject tutFinger = Instantiate(fingerObject) as GameObject;
			RectTransform rt = tutFinger.GetComponent<RectTransform>();

			// States 0 to 4 attach the finger to the cover tiles, 5 attaches it to the tips button
			// and adds a second finger in the tips window, and 6 to 11 attach it to this scene;
			// each pivot offsets the pointer for its step.
			if (currentTutState < 5)
			{
                if (currentTutState == 0)
                {
                    rt.pivot = new Vector2(0.9f, -1.45f);
                }
				else if (currentTutState == 1)
                {
                    rt.pivot = new Vector2(1.78f, -1.45f);
                }
                else if (currentTutState == 2)
                {
                    rt.pivot = new Vector2(0.04f, -1.45f);
                }
                else if (currentTutState == 3)
                {
                    rt.pivot = new Vector2(0.86f, -2.07f);
                }
                else if (currentTutState == 4)
                {
                    rt.pivot = new Vector2(1.78f, -0.84f);
                }
                
                tutFinger.transform.SetParent(coverContainer.transform, false);
			}

            if (currentTutState == 5)
			{
                rt.pivot = new Vector2(0.61f, -0.15f);
                tutFinger.transform.SetParent(tipsBtn.transform, false);

                GameObject tutFinger2 = Instantiate(fingerObject) as GameObject;
                RectTransform rt2 = tutFinger2.GetComponent<RectTransform>();
                rt2.pivot = new Vector2(0.5f, -3.8f);
                tutFinger2.transform.SetParent(tipsWindow.transform, false);
			}

			if (currentTutState > 5)
			{
				if (currentTutState == 6)
                {
                    rt.pivot = new Vector2(2.7f, -1.34f);
                }

                if (currentTutState == 7)
                {
                    rt.pivot = new Vector2(0.9f, -1.87f);
                }

                if (currentTutState == 8)
                {
                    rt.pivot = new Vector2(-0.86f, -1.32f);
                }

                if (currentTutState == 9)
                {
                    rt.pivot = new Vector2(2.7f, -0.81f);
                }

                if (currentTutState == 10)
                {
                    rt.pivot = new Vector2(2.7f, -1.9f);
                }

                if (currentTutState == 11)
                {
                    rt.pivot = new Vector2(1.8f, -0.82f);
                }

                tutFinger.transform.SetParent(gameObject.transform, false);
            }

			currentTutStateRendered = currentTutState;
		}
	}

	/// <summary>
	/// Creates one LetterButton for each char of the picture's buttons list, in list order, and
	/// wires each to WordButtonPressed with its own button and letter.
	/// </summary>
	void generateButtons()
	{
		var resourcePrefab = Resources.Load("Prefabs/LetterButton");

		List<char> chars = getButtons();

		char[] arr = defaultEnteredWord.ToCharArray();

		for (int i = 0; i < chars.Count; i++)
		{
			GameObject newObject = Instantiate(resourcePrefab) as GameObject;
			Button button = newObject.GetComponent<Button> ();
			Text text = newObject.GetComponentInChildren<Text> ();
            string letter = chars[i].ToString();
			text.text = letter;
            button.onClick.AddListener(() => WordButtonPressed(button, letter));
			newObject.transform.SetParent(lettersPanel.transform, false);

			// Each revealed letter hides one button with the same letter. The matched char is
			// overwritten with '1', so a letter that appears twice in the prefix hides two buttons
			// rather than one button twice. These hidden buttons are not in selectedButtons, so
			// clear and backspace never restore them.
			if (defaultEnteredWord.Length > 0)
			{
				for(int j = 0; j < arr.Length; j++)
				{
					if (arr[j].ToString() == letter)
					{
						button.transform.localScale = Vector3.zero;
						arr[j] = '1';
						break;
					}
				}
			}
		}
	}

	List<char> getButtons()
	{
        return Database.instance.albums[GameManager.instance.currentAlbumId].pictures[GameManager.instance.currentWord].buttons;
	}

    /// <summary>
    /// Creates six CoverTile prefabs per cover line, numbered from 1 across all lines, and opens
    /// those listed in the picture's openedTiles. Example: with three lines the tiles run from 1 to
    /// 18, and the second line holds 7 to 12.
    /// </summary>
    void generateCoverLines()
    {
        var resourcePrefab = Resources.Load("Prefabs/CoverTile");

        Picture foundPicture;
        Database.instance.albums[GameManager.instance.currentAlbumId].pictures.TryGetValue(desiredWord, out foundPicture);

        int globalCounter = 1;
        for (int lineNumber = 0; lineNumber < coverLines.Count; lineNumber++)
        {
            for (int i = 0; i < 6; i++)
            {
                GameObject newObject = Instantiate(resourcePrefab) as GameObject;
                newObject.transform.SetParent(coverLines[lineNumber].transform, false);

                CoverTile coverTile = newObject.GetComponent<CoverTile>();
                coverTile.tileNumber = globalCounter;

                if (foundPicture.openedTiles.Contains(globalCounter))
                {
                    coverTile.open();
                }

                globalCounter++;
            }
        }
    }

	void WordButtonPressed(Button button, string buttonLetter)
	{
		// Presses are ignored once the guess is full, so a wrong full guess must be shortened
		// first.
		if (enteredWord.Length == desiredWord.Length)
		{
			return;
		}

		// During the tutorial, presses before step 6 are ignored, and steps 6 to 11 accept only
		// their one listed letter; an accepted press advances tutorialState, and FixedUpdate then
		// moves the finger.
		if (Database.instance.tutorialState < 999)
		{
			if (Database.instance.tutorialState < 6)
			{
				return;
			}
			if (Database.instance.tutorialState == 6 && buttonLetter != "Ю")
			{
				return;
			}
            if (Database.instance.tutorialState == 7 && buttonLetter != "Л")
            {
                return;
            }
            if (Database.instance.tutorialState == 8 && buttonLetter != "Ь")
			{
				return;
			}
			if (Database.instance.tutorialState == 9 && buttonLetter != "П")
			{
				return;
			}
			if (Database.instance.tutorialState == 10 && buttonLetter != "А")
			{
				return;
			}
            if (Database.instance.tutorialState == 11 && buttonLetter != "Н")
            {
                return;
            }
			Database.instance.tutorialState++;
		}

        // Buttons are hidden by scaling to zero, not by disabling them; clear and backspace bring
        // them back by scaling to one.
        button.transform.localScale = Vector3.zero;
		enteredWord += buttonLetter;

		refreshResultWord();

		selectedButtons.Add(button);
	}

	/// <summary>
	/// Resets the guess to the revealed prefix and restores all pressed buttons; it does nothing
	/// during the tutorial.
	/// </summary>
	public void clear()
	{
		if (Database.instance.tutorialState == 999)
		{
			enteredWord = defaultEnteredWord;

			refreshResultWord();

			for (int i = 0; i < selectedButtons.Count; i++)
			{
				selectedButtons [i].transform.localScale = Vector3.one;
			}

			selectedButtons.Clear ();
		}
	}

	public void backspace()
	{
		// The guess never shrinks below the revealed prefix. The newest entry of selectedButtons
		// matches the removed letter because both grow together in WordButtonPressed.
		if (enteredWord.Length > defaultEnteredWord.Length && Database.instance.tutorialState == 999)
		{
			enteredWord = enteredWord.Substring(0, enteredWord.Length - 1);

            refreshResultWord();

            Button lastButton = selectedButtons [selectedButtons.Count - 1];
            lastButton.transform.localScale = Vector3.one;
            selectedButtons.Remove(lastButton);            
        }
	}

    public void backToMenu()
    {
		if (Database.instance.tutorialState == 999)
		{
			SceneManager.LoadScene("Menu");
		}
    }

	void refreshResultWord()
	{
		// Example: a seven-letter word with three letters entered shows those three letters
		// followed by four dashes.
		int numberOfEmptyLetters = desiredWord.Length - enteredWord.Length;
		string resultWord = enteredWord;
        for (int i = 0; i < numberOfEmptyLetters; i++)
        {
            resultWord += "-";
        }
		guessedText.text = resultWord;

		if (enteredWord.Length == desiredWord.Length)
		{
            // A correct guess awards tips equal to the word length, for example 7 for a
            // seven-letter word. It also opens every tile, marks the picture solved, hides the
            // input controls, unlocks the next locked picture and ends the tutorial by setting
            // 999.
            if (checkForCompleteLevel())
            {
                addTips(desiredWord.Length);

                CoverTile[] tiles = FindObjectsOfType<CoverTile>();
                for (int i = 0; i < tiles.Length; i++)
                {
                    tiles[i].open();
                }

                Picture foundPicture;
                Database.instance.albums[GameManager.instance.currentAlbumId].pictures.TryGetValue(desiredWord, out foundPicture);
                foundPicture.solved = true;

                lettersPanel.SetActive(false);
                afterGuessedPanel.SetActive(true);
                backspaceBtn.SetActive(false);
                removeBtn.SetActive(false);
                tipsBtn.SetActive(false);

                unlockWord();

				Database.instance.tutorialState = 999;
            }
            else
            {
                // A full but wrong guess turns red and plays the wrong sound; removing a letter
                // sets the colour back to white.
                guessedText.color = new Color(1f, 0.2f, 0.2f);

                AudioSource.PlayClipAtPoint(SoundManager.instance.wrongSound, Vector3.zero);
            }
		}
		else
		{
            guessedText.color = Color.white;
		}
	}

	/// <summary>
	/// Plays the success sound whenever the guess matches, so every call on a match makes a sound.
	/// </summary>
	bool checkForCompleteLevel()
	{
		if (enteredWord != desiredWord)
		{
			return false;
		}

        AudioSource.PlayClipAtPoint(SoundManager.instance.successSound, Vector3.zero);

		return true;
	}

	/// <summary>
	/// Nothing changes when fewer than num tips are held; otherwise the label updates at once.
	/// </summary>
	public void removeTips(int num)
	{
		if (Database.instance.tips >= num) 
		{
			Database.instance.tips -= num;

			refreshTipsText();
		}
	}

    /// <summary>
    /// The Database total rises immediately, but the label waits one second through Invoke while
    /// the +num text prefab shows.
    /// </summary>
    public void addTips(int num)
    {
        Object tipsObject = Resources.Load("Prefabs/AnimatedTipsAdding");
        GameObject tipsText = Instantiate(tipsObject) as GameObject;
		Text text = tipsText.GetComponent<Text>();
		text.text = "+" + num;

        tipsText.transform.SetParent(transform, false);

        Database.instance.tips += num;

        Invoke("refreshTipsText", 1f);
    }

    public void refreshTipsText()
    {
        tipsLabel.text = Database.instance.tips.ToString();
    }

    /// <summary>
    /// Unlocks only the first locked picture in key enumeration order, one per solved word.
    /// </summary>
    void unlockWord()
    {
        foreach (string albumLevel in Database.instance.albums[GameManager.instance.currentAlbumId].pictures.Keys)
        {
            if (Database.instance.albums[GameManager.instance.currentAlbumId].pictures[albumLevel].locked)
            {
                Database.instance.albums[GameManager.instance.currentAlbumId].pictures[albumLevel].locked = false;
                break;
            }
        }
    }

    /// <summary>
    /// Picks the first unsolved picture after the current word in key order, then any unsolved
    /// picture from the start. If none remain, album currentAlbumId + 1 is made visible when it
    /// exists, and AlbumMenu loads. Example: once every picture in album 1 is solved, album 2 is
    /// revealed.
    /// </summary>
    public void goToNextWord()
    {
        bool foundNext = false;
        foreach (string albumLevel in Database.instance.albums[GameManager.instance.currentAlbumId].pictures.Keys)
        {
            if (albumLevel == desiredWord)
            {
                foundNext = true;
                continue;
            }

            if (foundNext && !Database.instance.albums[GameManager.instance.currentAlbumId].pictures[albumLevel].solved)
            {
                GameManager.instance.currentWord = albumLevel;
                SceneManager.LoadScene("WordScene");
                return;
            }
        }

        foreach (string albumLevel in Database.instance.albums[GameManager.instance.currentAlbumId].pictures.Keys)
        {
            if (!Database.instance.albums[GameManager.instance.currentAlbumId].pictures[albumLevel].solved)
            {
                GameManager.instance.currentWord = albumLevel;
                SceneManager.LoadScene("WordScene");
                return;
            }
        }

        Album nextAlbum;
        if (Database.instance.albums.TryGetValue(GameManager.instance.currentAlbumId+1, out nextAlbum))
        {
            nextAlbum.visible = true;
        }

        SceneManager.LoadScene("AlbumMenu");
    }
}
