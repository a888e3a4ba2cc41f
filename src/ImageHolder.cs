/*
 * References that MenuManager fills for each level tile.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageHolder : MonoBehaviour
{
	public Text questionMarkText;
	public Text caption;
	public Image img;
}
