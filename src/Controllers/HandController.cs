using UnityEngine;



namespace Controllers

{

    [CreateAssetMenu(fileName = "HandController",
    menuName = "InputController/HandController")]

    public class HandController : InputController

    {

        private PlayerInputActions _inputActions;



        private bool _isJumping;

        private bool _isAttacking;

        private bool _isInteracting;

        private bool _isSlowingTime;



        private void OnEnable()

        {

            _inputActions = new PlayerInputActions();

            _inputActions.Gameplay.Enable();

        }



        private void OnDisable()

        {

            _inputActions.Gameplay.Disable();

            _inputActions.Dispose();

            _inputActions = null;

        }



        /* Called when the player requests movement

        * If we need to limit the player input, e.g. 

        * when a dialogue bubble is onscreen,

        * then we can put that here

        */



        public override float RetrieveMoveInput()

        {

            // Move, jump, attack, switch, air attack and menu are all inert here; only the mouse
            // direction is read.
            return 0;

        }



        public override bool RetrieveJumpInput()

        {

            return false;

        }



        public override bool RetrieveAttackInput()

        {

            return false;

        }



        public override Vector2 RetrieveMousePositionInput()

        {

            return _inputActions.Gameplay.MouseDirection.ReadValue<Vector2>();

        }



        public override bool RetrieveSwitchInput()

        {

            return false;

        }

        public override bool RetrieveAirAttackInput()

        {

            return false;

        }

        public override bool RetrieveMenuInput()

        {

            return false;

        }

    }
}
