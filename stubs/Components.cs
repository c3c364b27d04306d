// Stand-in for the Unity engine (UnityEngine): camera, animator, sprites, audio and gizmos, plainly,
// for the members the game's scripts and the host call. Not Unity's own code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public const int ScreenWidth = 1920, ScreenHeight = 1080;
        public float orthographicSize = 5f;

        public static Camera main =>
            FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));

        /// <summary>Orthographic: the screen's height spans twice the size in world units.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = orthographicSize * 2f / ScreenHeight;
            return transform.position + new Vector3((position.x - ScreenWidth / 2f) * unit, (position.y - ScreenHeight / 2f) * unit, position.z);
        }
    }

    /// <summary>
    /// Bool parameters. The controller's clips are data the scene gives: when a bool has stayed
    /// true for its clip's length, the clip's end event is sent to the GameObject.
    /// </summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, (float length, string endEvent)> clips = new();
        private readonly Dictionary<string, bool> _bools = new();
        private readonly Dictionary<string, float> _played = new();

        public void SetBool(string name, bool value)
        {
            _bools[name] = value;
            if (!value) _played.Remove(name);
        }

        public bool GetBool(string name) => _bools.GetValueOrDefault(name);

        private void Update()
        {
            foreach (var (param, clip) in clips.Where(c => GetBool(c.Key)).ToList())
            {
                _played[param] = _played.GetValueOrDefault(param) + Time.deltaTime;
                if (_played[param] < clip.length - 1e-4f) continue;
                _played[param] = 0f;
                gameObject.SendMessage(clip.endEvent);
            }
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
