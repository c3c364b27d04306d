/// <summary>
/// The health of a unit: damage lowers it, and the owner checks it for death.
/// </summary>
public class UnitHealth
{
    private int _currentHealth;
    private int _currentMaxHealth;

    public int Health
    {
        get { return _currentHealth; }
    }

    public UnitHealth(int health, int maxHealth)
    {
        _currentHealth = health;
        _currentMaxHealth = maxHealth;
    }

    public void DamageUnit(int damageAmount)
    {
        _currentHealth -= damageAmount;
    }
}
