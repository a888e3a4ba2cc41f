/*
 * Builds the album selection list when the scene starts. For each album in Database it decides
 * whether to show it, then creates an Album prefab with a solved/total label and a click listener.
 * While the tutorial is unfinished, a finger marker is added. Clicking stores the album id in
 * GameManager and loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class AlbumMenuManager : MonoBehaviour {

	public GameObject albumsContainer;

	void Start () 
	{
		
		// Stays true while every shown album is fully solved, which unlocks the next album. If it
		// survives the loop, a NoMoreAlbums notice is added. Example: album 1 solved 5 / 5 keeps
		// it true, so hidden album 2 is shown; album 2 at 3 / 5 sets it false, so album 3 shows
		// only if already visible.
		bool noMoreAlbums = true;
		Object albumPrefab = Resources.Load ("Prefabs/Album");
		// One-based position in key order, so the first album is always shown.
		int counter = 1;
		foreach (int id in Database.instance.albums.Keys) 
		{
			if (Database.instance.albums [id].visible || counter == 1 || noMoreAlbums)
			{
				// Saved back to Database so the album stays unlocked on later visits.
				Database.instance.albums [id].visible = true;

				GameObject newObject =  Instantiate (albumPrefab) as GameObject;
				AlbumHolder albumScript = newObject.GetComponent<AlbumHolder> ();
				Button albumButton = newObject.GetComponent<Button>();
				int photosSolved = 0;
				foreach (string word in Database.instance.albums [id].pictures.Keys) 
				{
					if (Database.instance.albums [id].pictures [word].solved) 
					{
						photosSolved++;
					}
				}
				albumScript.label.text = photosSolved + " / " + Database.instance.albums [id].pictures.Count;
				if (photosSolved < Database.instance.albums [id].pictures.Count) {
					noMoreAlbums = false;
				}

				// Copied into a local so each listener captures its own id.
				int albumId = id;
				albumButton.onClick.AddListener(()=>AlbumPressed(albumId));
				newObject.transform.SetParent (albumsContainer.transform, false);
				// A tutorialState below 999 means the tutorial is still in progress.
				if (Database.instance.tutorialState < 999)
				{
					Object fingerPrefab = Resources.Load ("Prefabs/Finger");
					GameObject finger =  Instantiate (fingerPrefab) as GameObject;
					finger.transform.SetParent (newObject.transform, false);
				}
			}

			counter ++;
		}
		if (noMoreAlbums)
		{
			Object noMoreAlbumsPrefab = Resources.Load ("Prefabs/NoMoreAlbums");
			GameObject noMoreAlbumsObject =  Instantiate (noMoreAlbumsPrefab) as GameObject;
			noMoreAlbumsObject.transform.SetParent (albumsContainer.transform, false);
		}
		// Zero scrolls the list to its bottom.
		albumsContainer.GetComponentInParent<ScrollRect> ().verticalNormalizedPosition = 0;

	}

	void AlbumPressed (int albumId) 
	{
		GameManager.instance.currentAlbumId = albumId;
		SceneManager.LoadScene ("Menu");
	}


}
