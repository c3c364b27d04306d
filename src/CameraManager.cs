using System.Collections;
using UnityEngine;
using Cinemachine;

/// <summary>
/// Pans the live virtual camera's tracked-object offset and swaps the live camera between zones.
/// </summary>
public class CameraManager : MonoBehaviour
{
    public static CameraManager instance;

    [SerializeField] private CinemachineVirtualCamera[] _allVirtualCameras;

    private CinemachineVirtualCamera _currentCamera;
    private CinemachineFramingTransposer _framingTransposer;
    private Vector2 _startingTrackedObjectOffset;

    private void Awake()
    {
        // A new scene's manager takes over from the last one.
        instance = this;

        foreach (CinemachineVirtualCamera virtualCamera in _allVirtualCameras)
        {
            if (virtualCamera.enabled)
            {
                SetCurrentCamera(virtualCamera);
            }
        }

        _startingTrackedObjectOffset = _framingTransposer.m_TrackedObjectOffset;
    }

    public void PanCameraOnContact(float panDistance, float panTime, PanDirection panDirection, bool panToStartingPos)
    {
        StartCoroutine(PanCamera(panDistance, panTime, panDirection, panToStartingPos));
    }

    /// <summary>
    /// Moves the offset over panTime from where it is to the starting offset plus the direction
    /// times the distance, or back to the starting offset.
    /// </summary>
    private IEnumerator PanCamera(float panDistance, float panTime, PanDirection panDirection, bool panToStartingPos)
    {
        Vector2 startingPos = _framingTransposer.m_TrackedObjectOffset;
        Vector2 endPos = _startingTrackedObjectOffset;

        if (!panToStartingPos)
        {
            switch (panDirection)
            {
                case PanDirection.Up:
                    endPos += new Vector2(0f, panDistance);
                    break;
                case PanDirection.Down:
                    endPos += new Vector2(0f, -panDistance);
                    break;
                case PanDirection.Left:
                    endPos += new Vector2(-panDistance, 0f);
                    break;
                case PanDirection.Right:
                    endPos += new Vector2(panDistance, 0f);
                    break;
            }
        }

        float elapsedTime = 0f;
        while (elapsedTime < panTime)
        {
            elapsedTime += Time.deltaTime;
            _framingTransposer.m_TrackedObjectOffset = Vector2.Lerp(startingPos, endPos, elapsedTime / panTime);
            yield return null;
        }
    }

    /// <summary>
    /// Leaving to the right while the left camera is live makes the right one live, and leaving to
    /// the left while the right one is live makes the left one live.
    /// </summary>
    public void SwapCamera(CinemachineVirtualCamera cameraOnLeft, CinemachineVirtualCamera cameraOnRight, Vector2 exitDirection)
    {
        if (_currentCamera == cameraOnLeft && exitDirection.x > 0f)
        {
            cameraOnLeft.enabled = false;
            SetCurrentCamera(cameraOnRight);
        }
        else if (_currentCamera == cameraOnRight && exitDirection.x < 0f)
        {
            cameraOnRight.enabled = false;
            SetCurrentCamera(cameraOnLeft);
        }
    }

    private void SetCurrentCamera(CinemachineVirtualCamera virtualCamera)
    {
        virtualCamera.enabled = true;
        _currentCamera = virtualCamera;
        _framingTransposer = virtualCamera.GetCinemachineComponent<CinemachineFramingTransposer>();
    }
}
