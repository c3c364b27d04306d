/*
 * Checks every frame and loads the configured scene, by default "StartScreen", as soon as no
 * GameObject has the enemy tag. A scene that begins with no tagged enemies changes immediately.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
    [SerializeField] private string _enemyTag = "Enemy";
    [SerializeField] private string _sceneName = "StartScreen";
    private void Update()
    {
        CheckEnemies();
    }

    private void CheckEnemies()
    {
        if (GameObject.FindGameObjectsWithTag(_enemyTag).Length == 0)
        {
            ChangeScene();
        }
    }

    private void ChangeScene()
    {
        SceneManager.LoadScene(_sceneName);
    }
}
