/*
 * Keeps one GameManager alive across scenes and saves the shared Database state (albums, tips,
 * tutorial state) to a binary file under the persistent data path. Start loads and merges the file
 * once, and Save does nothing before that, so defaults never overwrite saved progress. After
 * loading, Save runs every ten seconds and whenever the app loses focus, pauses or quits, but it
 * writes only once tutorialState is 999. currentWord and currentAlbumId carry the chosen level
 * from the menus to the word scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class GameManager : MonoBehaviour
{
    public static GameManager instance = null;

    private string saveFileName = "gp2.dat";

    [HideInInspector]
    public string currentWord;

	/// <summary>
	/// True while a write is running; a Save that arrives then uses Invoke to retry itself half a
	/// second later.
	/// </summary>
	private bool saveLocked;

    private bool dataLoaded;

    private float timeFromLastSave;

    [HideInInspector]
    public int currentAlbumId = 1;

    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);

        // DontDestroyOnLoad runs first; when a scene that holds its own GameManager loads again,
        // two exist and the newcomer destroys itself.
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
            return;
        }

        if (instance == null)
        {
            instance = this;
        }
    }

	void Start()
	{
        Load();
	}

    void Update()
    {
        timeFromLastSave += Time.deltaTime;

        // Example: at 60 frames a second the counter passes 10 after about 601 frames, so saves
        // happen roughly every ten seconds whether or not anything changed.
        if (timeFromLastSave > 10)
        {
            Save();
            timeFromLastSave = 0;
        }
    }

    void OnApplicationFocus(bool focusStatus)
    {
        if (!focusStatus)
        {
            Save();
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            Save();
        }
    }

    void OnApplicationQuit()
    {
        Save();
    }

    void Save()
    {
        if (!dataLoaded)
        {
            return;
        }

        if (saveLocked)
        {
            Invoke("Save", 0.5f);
            return;
        }

		// Nothing is written while tutorialState is below 999, so tutorial progress is never
		// saved.
		if (Database.instance.tutorialState == 999)
		{
            saveLocked = true;

	        BinaryFormatter binaryFormatter = new BinaryFormatter();
            try
            {
	            using (FileStream stream = File.Create(Application.persistentDataPath + "/" + saveFileName))
	            {
                    GameProgress progress = new GameProgress();
					progress.albums = Database.instance.albums;
                    progress.tips = Database.instance.tips;
					progress.tutorialState = Database.instance.tutorialState;
                    binaryFormatter.Serialize(stream, progress);
	            }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
		}

        saveLocked = false;
    }

    /// <summary>
    /// Restores tips and tutorial state from a non-empty file, then merges albums: any album or
    /// picture key that the Database has but the file lacks is copied in, so saved entries win and
    /// new content still appears.
    /// </summary>
    void Load()
    {
        bool dataAlreadyExisted = false;

        if (File.Exists(Application.persistentDataPath + "/" + saveFileName))
        {
	        BinaryFormatter binaryFormatter = new BinaryFormatter();
	        FileStream stream = File.Open(Application.persistentDataPath + "/" + saveFileName, FileMode.Open);
            try
            {
				if (stream.Length > 0)
				{
                    dataAlreadyExisted = true;

		            GameProgress progress = (GameProgress) binaryFormatter.Deserialize(stream);
                    Database.instance.tips = progress.tips;
					Database.instance.tutorialState = progress.tutorialState;

                    foreach (int albumKey in Database.instance.albums.Keys)
                    {
                        Album album;
                        if (!progress.albums.TryGetValue(albumKey, out album))
                        {
                            progress.albums.Add(albumKey, Database.instance.albums[albumKey]);
                            continue;
                        }

                        foreach (string word in Database.instance.albums[albumKey].pictures.Keys)
                        {
                            Picture pic;
                            if (!progress.albums[albumKey].pictures.TryGetValue(word, out pic))
                            {
                                progress.albums[albumKey].pictures.Add(word, Database.instance.albums[albumKey].pictures[word]);
                            }
                        }
                    }

                    // A saved ШЛЕМ picture in album 3 is dropped, and the ШОЛОМ picture there is
                    // unlocked.
                    Picture shlem;
                    if (progress.albums[3].pictures.TryGetValue("ШЛЕМ", out shlem))
                    {
                        progress.albums[3].pictures.Remove("ШЛЕМ");
                        progress.albums[3].pictures["ШОЛОМ"].locked = false;
                    }

                    Database.instance.albums = progress.albums;
				}
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            finally
            {
	            stream.Close();
            }
		}

        // Loading counts as done even if reading failed, which enables Save; a missing or empty
        // file triggers an immediate Save, which still writes only at tutorial state 999.
        dataLoaded = true;

        if (!dataAlreadyExisted)
        {
            Save();
        }
    }
}

/// <summary>
/// BinaryFormatter writes this object's fields, so changing them changes how existing save files
/// read back.
/// </summary>
[Serializable]
public class GameProgress
{
    public int tutorialState;
    public Dictionary<int, Album> albums = new Dictionary<int, Album>();
	public int tips = 10;
}
