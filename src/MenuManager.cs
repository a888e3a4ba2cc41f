/*
 * Fills levelsContainer with one ImageHolder tile for each picture of the album in
 * GameManager.currentAlbumId. Solved pictures show their photo and caption and cannot be pressed.
 * Unsolved ones show a question mark; pressing one stores its word in GameManager.currentWord and
 * loads WordScene. During the tutorial only the ТЮЛЬПАН tile is built, and it gets a finger
 * pointer.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class MenuManager : MonoBehaviour
{
	public GameObject levelsContainer;

    void Start()
    {
        var resourcePrefab = Resources.Load("Prefabs/ImageHolder");

        // j counts every key in enumeration order, so the first six pictures always get a tile
        // even while their locked flag is set.
        int j = 1;
        foreach (string albumLevel in Database.instance.albums[GameManager.instance.currentAlbumId].pictures.Keys)
        {
            if (!Database.instance.albums[GameManager.instance.currentAlbumId].pictures[albumLevel].locked || j <= 6)
            {
                if (Database.instance.tutorialState < 999)
                {
                    if (albumLevel != "ТЮЛЬПАН")
                    {
                        continue;
                    }
                }

                // Building a tile clears the picture's locked flag in the Database, so the change
                // is saved with the rest of the progress.
                Database.instance.albums[GameManager.instance.currentAlbumId].pictures[albumLevel].locked = false;

                GameObject newObject = Instantiate(resourcePrefab) as GameObject;
                ImageHolder photo = newObject.GetComponent<ImageHolder>();
                Button button = newObject.GetComponent<Button>();

                if (Database.instance.albums[GameManager.instance.currentAlbumId].pictures[albumLevel].solved)
                {
                    Sprite loadedSprite = Resources.Load("Photos/" + GameManager.instance.currentAlbumId + "/" + Database.instance.albums[GameManager.instance.currentAlbumId].pictures[albumLevel].picName, typeof(Sprite)) as Sprite;
                    photo.img.sprite = loadedSprite;
                    photo.img.color = Color.white;
                    photo.caption.text = albumLevel;
                    photo.questionMarkText.text = string.Empty;
                    button.interactable = false;
                }
                else
                {
                    photo.img.sprite = null;
                    photo.caption.text = string.Empty;
                    photo.questionMarkText.text = "?";
					button.interactable = true;
                    // The listener captures this tile's own key, so each button reports its own
                    // word.
                    string word = albumLevel;
                    button.onClick.AddListener(() => LevelButtonPressed(word));
                }

				newObject.transform.SetParent(levelsContainer.transform, false);

                if (Database.instance.tutorialState < 999)
                {
                    Object fingerObject = Resources.Load("Prefabs/Finger");
                    GameObject tutFinger = Instantiate(fingerObject) as GameObject;
					tutFinger.transform.SetParent(newObject.transform, false);
                }
            }

            j++;
        }

        // A value of zero scrolls the parent ScrollRect to its bottom.
        levelsContainer.GetComponentInParent<ScrollRect>().verticalNormalizedPosition = 0;
    }

	void LevelButtonPressed(string word)
	{
        GameManager.instance.currentWord = word;
		SceneManager.LoadScene("WordScene");
	}

    public void backToAlbums()
    {
        SceneManager.LoadScene("AlbumMenu");
    }
}
