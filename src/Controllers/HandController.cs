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



        /* Called when the player requests movement

        * If we need to limit the player input, e.g. 

        * when a dialogue bubble is onscreen,

        * then we can put that here

        */



        public override float RetrieveMoveInput()

        {

            // Move, jump, attack, switch and air attack are all inert here; only the mouse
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

            // Needs _inputActions to be created and enabled first, since this class never assigns
            // it.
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

    }
}
