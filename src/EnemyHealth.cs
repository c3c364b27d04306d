/*
 * Forwards damage to a UnitHealth and destroys the enemy on the first physics step where its
 * Health is zero or below.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    UnitHealth _enemyHealth = new UnitHealth(150, 150);
    private void FixedUpdate()
    {
        if (_enemyHealth.Health <= 0)
        {
            Destroy(gameObject);
        }
    }

    public void EnemyTakeDamage(int damage)
    {
        _enemyHealth.DamageUnit(damage);
    }

}
