using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Controlls))]
public class Attack : MonoBehaviour
{
    private Controlls _controller;
    private float _attackCooldown = 0.25f;
    [SerializeField]
    private int _damage = 15;
    [SerializeField]
    private float _suspendDuration = 0.2f;

    // Combo variables
    private int _comboCount = 0;
    /// <summary>
    /// Sum of the running counts: hits 1, 2 and 3 add 1+2+3, giving 6. ResetCombo clears the count
    /// but never this score.
    /// </summary>
    private int _comboScore = 0;
    private float _comboResetTime = 3f;
    private float _comboTimer = 0f;

    private CollisionDataRetriever _collisionDataRetriever;
    private Rigidbody2D _rb;

    private bool _attackRequested;
    private float _timer;
    private GameObject _hand;

    private Health.PlayerHealth _playerHealth;

    void Awake()
    {
        _playerHealth = GetComponent<Health.PlayerHealth>(); 
        _controller = GetComponent<Controlls>();
        _rb = GetComponent<Rigidbody2D>();
        _hand = GameObject.Find("Hand");

        if (_hand != null)
        {
            _collisionDataRetriever = _hand.GetComponent<CollisionDataRetriever>();
        }
        else
        {
            Debug.LogError("Hand GameObject not assigned in Attack script!");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // takes in user input all the time and holds it 
        _attackRequested = _controller.input.RetrieveAttackInput(); 

        // Reset combo timer
        _comboTimer += Time.deltaTime;
        // Three seconds without a landed hit restarts the count, so the next hit adds 1 again.
        if (_comboTimer >= _comboResetTime)
        {
            ResetCombo();
        }
    }

    // Update is called once per physics calc
    void FixedUpdate()
    {
        // Time.deltaTime here is the fixed step, so the 0.25 s cooldown runs on physics time.
        _timer += Time.deltaTime;

        // Check if attack input is received and cooldown is over
        if (_attackRequested && _timer >= _attackCooldown)
        {
            _timer = 0f;
            PerformSwing();
        }
    }

    private void PerformSwing()
    {
        Animator anim = _hand.GetComponent<Animator>();
        anim.SetBool("isAttacking", true);

        // Only an enemy the hand is touching at this physics step counts toward the combo.
        if (_collisionDataRetriever != null && _collisionDataRetriever.SwordCollides)
        {
            GameObject enemy = _collisionDataRetriever.CollidedEnemy;
            EnemyHealth enemyHealth = enemy?.GetComponent<EnemyHealth>();
            enemyHealth?.EnemyTakeDamage(_damage);

            // Add knockback to the enemy
            Enemy.EnemyKnockback enemyKnockback = enemy?.GetComponent<Enemy.EnemyKnockback>();
            enemyKnockback?.Knockback(transform, 10f, 0.15f, 0.3f);

            _comboCount++;
            _comboScore += _comboCount;
            _comboTimer = 0f; // Reset combo timer on successful hit
        }

        Debug.Log("Combo Score: " + _comboScore);


        // Suspend in air if not grounded
        if (!_rb.IsTouchingLayers(LayerMask.GetMask("Ground")))
        {
            SuspendInAir(_suspendDuration);
        }

        // Checked after the hit is scored, so a flagged reset also drops this swing's count. The
        // flag is cleared once the combo is reset, so one hit taken resets it once.
        if(_playerHealth.resetCombo)
        {
            ResetCombo();
            _playerHealth.resetCombo = false;
        }
    }

    private void SuspendInAir(float duration)
    {
        StartCoroutine(SmoothSuspend(duration));
    }

    /// <summary>
    /// Gravity is off while velocity eases linearly to zero, so halfway through 0.2 s it is at
    /// half. A zero duration stops it at once. Gravity scale always ends at 1.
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

    private void ResetCombo()
    {
        _comboCount = 0;
        _comboTimer = 0f;
        Debug.Log("Combo Reset");
    }

    public int GetComboScore()
    {
        return _comboScore;
    }
}
