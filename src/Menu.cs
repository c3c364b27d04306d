/*
 * Button handlers that load the "Test" scene asynchronously or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public void PlayButton()
    {
        SceneManager.LoadSceneAsync("Test");
    }

    public void ExitButton()
    {
        Application.Quit();
    }
}
