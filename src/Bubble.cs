/*
 * Moves a projectile in a straight line and, once its CollisionDataRetriever reports a hit,
 * damages and knocks back the struck enemy, adds to the shooter's combo and removes itself. The
 * spawner must call SetDirection and SetPlayerShoot before a hit can occur, since Damage uses the
 * PlayerShoot reference without a check.
 */
using UnityEngine;

public class Bubble : MonoBehaviour
{
    [SerializeField] private float _lifeSpan = 2f;               
    [SerializeField] private float _speed = 5f;                 
    [SerializeField] private int _damage = 5;
    [SerializeField] private float _knockBackForce = 10f;
    [SerializeField] private float _knockBackTime = 0.15f;
    [SerializeField] private float _stunTime = 0.3f;
    private Rigidbody2D _rb;                                    
    private Vector2 _direction;                                 
    CollisionDataRetriever _collisionDataRetriever;
    private PlayerShoot _playerShoot;

    private void Awake()
    {
        _collisionDataRetriever = GetComponent<CollisionDataRetriever>();
        _rb = GetComponent<Rigidbody2D>();
    }
    /// <summary>
    /// Velocity is set only here, so a direction given after Start has no effect, and an unset
    /// direction stays zero, leaving the bubble still until its lifespan runs out.
    /// </summary>
    private void Start()
    {
        _rb.linearVelocity = _direction * _speed;
        Destroy(gameObject, _lifeSpan);
    }

    public void SetDirection(Vector2 direction)
    {
        _direction = direction;
    }

    private void FixedUpdate()
    {
        Damage();
    }

    private void Damage()
    {
        if (_collisionDataRetriever != null && _collisionDataRetriever.SwordCollides)
        {
            GameObject collidedEnemy = _collisionDataRetriever.CollidedEnemy;
            collidedEnemy?.GetComponent<EnemyHealth>()?.EnemyTakeDamage(_damage);
            _playerShoot.IncrementCombo();
            collidedEnemy?.GetComponent<Enemy.EnemyKnockback>().Knockback(transform, _knockBackForce, _knockBackTime, _stunTime);
            Destroy(gameObject);
        }
    }
    public void SetPlayerShoot(PlayerShoot playerShoot)
    {
        _playerShoot = playerShoot;
    }
}
