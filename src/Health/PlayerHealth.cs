using UnityEngine;

using UnityEngine.SceneManagement;

using System.Collections;



namespace Health

{

    /// <summary>
    /// Damages on every hit, resets the combo, flashes red and returns to the start screen once
    /// health reaches zero.
    /// </summary>
    public class PlayerHealth : MonoBehaviour

    {

        UnitHealth _playerHealth = new UnitHealth(200, 200);



        public bool resetCombo;



        // New fields for red flash

        [SerializeField] private ComboScoreDisplay _comboScoreDisplay;

        private SpriteRenderer _spriteRenderer;

        private Color _originalColor;



        private void Awake()

        {

            _spriteRenderer = GetComponent<SpriteRenderer>();

            // Captured once, so every flash returns to the colour the sprite had at startup.
            _originalColor = _spriteRenderer.color;



        }



        private void FixedUpdate()

        {

            if (_playerHealth.Health <= 0)

            {

                SceneManager.LoadSceneAsync("StartScreen");

                // One load is enough: stop checking until the start screen replaces this scene.
                enabled = false;

            }

        }



        public void PlayerTakeDamage(int damage)

        {

            // The combo is cleared on every hit, whatever the damage amount.
            _comboScoreDisplay.ResetComboScore();

            _playerHealth.DamageUnit(damage);

            Debug.Log("Player Health is " + _playerHealth.Health);

            // Set on each hit; Attack clears it once it has reset the combo.
            resetCombo = true;

            StartCoroutine(FlashRed());

        }



        /// <summary>
        /// After 0.1 s this restores the colour from Awake, overwriting any colour set elsewhere
        /// during the flash.
        /// </summary>
        private IEnumerator FlashRed()

        {

            _spriteRenderer.color = Color.red; // Turn red

            yield return new WaitForSeconds(0.1f); // Flash briefly

            _spriteRenderer.color = _originalColor; // Return to normal

        }

    }



}
