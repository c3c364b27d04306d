/*
 * Fires a bubble that travels straight for its lifespan and, on a hit, gives the enemy the caught
 * sprite and starts its EnemyBubbleEffect with this bubble's ascending and duration settings.
 * Unlike Bubble, it deals no damage and does not destroy itself. HandleBubbleCollision runs every
 * physics step, so the sprite swap and StartBubbleEffect repeat on each step where SwordCollides
 * is true.
 */
using UnityEngine;
using Enemy;

public class MassiveBubble : MonoBehaviour
{
    [SerializeField] private float _lifeSpan = 2f;                
    [SerializeField] private float _speed = 5f;
    [SerializeField] private float _ascendingSpeedLimit = 2f;
    [SerializeField] private float _ascendingTime = 3f;
    [SerializeField] private float _bubbleDuration = 5f;

    private Rigidbody2D _rb;                                   
    private Vector2 _direction;                                
    CollisionDataRetriever _collisionDataRetriever;
    private EnemySpriteManager _spriteManager;
    private void Awake()
    {
        _collisionDataRetriever = GetComponent<CollisionDataRetriever>();
        _rb = GetComponent<Rigidbody2D>();
        // The sprite manager is looked up scene-wide once, and both its caught sprite and the
        // manager itself are passed to the enemy.
        _spriteManager = FindObjectOfType<EnemySpriteManager>();
        
    }


    /// <summary>
    /// As with Bubble, SetDirection must run before Start, because velocity is assigned only here.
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
        HandleBubbleCollision();
    }

    private void HandleBubbleCollision()
    {
        if (_collisionDataRetriever.SwordCollides)
        {
            GameObject collidedEnemy = _collisionDataRetriever.CollidedEnemy;

            if (collidedEnemy != null)
            {
                SpriteRenderer spriteRenderer = collidedEnemy.GetComponent<SpriteRenderer>();
                Rigidbody2D rb = collidedEnemy.GetComponent<Rigidbody2D>();

                if (spriteRenderer != null)
                {
                    spriteRenderer.sprite = _spriteManager.CaughtSprite;
                }

                collidedEnemy.GetComponent<EnemyBubbleEffect>().StartBubbleEffect(_ascendingTime, _bubbleDuration, _ascendingSpeedLimit, _spriteManager);
            }
        }
    }
}
