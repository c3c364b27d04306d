using UnityEngine;




namespace Enemy

{
    public class EnemyMove : MonoBehaviour

    {

        [SerializeField] private float _chaseRange = 10f; // Max range to chase the player

        [SerializeField] private float _moveSpeed = 3f;  // Speed at which the enemy moves toward the player

        [SerializeField] private Transform _player; // Reference to the player's transform

        private Rigidbody2D _rb;      // Enemy's Rigidbody2D component

        private Vector2 _movement;    // Movement direction



        private bool _isFacingRight = true; // Tracks whether the character is facing right

        public bool _isKnockedBack;



        private void Awake()

        {

            _rb = GetComponent<Rigidbody2D>(); // Initialize Rigidbody2D

        }



        private void Update()

        {

            if (_player == null)

            {

                // With no player set, the last movement keeps being applied in FixedUpdate.
                return;

            }

            // Calculate distance between enemy and player

            float distanceToPlayer = Vector2.Distance(transform.position, _player.position);



            // Stops within 1.5 units, the same as EnemyAttack's default range, so it halts where
            // it can strike.
            if (distanceToPlayer <= _chaseRange && distanceToPlayer > 1.5f)

            {

                // Determine direction to move (only on the X-axis)

                if (_player.position.x > transform.position.x)

                {

                    // When both x positions are equal, neither branch runs and the previous
                    // direction is kept.
                    _movement = new Vector2(1, 0); // Move right

                }

                else if (_player.position.x < transform.position.x)

                {

                    _movement = new Vector2(-1, 0); // Move left

                }

            }

            else

            {

                _movement = Vector2.zero;

            }

            //flip the character

            FlipCharacter();

        }



        /// <summary>
        /// Drives only horizontal speed, so gravity and other vertical forces still act while this
        /// is enabled.
        /// </summary>
        private void FixedUpdate()

        {

            // Apply movement to the enemy's Rigidbody2D

            _rb.linearVelocity = new Vector2(_movement.x * _moveSpeed, _rb.linearVelocity.y);

        }



        // Rotates the character to face the player direction

        private void FlipCharacter()

        {

            if (_movement.x > 0 && !_isFacingRight || _movement.x < 0 && _isFacingRight)

            {

                _isFacingRight = !_isFacingRight;



                // A 180 degree turn on Y mirrors the sprite together with its children.
                transform.Rotate(0, 180, 0);

            }

        }

    }
}
