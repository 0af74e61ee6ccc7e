/*
 * Tracks one touch or pointer across frames, keeping where it went down and up and how long it has
 * been held or released. SetInput applies each new phase and position, and Update adds the frame
 * time to a duration and clears the per-frame flags. As a struct, calling these on a copy leaves
 * the stored value unchanged.
 */
using UnityEngine;

namespace LanleVan.Framework.InputManagement {
    public struct TrackedInput {
        public bool Consumed { get; set; }
        public bool Discarded { get; set; }
        public float DeltaTime { get; private set; }
        public Vector2 DeltaPosition { get; private set; }
        public int InputID { get; set; }
        public TouchPhase Phase { get; private set; }
        public Vector2 Position { get; private set; }
        public bool Active { get; private set; }
        public bool EndedThisFrame { get; set; }
        public float DurationDown { get; private set; }
        public float DurationUp { get; private set; }
        public Vector2 DownPosition { get; private set; }
        public Vector2 UpPosition { get; private set; }
        public GameObject TargetObject { get; set; }

        /// <summary>
        /// Clears every field except TargetObject, leaving InputID at -1 and Phase at Canceled.
        /// </summary>
        public void Reset() {
            Consumed = false;
            Discarded = false;
            DeltaTime = 0f;
            DeltaPosition = Vector2.zero;
            InputID = -1;
            Phase = TouchPhase.Canceled;
            Position = Vector2.zero;
            Active = false;
            EndedThisFrame = false;
            DurationDown = 0;
            DurationUp = 0;
            DownPosition = Vector2.zero;
            UpPosition = Vector2.zero;
        }

        /// <summary>
        /// Update clears EndedThisFrame, so calling it after SetInput in the same frame loses the
        /// flag that SetInput just set.
        /// </summary>
        public void Update(float dt) {
            EndedThisFrame = false;
            Discarded = false;
            // Began adds to neither duration; a touch in Moved for three Updates of 0.02 gives
            // DurationDown 0.06.
            if(Phase == TouchPhase.Stationary || Phase == TouchPhase.Moved) {
                DurationDown += dt;

            } else if(Phase == TouchPhase.Ended || Phase == TouchPhase.Canceled) {
                DurationUp += dt;
            }
            Consumed = false;
        }

        public void SetInput(Touch touch) {
            DeltaPosition = touch.deltaPosition;
            DeltaTime = touch.deltaTime;
            // Only this overload sets the deltas; the other overload leaves them unchanged.
            SetInput(touch.fingerId, touch.phase, touch.position);
        }

        public void SetInput(int inputID, TouchPhase touchPhase, Vector2 inputPosition) {
            InputID = inputID;
            Phase = touchPhase;
            Position = inputPosition;
            if(Phase == TouchPhase.Began) {
                Active = true;
                DurationDown = 0;
                DurationUp = 0;
                DownPosition = Position;
            } else if(Phase == TouchPhase.Ended || Phase == TouchPhase.Canceled) {
                DurationUp = 0;
                EndedThisFrame = true;
                Active = false;
                UpPosition = Position;
            }
        }
    }
}
