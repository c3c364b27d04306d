/*
 * Builds one Gameplay action map holding seven actions, each bound to a single control path; the
 * InputActionMap registers every action with InputSystem as it is added. Enable and Disable switch
 * all of them together, and until Enable is called ReadValue gives default and button changes
 * raise nothing. Dispose removes the actions from InputSystem so they stop receiving changes.
 */
using System;
using UnityEngine.InputSystem;

/// <summary>
/// The game's input actions, as the Input System generates them from the input actions asset:
/// one Gameplay map, one binding per action.
/// </summary>
public class PlayerInputActions : IDisposable
{
    public GameplayActions Gameplay { get; } = new GameplayActions();

    public void Dispose()
    {
        Gameplay.Dispose();
    }

    public class GameplayActions
    {
        /// <summary>
        /// The map is created in the field initializer, so it exists before the constructor body
        /// adds actions to it.
        /// </summary>
        private readonly InputActionMap _map = new InputActionMap("Gameplay");

        public InputAction Move { get; }
        public InputAction Jump { get; }
        public InputAction Attack { get; }
        public InputAction SwitchWeapon { get; }
        public InputAction AirAttack { get; }
        public InputAction Menu { get; }
        public InputAction MouseDirection { get; }

        public GameplayActions()
        {
            // Move is bound only to the gamepad's left stick, so the host's set command on that
            // path is what drives running.
            Move = _map.AddAction("Move", binding: "<Gamepad>/leftStick");
            Jump = _map.AddAction("Jump", binding: "<Keyboard>/space");
            Attack = _map.AddAction("Attack", binding: "<Mouse>/leftButton");
            SwitchWeapon = _map.AddAction("SwitchWeapon", binding: "<Keyboard>/q");
            AirAttack = _map.AddAction("AirAttack", binding: "<Mouse>/rightButton");
            Menu = _map.AddAction("Menu", binding: "<Keyboard>/escape");
            // The mouse position comes in as a Vector2, fed by set on this path; button paths hold
            // floats instead.
            MouseDirection = _map.AddAction("MouseDirection", binding: "<Mouse>/position");
        }

        public void Enable()
        {
            _map.Enable();
        }

        public void Disable()
        {
            _map.Disable();
        }

        public void Dispose()
        {
            _map.Dispose();
        }
    }
}
