// The host's part of the scenes: what the Unity scenes StartScreen and Test hold, built from the
// game's own components with the values the inspector would set, and blank placeholder art.
using System.Reflection;
using Cinemachine;
using Enemy;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
    /// <summary>
    /// Layer numbers for ground and player; their names are registered in Open, and code that asks
    /// LayerMask for a mask by name, like PlayerMove's ground check and the enemies' player mask,
    /// depends on those names.
    /// </summary>
    public const int GroundLayer = 6, PlayerLayer = 7;

    /// <summary>Registers the scenes of the build settings and opens the first, as a launch does.</summary>
    public static void Open()
    {
        // The names go in before any scene is built, because AddEnemy looks up the Player mask by
        // name while Test is being built.
        LayerMask.layerNames[GroundLayer] = "Ground";
        LayerMask.layerNames[PlayerLayer] = "Player";
        // Only these two names can be loaded: SceneManager.LoadScene logs an error for any other
        // name and loads nothing.
        SceneManager.builders["StartScreen"] = StartScreen;
        SceneManager.builders["Test"] = Test;
        // Engine.Start resets time, frame counts and input values, then builds StartScreen and
        // wakes its components.
        Engine.Start("StartScreen");
    }

    private static void StartScreen()
    {
        new GameObject("Menu").AddComponent<Menu>();
        Music("Menu Music");
    }

    private static void Test()
    {
        // The MainCamera tag on an enabled Camera is what Camera.main searches for.
        var mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
        mainCamera.transform.position = new Vector3(0f, 0f, -10f);
        mainCamera.AddComponent<Camera>();
        var left = new GameObject("CM Left").AddComponent<CinemachineVirtualCamera>();
        var right = new GameObject("CM Right").AddComponent<CinemachineVirtualCamera>();
        // Only the left camera starts enabled, so CameraManager's Awake makes it the current one;
        // Awake runs only after this builder returns, which is why the private camera array can be
        // filled by Set first.
        right.enabled = false;
        Set(new GameObject("Camera Manager").AddComponent<CameraManager>(), "_allVirtualCameras", new[] { left, right });

        // The ground box is 80 wide centred at x 10, spanning x -30 to 50, with its top at y -0.5,
        // where the bottom of the 1×1 player box at the origin sits.
        Box(new GameObject("Ground") { layer = GroundLayer }, new Vector2(10f, -1f), new Vector2(80f, 1f));

        var player = new GameObject("Player") { tag = "Player", layer = PlayerLayer };
        player.AddComponent<Rigidbody2D>();
        Box(player, Vector2.zero, new Vector2(1f, 1f));
        player.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "player" };
        // The clip for isDoingCrazyShit lasts 0.5 s; once that bool has stayed true that long,
        // AnimationEnded is sent to the player's components.
        player.AddComponent<Animator>().clips["isDoingCrazyShit"] = (0.5f, "AnimationEnded");
        // The player reads its input from a PlayerController, while the hand below reads from a
        // HandController.
        player.AddComponent<Controlls>().input = ScriptableObject.CreateInstance<PlayerController>();
        player.AddComponent<PlayerMove>();
        player.AddComponent<HandFollowCursor>();
        var weapons = player.AddComponent<WeaponManager>();
        var attack = player.AddComponent<Attack>();
        // Attack starts disabled while PlayerShoot stays enabled; WeaponManager receives both
        // through its private fields below.
        attack.enabled = false;
        var shoot = player.AddComponent<PlayerShoot>();
        var airAttack = player.AddComponent<AirAttack>();
        var health = player.AddComponent<Health.PlayerHealth>();
        Set(weapons, "_AttackScript", attack);
        Set(weapons, "_PlayerShootScript", shoot);

        var hand = new GameObject("Hand");
        // The hand is a child of the player, so destroying the player also destroys the hand and
        // its launch point.
        hand.transform.parent = player.transform;
        // A 1×1 trigger whose CollisionDataRetriever records any Enemy-tagged object it overlaps.
        Box(hand, Vector2.zero, new Vector2(1f, 1f)).isTrigger = true;
        // The isAttacking clip lasts 0.25 s before AnimationEnded is sent to the hand's
        // components.
        hand.AddComponent<Animator>().clips["isAttacking"] = (0.25f, "AnimationEnded");
        hand.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "hand" };
        hand.AddComponent<CollisionDataRetriever>();
        hand.AddComponent<AnimationEnd>();
        hand.AddComponent<Controlls>().input = ScriptableObject.CreateInstance<Controllers.HandController>();
        // One launch point under the hand serves both PlayerShoot and AirAttack; AirAttack's field
        // is public, so it is assigned directly.
        var launchPoint = new GameObject("Launch Point").transform;
        launchPoint.parent = hand.transform;
        Set(shoot, "_launchPoint", launchPoint);
        airAttack._launchPoint = launchPoint;
        // The plain bubble is 0.5 wide and the massive one 1.5, each a trigger box of that size.
        Set(shoot, "_bubblePrefab", BubblePrefab<Bubble>("Bubble", 0.5f));
        Set(airAttack, "_massiveBubblePrefab", BubblePrefab<MassiveBubble>("MassiveBubble", 1.5f));

        // Two enemies, at x 5 and x 25, both given the player's transform.
        AddEnemy("Enemy", 5f, player.transform);
        AddEnemy("Enemy (1)", 25f, player.transform);

        // The trigger at x 8 holds settings to pan the view up, and the one at x 12 settings to
        // swap the left and right cameras; both are 1 wide and 10 tall.
        CameraTrigger("Camera Pan Trigger", 8f).customInspectorObjects = new CustomInspectorObjects { panCameraOnContact = true, panDirection = PanDirection.Up };
        CameraTrigger("Camera Swap Trigger", 12f).customInspectorObjects = new CustomInspectorObjects { swapCameras = true, cameraOnLeft = left, cameraOnRight = right };

        var canvas = new GameObject("Canvas");
        var display = canvas.AddComponent<ComboScoreDisplay>();
        Set(display, "comboScoreText", Text("Combo Score Text", canvas));
        Set(display, "bestScoreText", Text("Best Score Text", canvas));
        // The same display object is shared by the two texts and PlayerHealth.
        Set(health, "_comboScoreDisplay", display);

        new GameObject("Scene Changer").AddComponent<SceneChanger>();
        new GameObject("Game Manager").AddComponent<GameManager>();
        Music("Level Music");
    }

    /// <summary>
    /// Each enemy is tagged Enemy, the tag CollisionDataRetriever checks, and shows its default
    /// sprite until something changes it.
    /// </summary>
    private static void AddEnemy(string name, float x, Transform player)
    {
        var enemy = new GameObject(name) { tag = "Enemy" };
        enemy.AddComponent<Rigidbody2D>();
        Box(enemy, new Vector2(x, 0f), new Vector2(1f, 1f));
        var sprites = enemy.AddComponent<EnemySpriteManager>();
        sprites.DefaultSprite = new Sprite { name = "enemy" };
        sprites.CaughtSprite = new Sprite { name = "enemy caught" };
        enemy.AddComponent<SpriteRenderer>().sprite = sprites.DefaultSprite;
        Set(enemy.AddComponent<EnemyMove>(), "_player", player);
        Set(enemy.AddComponent<EnemyAttack>(), "_playerLayer", (LayerMask)LayerMask.GetMask("Player"));
        enemy.AddComponent<EnemyKnockback>();
        enemy.AddComponent<EnemyBubbleEffect>();
        enemy.AddComponent<EnemyHealth>();
    }

    /// <summary>
    /// Gravity is off so the bubble is not pulled down, its collider is a trigger, and
    /// Engine.Prefab takes it out of the scene so its components are not woken while the scene is
    /// built; it only serves as a template.
    /// </summary>
    private static GameObject BubblePrefab<T>(string name, float size) where T : MonoBehaviour, new()
    {
        var bubble = new GameObject(name);
        bubble.AddComponent<Rigidbody2D>().gravityScale = 0f;
        Box(bubble, Vector2.zero, new Vector2(size, size)).isTrigger = true;
        bubble.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        bubble.AddComponent<CollisionDataRetriever>();
        bubble.AddComponent<T>();
        return Engine.Prefab(bubble);
    }

    private static CameraControlTrigger CameraTrigger(string name, float x)
    {
        var trigger = new GameObject(name);
        Box(trigger, new Vector2(x, 0f), new Vector2(1f, 10f)).isTrigger = true;
        return trigger.AddComponent<CameraControlTrigger>();
    }

    /// <summary>
    /// Sets the owner's position as well as adding the collider, so each call also places the
    /// object.
    /// </summary>
    private static BoxCollider2D Box(GameObject owner, Vector2 position, Vector2 size)
    {
        owner.transform.position = position;
        var box = owner.AddComponent<BoxCollider2D>();
        box.size = size;
        return box;
    }

    /// <summary>
    /// The text object is made a child of the canvas.
    /// </summary>
    private static TextMeshProUGUI Text(string name, GameObject canvas)
    {
        var text = new GameObject(name);
        text.transform.parent = canvas.transform;
        return text.AddComponent<TextMeshProUGUI>();
    }

    /// <summary>
    /// Each scene's music is an AudioSource with a blank clip, alongside a PlaySoundOnStart on the
    /// same object.
    /// </summary>
    private static void Music(string name)
    {
        var music = new GameObject(name);
        music.AddComponent<AudioSource>().clip = new AudioClip { name = name };
        music.AddComponent<PlaySoundOnStart>();
    }

    /// <summary>Sets a field the inspector would set, private ones too.</summary>
    private static void Set(object component, string field, object value) =>
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
}
