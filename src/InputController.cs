/*
 * Declares the polling queries that gameplay code calls for movement, jump, attack, air attack,
 * weapon switch, menu and aim input. Concrete assets such as PlayerController implement these
 * queries.
 */
using UnityEngine;

public abstract class InputController : ScriptableObject
{
    public abstract float RetrieveMoveInput();
    public abstract bool RetrieveJumpInput();
    public abstract bool RetrieveAttackInput();
    public abstract Vector2 RetrieveMousePositionInput();
    public abstract bool RetrieveSwitchInput();
    public abstract bool RetrieveAirAttackInput();

    public abstract bool RetrieveMenuInput();
}
