/*
 * Lifts an enemy in a bubble: its move and attack scripts are switched off and gravity is cleared,
 * then it rises at a fixed speed, hangs, and gets gravity, its default sprite and its scripts
 * back. StartBubbleEffect is the entry point and ignores calls while a bubble is running.
 */
using System.Collections;
using UnityEngine;



namespace Enemy

{

    public class EnemyBubbleEffect : MonoBehaviour

    {

        private Rigidbody2D _rb;

        private SpriteRenderer _spriteRenderer;

        private bool _isInBubble;

        private EnemyMove _enemyMove;

        private EnemyAttack _enemyAttack;



        /// <summary>
        /// Caches sibling components; EnemyMove and EnemyAttack must be present, as the coroutine
        /// toggles them without null checks.
        /// </summary>
        private void Awake()

        {

            _rb = GetComponent<Rigidbody2D>();

            _spriteRenderer = GetComponent<SpriteRenderer>();

            _enemyMove = GetComponent<EnemyMove>();

            _enemyAttack = GetComponent<EnemyAttack>();

        }



        public void StartBubbleEffect(float ascendingTime, float bubbleDuration, float ascendingSpeedLimit, EnemySpriteManager spriteManager)

        {

            if (!_isInBubble)

            {

                StartCoroutine(BubbleEffectCoroutine(ascendingTime, bubbleDuration, ascendingSpeedLimit, spriteManager));

            }

        }



        private IEnumerator BubbleEffectCoroutine(float ascendingTime, float bubbleDuration, float ascendingSpeedLimit, EnemySpriteManager spriteManager)

        {

            _enemyAttack.enabled = false;

            _enemyMove.enabled = false;



            // A coroutine runs synchronously up to its first yield, so this flag is already true
            // when StartBubbleEffect returns and a repeat call is ignored.
            _isInBubble = true;

            _rb.gravityScale = 0;

            _rb.linearVelocity = Vector2.zero;



            // Smooth ascending motion

            float elapsedTime = 0f;

            while (elapsedTime < ascendingTime)

            {

                // Vertical speed is reapplied every frame while horizontal speed is kept.
                _rb.linearVelocity = new Vector2(_rb.linearVelocity.x, ascendingSpeedLimit);

                elapsedTime += Time.deltaTime;

                yield return null;

            }



            // Hang where the ascent ended for the rest of the bubble duration before falling back

            _rb.linearVelocity = Vector2.zero;

            // E.g. ascendingTime 1 and bubbleDuration 3 give one second rising and two hanging.
            yield return new WaitForSeconds(bubbleDuration - ascendingTime);



            if (_spriteRenderer != null)

            {

                _spriteRenderer.sprite = spriteManager.DefaultSprite;

            }



            // Falling back down

            _rb.gravityScale = 1;

            _rb.linearVelocity = new Vector2(_rb.linearVelocity.x, -ascendingSpeedLimit);



            _isInBubble = false;

            _enemyMove.enabled = true;

            _enemyAttack.enabled = true;

        }

    }
}
