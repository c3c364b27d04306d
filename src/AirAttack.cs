/*
 * Fires a massive bubble prefab from the launch point on air-attack input, at most once per three
 * seconds of physics time. Update samples the input each frame and FixedUpdate checks the cooldown
 * and fires. The animator flag it raises stays set until AnimationEnded clears it.
 */
using UnityEngine;

public class AirAttack : MonoBehaviour
{
    public Transform _launchPoint;

    [SerializeField]
    private GameObject _massiveBubblePrefab;
    private Controlls _controller;
    private bool _airAttackRequested;
    private float _timer;
    /// <summary>
    /// Seconds between shots. The timer starts at zero, so the first shot can come only after three
    /// seconds.
    /// </summary>
    private float _attackCooldown = 3f;
    private CollisionDataRetriever _collisionDataRetriever;
    private Animator _animator;

    void Awake()
    {
        _animator = GetComponent<Animator>();
        _controller = GetComponent<Controlls>();
    }

    void Update()
    {

        _airAttackRequested = _controller.input.RetrieveAirAttackInput();
        
    }

    void FixedUpdate()
    {
        _timer += Time.deltaTime;
        if (_airAttackRequested && _timer >= _attackCooldown)
        {
            _animator.SetBool("isDoingCrazyShit", true);
            _timer = 0f;
            Shoot();
        }
    }

    public void Shoot()
    {
        GameObject massiveBubbleInstance = Instantiate(_massiveBubblePrefab, _launchPoint.position, Quaternion.identity);
        MassiveBubble massiveBubble = massiveBubbleInstance.GetComponent<MassiveBubble>();

        if (massiveBubble != null)
        {
            // Aims along the line from this object's centre through the launch point. For example,
            // a launch point one unit right of centre fires along (1,0).
            Vector2 shootDirection = (_launchPoint.position - transform.position).normalized;
            massiveBubble.SetDirection(shootDirection);
        }
    }

    public void AnimationEnded()
    {
        _animator.SetBool("isDoingCrazyShit", false);
    }
}
