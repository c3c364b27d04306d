/*
 * Exposes the first GameManager to wake through the static gameManager property, along with the
 * player's UnitHealth.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager gameManager { get; private set; }

    public UnitHealth _playerHealth = new UnitHealth(100, 100);

    private void Awake()
    {
        if (gameManager != null && gameManager != this)
        {
            // Destroy(this) removes only the duplicate component and leaves its GameObject in
            // place.
            Destroy(this);
            return;
        }
        gameManager = this;
    }

}
