using UnityEngine;

/// <summary>
/// Runs with the move input and jumps with the jump input, only from the ground.
/// </summary>
[RequireComponent(typeof(Controlls))]
public class PlayerMove : MonoBehaviour
{
    [SerializeField] private float _moveSpeed = 5f;
    [SerializeField] private float _jumpSpeed = 8f;
    private Controlls _controller;
    private Rigidbody2D _rb;
    private float _moveInput;
    private bool _jumpRequested;

    void Awake()
    {
        _controller = GetComponent<Controlls>();
        _rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        // Holds the latest input sample for FixedUpdate to act on.
        _moveInput = _controller.input.RetrieveMoveInput();
        _jumpRequested = _controller.input.RetrieveJumpInput();
    }

    void FixedUpdate()
    {
        Vector2 velocity = new Vector2(_moveInput * _moveSpeed, _rb.linearVelocity.y);

        if (_jumpRequested && _rb.IsTouchingLayers(LayerMask.GetMask("Ground")))
        {
            velocity.y = _jumpSpeed;
        }

        _rb.linearVelocity = velocity;
    }
}
