/*
 * Pushes an enemy away from the player, then holds it still: Knockback disables its move and
 * attack scripts, sets the push velocity and starts StunTimer, which stops the push after
 * knockBackTime and re-enables the scripts after a further stunTime.
 */
using System.Collections;
using UnityEngine;



namespace Enemy

{

    public class EnemyKnockback : MonoBehaviour

    {

        private Rigidbody2D _rb;

        private EnemyMove _enemyMove;

        private EnemyAttack _enemyAttack;



        private void Awake()

        {

            _rb = GetComponent<Rigidbody2D>();

            _enemyMove = GetComponent<EnemyMove>();

            _enemyAttack = GetComponent<EnemyAttack>();

        }



        public void Knockback(Transform playerTransform, float knockbackForce, float knockBackTime, float stunTime)

        {

            // EnemyMove rewrites horizontal velocity every physics step, so it must be off or the
            // push would be overwritten.
            _enemyMove.enabled = false;

            _enemyAttack.enabled = false;

            // A new hit restarts the timer, so an older one can't end this push and stun early.
            StopAllCoroutines();

            StartCoroutine(StunTimer(knockBackTime, stunTime));

            // E.g. enemy at (2,0), player at (0,0), force 5: velocity becomes (5,0).
            Vector2 direction = (transform.position - playerTransform.position).normalized;

            _rb.linearVelocity = direction * knockbackForce;

        }



        private IEnumerator StunTimer(float knockBackTime, float stunTime)

        {

            yield return new WaitForSeconds(knockBackTime);

            _rb.linearVelocity = Vector2.zero;

            Debug.Log("enemy move disabled");

            yield return new WaitForSeconds(stunTime);

            _enemyMove.enabled = true;

            _enemyAttack.enabled = true;

            Debug.Log("enemy move enabled");

        }

    }
}
