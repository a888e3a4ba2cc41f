/*
 * Holds the intro scene until the splash screen is gone, 2.5 seconds have passed and Database
 * reports ready, then loads AlbumMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroScript : MonoBehaviour
{
    private float timePassed = 0;

    void Update()
    {
        if (Application.isShowingSplashScreen)
        {
            return;
        }

        if (timePassed > 2.5f && Database.instance.ready)
        {
            SceneManager.LoadScene("AlbumMenu");
            return;
        }

        timePassed += Time.deltaTime;
    }
}
