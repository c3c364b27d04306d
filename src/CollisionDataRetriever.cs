using UnityEngine;

/// <summary>
/// Tells whether this object's trigger touches an object tagged "Enemy", and which one.
/// </summary>
public class CollisionDataRetriever : MonoBehaviour
{
    public bool SwordCollides { get; private set; }
    public GameObject CollidedEnemy { get; private set; }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Enemy"))
        {
            SwordCollides = true;
            CollidedEnemy = other.gameObject;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        // Only the end of the contact with the enemy held here clears it.
        if (other.gameObject == CollidedEnemy)
        {
            SwordCollides = false;
            CollidedEnemy = null;
        }
    }
}
