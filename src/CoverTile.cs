/*
 * A tile covering part of a picture, opened by spending a tip. pressed enforces the tutorial tile
 * order and refuses presses when tips are zero. Otherwise it plays the open animation, records the
 * tile in the current picture's openedTiles and removes one tip through WordSceneManager.
 */
using UnityEngine;

public class CoverTile : MonoBehaviour 
{

	Animator animator;

	bool opened = false;

	[HideInInspector]
	public int tileNumber;

	void Awake () 
	{
		animator = gameObject.GetComponent<Animator> ();
	}

	public void pressed () 
	{
		// During the tutorial, states 0 to 4 each accept only one scripted tile, and a valid press
		// advances the state. States 5 to 998 ignore every press. Example: state 2 accepts only
		// tile 10, then becomes 3.
		if (Database.instance.tutorialState < 999) {
			if (Database.instance.tutorialState < 5) {
				if (Database.instance.tutorialState == 0 && tileNumber != 9) {
					return;
				} else if (Database.instance.tutorialState == 1 && tileNumber != 8) {
					return;
				} else if (Database.instance.tutorialState == 2 && tileNumber != 10) {
					return;
				} else if (Database.instance.tutorialState == 3 && tileNumber != 3) {
					return;
				} else if (Database.instance.tutorialState == 4 && tileNumber != 14) {
					return;
				}

				Database.instance.tutorialState++;
			} else {
				return;
			}
		}
		
		if (opened) {
			return;
		}

		// With no tips left, a wrong sound plays and the tile stays closed.
		if (Database.instance.tips == 0) {
			AudioSource.PlayClipAtPoint(SoundManager.instance.wrongSound, Vector3.zero);
		} else {
			open ();

			Picture picture;
			Database.instance.albums [GameManager.instance.currentAlbumId].pictures.TryGetValue (GameManager.instance.currentWord, out picture);
			// Keeps openedTiles free of duplicates.
			if (!picture.openedTiles.Contains (tileNumber)) {
				Database.instance.albums [GameManager.instance.currentAlbumId].pictures [GameManager.instance.currentWord].openedTiles.Add (tileNumber);
			}

			WordSceneManager.instance.removeTips (1);		
		}	

	}

	public void open()
	{
		animator.SetBool ("open", true);
		// Clears the open parameter after half a second; opened still blocks further presses.
		Invoke ("stopAnim", 0.5f);
		opened = true;
	}

	void stopAnim()
	{
		animator.SetBool ("open", false);
	}
}
