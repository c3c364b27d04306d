// Stand-in for Unity's Input System package (UnityEngine.InputSystem): action maps whose actions
// are bound to control paths, fed by the host pressing, releasing and setting controls. Plainly,
// for the members the game's scripts and the host call. Not the package's own code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        public readonly string name, binding;
        internal bool enabled;

        public event Action<CallbackContext> started, canceled;

        public InputAction(string name, string binding)
        {
            this.name = name;
            this.binding = binding;
            InputSystem.actions.Add(this);
        }

        public TValue ReadValue<TValue>() where TValue : struct =>
            enabled && InputSystem.values.TryGetValue(binding, out var v) && v is TValue value ? value : default;

        internal void Raise(bool pressed) => (pressed ? started : canceled)?.Invoke(new CallbackContext { action = this });

        public struct CallbackContext
        {
            public InputAction action;
        }
    }

    public class InputActionMap
    {
        public readonly string name;
        private readonly List<InputAction> _actions = new();

        public InputActionMap(string name) => this.name = name;

        public InputAction AddAction(string name, string binding = null)
        {
            var action = new InputAction(name, binding);
            _actions.Add(action);
            return action;
        }

        public void Enable() => _actions.ForEach(a => a.enabled = true);
        public void Disable() => _actions.ForEach(a => a.enabled = false);
        public void Dispose() => _actions.ForEach(a => InputSystem.actions.Remove(a));
    }

    /// <summary>The devices' controls by path, as the host presses, releases and sets them.</summary>
    public static class InputSystem
    {
        internal static readonly Dictionary<string, object> values = new();
        internal static readonly List<InputAction> actions = new();

        public static void Set(string path, Vector2 value) => values[path] = value;
        public static void Press(string path) => Change(path, true);
        public static void Release(string path) => Change(path, false);

        /// <summary>A button's change raises started or canceled on the enabled actions bound to it.</summary>
        private static void Change(string path, bool pressed)
        {
            float value = pressed ? 1f : 0f;
            if ((values.GetValueOrDefault(path) as float? ?? 0f) == value) return;
            values[path] = value;
            foreach (var action in actions.Where(a => a.enabled && a.binding == path).ToList()) action.Raise(pressed);
        }
    }
}
