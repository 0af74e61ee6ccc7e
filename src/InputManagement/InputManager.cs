using System.Collections.Generic;
using UnityEngine;

namespace LanleVan.Framework.InputManagement
{
    /// <summary>
    /// Each frame updates its tracked inputs from touches or the mouse, as PlatformInfo says, and
    /// hands them to the listeners in order until one handles them.
    /// </summary>
    public class InputManager : MonoBehaviour
    {
        public enum InputType
        {
            Invalid,
            Mouse,
            MultiTouch
        }

        public const int MaxInputs = 10;

        public bool drawDebugGUI;
        public bool drawDebugDetails;

        private TrackedInput[] _inputs = new TrackedInput[MaxInputs];
        private List<InputListener> _listeners = new List<InputListener>();

        void Awake()
        {
            for (int i = 0; i < _inputs.Length; i++)
                _inputs[i].Reset();
        }

        public void AddListener(InputListener listener)
        {
            _listeners.Add(listener);
        }

        /// <summary>
        /// A removed listener is told to Abandon what it was tracking.
        /// </summary>
        public void RemoveListener(InputListener listener)
        {
            if (_listeners.Remove(listener))
                listener.Abandon();
        }

        void Update()
        {
            float dt = Time.deltaTime;
            for (int i = 0; i < _inputs.Length; i++)
                _inputs[i].Update(dt);

            if (PlatformInfo.Instance.PlatformInputType == InputType.MultiTouch)
            {
                foreach (Touch touch in Input.touches)
                {
                    int slot = SlotFor(touch.fingerId);
                    // Fingers beyond MaxInputs are not tracked.
                    if (slot >= 0)
                        _inputs[slot].SetInput(touch);
                }
            }
            else
            {
                UpdateMouse();
            }

            bool handled = false;
            foreach (InputListener listener in _listeners.ToArray())
            {
                listener.Update(dt);
                if (!handled)
                    handled = listener.ProcessInput(_inputs);
            }
        }

        /// <summary>
        /// The mouse is tracked in the first input, with button 0 as the finger.
        /// </summary>
        private void UpdateMouse()
        {
            Vector2 position = Input.mousePosition;
            if (Input.GetMouseButtonDown(0))
                _inputs[0].SetInput(0, TouchPhase.Began, position);
            else if (Input.GetMouseButton(0))
                _inputs[0].SetInput(0, position.Equals(_inputs[0].Position) ? TouchPhase.Stationary : TouchPhase.Moved, position);
            else if (Input.GetMouseButtonUp(0))
                _inputs[0].SetInput(0, TouchPhase.Ended, position);
        }

        /// <summary>
        /// The input already following this finger, else the first one that is not active.
        /// </summary>
        private int SlotFor(int fingerId)
        {
            int free = -1;
            for (int i = _inputs.Length - 1; i >= 0; i--)
            {
                if (_inputs[i].InputID == fingerId)
                    return i;
                if (!_inputs[i].Active)
                    free = i;
            }
            return free;
        }

        void OnGUI()
        {
            if (!drawDebugGUI)
                return;
            foreach (InputListener listener in _listeners)
                listener.DrawDebugGUI(_inputs, drawDebugDetails);
        }
    }
}
