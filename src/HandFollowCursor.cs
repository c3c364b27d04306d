using UnityEngine;

public class HandFollowCursor : MonoBehaviour
{
    private Controlls _controller;
    private Vector2 _mousePosition;
    public float _maxDistance = 2f;

    [SerializeField]
    private GameObject _hand;

    void Awake()
    {
        // Takes the child named "Hand", replacing any value set in the inspector.
        _hand = transform.Find("Hand").gameObject;
        _controller = GetComponent<Controlls>();
    }

    // Update is called once per frame
    void Update()
    {
        // The world point's z is dropped when stored as a Vector2.
        _mousePosition = Camera.main.ScreenToWorldPoint(_controller.input.RetrieveMousePositionInput());

    }

    // Update is called for calculation based on physics
    void FixedUpdate()
    {
        Vector2 playerPosition = transform.position;

        // Calculate the direction from the player to the mouse
        Vector2 direction = _mousePosition - playerPosition;

        // If the distance to the mouse exceeds the maximum distance, clamp it
        if (direction.magnitude > _maxDistance)
        {
            // For example, a cursor 3 right and 4 up (distance 5) with max 2 puts the hand 1.2
            // right and 1.6 up.
            direction = direction.normalized * _maxDistance;
        }

        // Position the hand based on the clamped direction
        _hand.transform.position = playerPosition + direction;
    }

}
