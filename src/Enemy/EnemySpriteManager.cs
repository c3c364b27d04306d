using UnityEngine;



namespace Enemy

{

    public class EnemySpriteManager : MonoBehaviour

    {

        /// <summary>
        /// Restored when a bubble ends.
        /// </summary>
        public Sprite DefaultSprite;  // Default sprite

        public Sprite CaughtSprite;   // Sprite shown when caught in bubbles

    }
}
