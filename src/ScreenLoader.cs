/*
 * Handles scene changes: each frame R reloads the current scene, N loads the next and Escape loads
 * build index 0. LoadNextScene is also public for callers such as Gate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScreenLoader : MonoBehaviour
{
    private void Update()
    {
        ReloadScene();

        if (Input.GetKeyDown(KeyCode.N))
        {
            LoadNextScene();
        }

        ExitToMenu();

    }


    public void LoadNextScene()
    {
        int currIndex = SceneManager.GetActiveScene().buildIndex;

        // The modulo wraps to the first scene: with 5 scenes in build settings, index 4 loads 0.
        SceneManager.LoadScene((currIndex + 1)%SceneManager.sceneCountInBuildSettings );
    }

    public void LoadPrevScene()
    {
        int currIndex = SceneManager.GetActiveScene().buildIndex;
        if (currIndex < 0)
        {
            currIndex = SceneManager.sceneCountInBuildSettings-1;
        }

        // Adding the scene count keeps the value non-negative: with 5 scenes, index 0 gives
        // (0-1+5)%5 = 4.
        SceneManager.LoadScene((currIndex - 1 + SceneManager.sceneCountInBuildSettings) % SceneManager.sceneCountInBuildSettings);
    }


    public void ReloadScene()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }

    public void ExitToMenu()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene(0);
        }
    }
}
