// Stand-in for the Cinemachine package (Cinemachine): a virtual camera, live while enabled, with a
// framing transposer's tracked-object offset, plainly. Not the package's own code.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineComponentBase { }

    public class CinemachineFramingTransposer : CinemachineComponentBase
    {
        public Vector3 m_TrackedObjectOffset;
    }

    public class CinemachineVirtualCamera : MonoBehaviour
    {
        private readonly CinemachineFramingTransposer _body = new();

        public T GetCinemachineComponent<T>() where T : CinemachineComponentBase => _body as T;
    }
}
