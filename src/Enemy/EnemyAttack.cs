using UnityEngine;



namespace Enemy

{

    public class EnemyAttack : MonoBehaviour

    {

        [SerializeField] private int _damage = 20;         // Damage dealt

        [SerializeField] private float _attackRange = 1.5f; // Range of the attack

        [SerializeField] private float _attackCooldown = 0.5f; // Time between attacks

        [SerializeField] private LayerMask _playerLayer;   // Layer used to check player collision



        private float _attackTimer;                       // Tracks time since last attack



        /// <summary>
        /// While this component is disabled (knockback, bubble), Update stops, so the timer pauses
        /// too.
        /// </summary>
        private void Update()

        {

            _attackTimer += Time.deltaTime;



            // The timer keeps growing while no player is in range, so the first attack after the
            // player enters range lands at once.
            if (_attackTimer >= _attackCooldown)

            {

                PerformAttack();

            }

        }



        private void PerformAttack()

        {

            // Check for players in range

            Collider2D playerCollider = Physics2D.OverlapCircle(transform.position, _attackRange, _playerLayer);



            if (playerCollider != null)

            {

                // Attempt to find the PlayerHealth component and deal damage

                var playerHealth = playerCollider.GetComponent<Health.PlayerHealth>();

                // A collider on the player layer without PlayerHealth still resets the timer
                // below.
                playerHealth?.PlayerTakeDamage(_damage);



                // Reset only when something is found, so a miss retries the next frame.
                _attackTimer = 0f; // Reset attack timer

            }

        }



        // Debug to visualize the attack range in the editor

        private void OnDrawGizmosSelected()

        {

            Gizmos.color = Color.red;

            Gizmos.DrawWireSphere(transform.position, _attackRange);

        }



    }
}
