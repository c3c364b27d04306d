/*
 * Turns the generated PlayerInputActions Gameplay map into InputController queries. Button actions
 * become bools that are true between started and canceled, so they report held state rather than a
 * single-frame press. Movement and aim are read from their actions on each call. Those two queries
 * dereference _inputActions, which exists only between OnEnable and OnDisable, while the bool
 * queries simply return their last value.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "PlayerController", menuName = "InputController/PlayerController")]
public class PlayerController : InputController
{
    private PlayerInputActions _inputActions;
    /// <summary>
    /// Each flag mirrors one held button. A caller acting on a flag sees it stay true on every read
    /// until release, so one-shot reactions must track the previous value themselves.
    /// </summary>
    private bool _isJumping;
    private bool _isAttacking;
    private bool _isSwitchingWeapons;
    private bool _isAirAttacking;
    private bool _pressedMenu;

    /// <summary>
    /// A new PlayerInputActions is built each time the asset is enabled. OnDisable must detach the
    /// same handlers from this same instance before disposing of it.
    /// </summary>
    private void OnEnable()
    {
        _inputActions = new PlayerInputActions();
        _inputActions.Gameplay.Enable();
        _inputActions.Gameplay.Jump.started += JumpStarted;
        _inputActions.Gameplay.Jump.canceled += JumpCanceled;
        _inputActions.Gameplay.Attack.started += AttackStarted;
        _inputActions.Gameplay.Attack.canceled += AttackCanceled;
        _inputActions.Gameplay.SwitchWeapon.started += SwitchStarted;
        _inputActions.Gameplay.SwitchWeapon.canceled += SwitchCanceled;
        _inputActions.Gameplay.AirAttack.started += AirAttackStarted;
        _inputActions.Gameplay.AirAttack.canceled += AirAttackCanceled;
        _inputActions.Gameplay.Menu.started += MenuStarted;
        _inputActions.Gameplay.Menu.canceled += MenuCanceled;
    }

    private void OnDisable()
    {
        // Disabling the map first cancels any action in progress, which raises canceled while the
        // handlers are still attached and clears the matching flags.
        _inputActions.Gameplay.Disable();
        _inputActions.Gameplay.Jump.started -= JumpStarted;
        _inputActions.Gameplay.Jump.canceled -= JumpCanceled;
        _inputActions.Gameplay.Attack.started -= AttackStarted;
        _inputActions.Gameplay.Attack.canceled -= AttackCanceled;
        _inputActions.Gameplay.SwitchWeapon.started -= SwitchStarted;
        _inputActions.Gameplay.SwitchWeapon.canceled -= SwitchCanceled;
        _inputActions.Gameplay.AirAttack.started -= AirAttackStarted;
        _inputActions.Gameplay.AirAttack.canceled -= AirAttackCanceled;
        _inputActions.Gameplay.Menu.started -= MenuStarted;
        _inputActions.Gameplay.Menu.canceled -= MenuCanceled;

        // Dispose releases the asset the generated class created. Setting the field to null means
        // a Move or aim query made while disabled throws.
        _inputActions.Dispose();
        _inputActions = null;
    }

    /// <summary>
    /// Every handler below ignores the callback context and only sets or clears its flag.
    /// </summary>
    private void MenuCanceled(UnityEngine.InputSystem.InputAction.CallbackContext obj)
    {
      _pressedMenu = false;
    }

    private void MenuStarted(UnityEngine.InputSystem.InputAction.CallbackContext obj)
    {
        _pressedMenu = true;
    }

    private void AirAttackCanceled(UnityEngine.InputSystem.InputAction.CallbackContext obj)
    {
        _isAirAttacking = false;
    }

    private void AirAttackStarted(UnityEngine.InputSystem.InputAction.CallbackContext obj)
    {
        _isAirAttacking = true;
    }

    private void SwitchCanceled(UnityEngine.InputSystem.InputAction.CallbackContext obj)
    {
        _isSwitchingWeapons = false;
    }

    private void SwitchStarted(UnityEngine.InputSystem.InputAction.CallbackContext obj)
    {
        _isSwitchingWeapons = true;
    }

    private void JumpCanceled(UnityEngine.InputSystem.InputAction.CallbackContext obj)
    {
        _isJumping = false;
    }

    private void JumpStarted(UnityEngine.InputSystem.InputAction.CallbackContext obj)
    {
        _isJumping = true;
    }

    private void AttackCanceled(UnityEngine.InputSystem.InputAction.CallbackContext obj)
    {
        _isAttacking = false;
    }

    private void AttackStarted(UnityEngine.InputSystem.InputAction.CallbackContext obj)
    {
        _isAttacking = true;
    }

    /// <summary>
    /// Only the x component of Move is returned, so any vertical movement input is discarded.
    /// </summary>
    public override float RetrieveMoveInput()
    {
        return _inputActions.Gameplay.Move.ReadValue<Vector2>().x;
    }

    public override bool RetrieveJumpInput()
    {
        return _isJumping;
    }

    public override bool RetrieveAttackInput()
    {
        return _isAttacking;
    }

    /// <summary>
    /// The MouseDirection value is passed through unchanged, and its meaning depends on that
    /// action's bindings.
    /// </summary>
    public override Vector2 RetrieveMousePositionInput()
    {
        return _inputActions.Gameplay.MouseDirection.ReadValue<Vector2>();
    }

    public override bool RetrieveSwitchInput()
    {
        return _isSwitchingWeapons;
    }

    public override bool RetrieveAirAttackInput()
    {
        return _isAirAttacking;
    }

    public override bool RetrieveMenuInput()
    {
        return _pressedMenu;
    }
}
