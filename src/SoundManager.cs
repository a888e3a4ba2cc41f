/*
 * Holds the wrong and success clips that the word scene plays; the first instance to wake becomes
 * the static instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance = null;

    public AudioClip wrongSound;
    public AudioClip successSound;

    void Awake ()
    {
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            return;
        }

        if (instance == null)
        {
            instance = this;
        }
    }
}
