/*
 * Changes the camera when an object tagged Player crosses this 2D trigger, using the settings in a
 * serializable CustomInspectorObjects block. Entering starts a pan through CameraManager.instance.
 * Leaving can swap between the left and right virtual cameras, passing the side the player exits
 * from, and then calls the same pan with its last argument true. Start caches the collider whose
 * centre the exit test needs.
 */
using UnityEngine;

public class CameraControlTrigger : MonoBehaviour
{
    public CustomInspectorObjects customInspectorObjects;

    private Collider2D _collider2D;

    private void Start()
    {
        _collider2D = GetComponent<Collider2D>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Player"))
        {
            if(customInspectorObjects.panCameraOnContact)
            {
                // Pan the camera
                CameraManager.instance.PanCameraOnContact(customInspectorObjects.panDinstance, customInspectorObjects.panTime, customInspectorObjects.panDirection, false);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if(other.CompareTag("Player"))
        {
            // Points from the trigger's centre to the player at the moment of exit. For example, a
            // player leaving to the right of centre gives a positive x.
            Vector2 exitDirection = (other.transform.position - _collider2D.bounds.center).normalized;

            // Both cameras must be set. If either is null, the swap is skipped, but the pan below
            // can still run.
            if(customInspectorObjects.swapCameras && customInspectorObjects.cameraOnLeft != null && customInspectorObjects.cameraOnRight != null)
            {
                // Swap the current camera
                CameraManager.instance.SwapCamera(customInspectorObjects.cameraOnLeft, customInspectorObjects.cameraOnRight, exitDirection);
            }

            if(customInspectorObjects.panCameraOnContact)
            {
                // Pan the camera
                CameraManager.instance.PanCameraOnContact(customInspectorObjects.panDinstance, customInspectorObjects.panTime, customInspectorObjects.panDirection, true);
            }
        }
    }
}

[System.Serializable]
public class CustomInspectorObjects
{
    public bool swapCameras = false;
    public bool panCameraOnContact = false;

    [HideInInspector] public Cinemachine.CinemachineVirtualCamera cameraOnLeft;
    [HideInInspector] public Cinemachine.CinemachineVirtualCamera cameraOnRight;
    [HideInInspector] public PanDirection panDirection;
    /// <summary>
    /// HideInInspector keeps these out of the default inspector, so the defaults of 3 and 0.35 hold
    /// unless they are set some other way.
    /// </summary>
    [HideInInspector] public float panDinstance = 3f;
    [HideInInspector] public float panTime = 0.35f;
}
