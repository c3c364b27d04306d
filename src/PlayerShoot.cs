/*
 * Fires bubble projectiles on attack input with a cooldown, and keeps a combo count and score in
 * static members shared by every instance. Update samples the input and advances the static combo
 * timer; FixedUpdate applies the cooldown and calls Shoot. Shoot gives each bubble its direction
 * and a reference to this component through SetPlayerShoot. When the body is off the Ground layer,
 * Shoot also eases its velocity to zero with gravity off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerShoot : MonoBehaviour
{
    // Getters for the combo system
    public static int ComboCount { get; private set; } = 0; // Combo count (number of bubbles flowing)
    /// <summary>
    /// ResetCombo never clears this, so it accumulates across combos. For example, three hits add
    /// 1, 2 and 3 for a score of 6, and the first hit after a reset adds 1.
    /// </summary>
    public static int ComboScore { get; private set; } = 0; // Combo score (sum of the running combo counts)

    [SerializeField]
    private Transform _launchPoint;
    [SerializeField]
    private GameObject _bubblePrefab;
    private Controlls _controller;
    [SerializeField]
    private float _attackCooldown = 0.1f;
    [SerializeField]
    private float _suspendDuration = 0.2f;
    private static float _comboResetTime = 3f;
    /// <summary>
    /// This is static and advanced by every instance's Update, so all PlayerShoot components share
    /// the three-second window.
    /// </summary>
    private static float _comboTimer = 0f;

    private bool _attackRequested;
    private float _timer;
    private Animator _animator;
    private GameObject _hand;
    private Rigidbody2D _rb;

    void Awake()
    {
        _animator = GetComponent<Animator>();
        _controller = GetComponent<Controlls>();
        _rb = GetComponent<Rigidbody2D>();

        _hand = GameObject.Find("Hand");
        if (_hand == null)
        {
            Debug.LogError("Hand GameObject not assigned in PlayerShoot script!");
        }
    }

    // Called each frame
    void Update()
    {
        // This is overwritten each frame, so FixedUpdate sees the most recent frame's input.
        _attackRequested = _controller.input.RetrieveAttackInput();

        // Check if combo timer has exceeded the reset time
        _comboTimer += Time.deltaTime;
        if (_comboTimer >= _comboResetTime)
        {
            ResetCombo();
        }
    }

    // Called each physics calculation
    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed timestep. At Unity's default of 0.02,
        // the 0.1 cooldown allows a shot at most every five physics steps.
        _timer += Time.deltaTime;

        if (_attackRequested && _timer >= _attackCooldown)
        {
            _timer = 0f;
            Shoot();
        }
    }

    private void Shoot()
    {
        Animator hand_animator = _hand.GetComponent<Animator>();
        hand_animator.SetBool("isAttacking", true);

        // Instantiate bubble
        GameObject bubbleInstance = Instantiate(_bubblePrefab, _launchPoint.position, Quaternion.identity);
        Bubble bubble = bubbleInstance.GetComponent<Bubble>();

        if (bubble != null)
        {
            Vector2 shootDirection = (_launchPoint.position - transform.position).normalized;
            bubble.SetDirection(shootDirection);
            bubble.SetPlayerShoot(this);
        }

        // Suspend in air if not grounded
        if (!_rb.IsTouchingLayers(LayerMask.GetMask("Ground")))
        {
            SuspendInAir(_suspendDuration);
        }
    }

    private void SuspendInAir(float duration)
    {
        StartCoroutine(SmoothSuspend(duration));
    }

    /// <summary>
    /// Lerps from the starting velocity to zero over the given duration, one step per frame. For
    /// example, with 0.2 s and a velocity of (0,-5), it is about (0,-2.5) halfway through.
    /// Afterwards the gravity scale is set to 1 whatever its earlier value.
    /// </summary>
    private System.Collections.IEnumerator SmoothSuspend(float duration)
    {
        float elapsedTime = 0f;
        Vector2 initialVelocity = _rb.linearVelocity;
        _rb.gravityScale = 0f;

        while (elapsedTime < duration)
        {
            _rb.linearVelocity = Vector2.Lerp(initialVelocity, Vector2.zero, elapsedTime / duration);
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        _rb.linearVelocity = Vector2.zero;
        _rb.gravityScale = 1f;
    }

    // Called when the player hits an enemy or does something he's supposed to do
    public void IncrementCombo()
    {
        ComboCount++;
        ComboScore += ComboCount;

        // Reset combo timer
        _comboTimer = 0f;

        Debug.Log("Combo Score: " + ComboScore);
    }

    private static void ResetCombo()
    {
        ComboCount = 0;
        _comboTimer = 0f;
        Debug.Log("Combo Reset");
    }
}
