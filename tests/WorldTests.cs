/*
 * Walks the player through the level to check the camera triggers, clears the enemies to check the
 * end of the level, and checks that one GameManager is kept while a reloaded scene brings its own.
 * Play runs before each test.
 */
using System.Linq;
using Cinemachine;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Xunit;

public class WorldTests : Game
{
    public WorldTests() => Play();

    /// <summary>
    /// Single throws unless exactly one virtual camera is enabled, so each read also checks that
    /// only one is live.
    /// </summary>
    private static CinemachineVirtualCamera Live => Object.FindObjectsOfType<CinemachineVirtualCamera>().Single(c => c.enabled);

    private static Vector3 Offset => Live.GetCinemachineComponent<CinemachineFramingTransposer>().m_TrackedObjectOffset;

    [Fact]
    public void TriggersPanTheOffsetOnEnterAndBack_AndSwapTheCameraBySide()
    {
        // Removing EnemyAttack from every enemy keeps them from hurting the player on the walk.
        foreach (var enemy in GameObject.FindGameObjectsWithTag("Enemy")) Object.Destroy(enemy.GetComponent<Enemy.EnemyAttack>());
        InputSystem.Set("<Gamepad>/leftStick", new Vector2(1f, 0f));
        WaitUntil(() => Position("Player").x > 7.5f);
        InputSystem.Set("<Gamepad>/leftStick", new Vector2(0f, 0f));
        Engine.Run(0.5f);
        // Stopping past x 7.5 and waiting half a second lets the pan settle at an offset of 3 up.
        Assert.Equal(new Vector3(0f, 3f, 0f).ToString(), Offset.ToString());
        InputSystem.Set("<Gamepad>/leftStick", new Vector2(1f, 0f));
        WaitUntil(() => Position("Player").x > 10f);
        Engine.Run(0.5f);
        Assert.Equal(new Vector3(0f, 0f, 0f).ToString(), Offset.ToString());
        Assert.Equal("CM Left", Live.gameObject.name);

        WaitUntil(() => Position("Player").x > 13f);
        Assert.Equal("CM Right", Live.gameObject.name);
        InputSystem.Set("<Gamepad>/leftStick", new Vector2(-1f, 0f));
        WaitUntil(() => Position("Player").x < 11f);
        Assert.Equal("CM Left", Live.gameObject.name);
    }

    [Fact]
    public void WhenNoEnemyIsLeftTheStartScreenLoads()
    {
        // 150 damage is given to each enemy, enough that none is left afterwards.
        foreach (var enemy in GameObject.FindGameObjectsWithTag("Enemy")) enemy.GetComponent<EnemyHealth>().EnemyTakeDamage(150);
        Engine.Run(0.1f);
        Assert.Equal("StartScreen", Scene);
    }

    [Fact]
    public void OneGameManagerIsKept_AndANewSceneTakesOver()
    {
        var first = GameManager.gameManager;
        Assert.True(first == Get<GameManager>("Game Manager"));
        var duplicate = new GameObject("Duplicate").AddComponent<GameManager>();
        // Within one step the duplicate is removed and the first instance stays registered.
        Engine.Step();
        Assert.True(duplicate == null);
        Assert.True(GameManager.gameManager == first);

        SceneManager.LoadScene("Test");
        Engine.Step();
        Assert.True(GameManager.gameManager != null && GameManager.gameManager != first);
    }
}
