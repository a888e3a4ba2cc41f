/*
 * Component on the album prefab that exposes its progress label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AlbumHolder : MonoBehaviour {

	public Text label;

}
