/*
 * Feeds mouse and touch input from UnityHost through InputManager to recording listeners.
 * InputRecorder logs each active or just-ended input as id, phase, position and seconds held. It
 * counts updates and debug draws and returns Handles to say it consumed the input. Each test picks
 * a platform first, since that decides whether mouse or touches are read. The constructor settles
 * the mouse as released for one frame before the manager exists.
 */
using System.Collections.Generic;
using System.Globalization;
using LanleVan.Framework.InputManagement;
using UnityEngine;
using Xunit;

namespace LanleVan.Framework.Tests
{
    public class InputRecorder : InputListener
    {
        public bool Handles;
        public bool Abandoned;
        public int Updates;
        public int DebugDraws;
        public List<string> Seen = new List<string>();

        public override bool ProcessInput(TrackedInput[] inputs)
        {
            foreach (TrackedInput input in inputs)
                if (input.Active || input.EndedThisFrame)
                    Seen.Add(input.InputID + " " + input.Phase + " " + input.Position.x + "," + input.Position.y + " " + input.DurationDown.ToString("F1", CultureInfo.InvariantCulture));
            // Returning true is expected to keep these inputs from listeners added later.
            return Handles;
        }

        public override void Update(float dt) { Updates++; }
        public override void Abandon() { Abandoned = true; }
        public override void DrawDebugGUI(TrackedInput[] inputs, bool details) { DebugDraws++; }
    }

    public class InputTests : SceneTest
    {
        private readonly InputManager _manager;
        private readonly InputRecorder _recorder = new InputRecorder();

        public InputTests()
        {
            UnityHost.SetMouse(false, new Vector3());
            UnityHost.Frame(0.1f);
            _manager = new GameObject("input").AddComponent<InputManager>();
            _manager.AddListener(_recorder);
        }

        private static void Mouse(bool held, float x)
        {
            UnityHost.SetMouse(held, new Vector3(x, 1, 0));
            UnityHost.Frame(0.1f);
        }

        [Fact]
        public void MousePressDragAndReleaseReachTheListener()
        {
            SetPlatform(RuntimePlatform.WindowsPlayer);
            // The debug GUI is on, so DrawDebugGUI calls are counted as well.
            _manager.drawDebugGUI = true;
            Mouse(true, 1);
            Mouse(true, 3);
            Mouse(true, 3);
            Mouse(false, 3);
            Mouse(false, 3);
            _manager.RemoveListener(_recorder);
            UnityHost.Frame(0.1f);

            // A held mouse reports Moved when its position changed and Stationary when not.
            // Duration reads 0.0 on the press and drag frames, then 0.1 and 0.2. The second
            // release frame logs nothing.
            Assert.Equal(new[] { "0 Began 1,1 0.0", "0 Moved 3,1 0.0", "0 Stationary 3,1 0.1", "0 Ended 3,1 0.2" }, _recorder.Seen);
            // Five frames ran with the listener attached; the frame after removal adds no update
            // or draw and calls Abandon instead.
            Assert.Equal(5, _recorder.Updates);
            Assert.Equal(5, _recorder.DebugDraws);
            Assert.True(_recorder.Abandoned);
        }

        [Fact]
        public void EachFingerKeepsItsOwnInput()
        {
            SetPlatform(RuntimePlatform.Android);
            UnityHost.SetTouches(
                new Touch { fingerId = 3, phase = TouchPhase.Began, position = new Vector2(1, 1) },
                new Touch { fingerId = 5, phase = TouchPhase.Began, position = new Vector2(2, 2) });
            UnityHost.Frame(0.1f);
            UnityHost.SetTouches(
                new Touch { fingerId = 5, phase = TouchPhase.Moved, position = new Vector2(4, 4) },
                new Touch { fingerId = 3, phase = TouchPhase.Ended, position = new Vector2(1, 1) });
            UnityHost.Frame(0.1f);
            UnityHost.SetTouches();

            // Each finger id keeps its own input, and finger 3 is reported first in both frames
            // even though the second frame lists finger 5 first.
            Assert.Equal(new[] { "3 Began 1,1 0.0", "5 Began 2,2 0.0", "3 Ended 1,1 0.0", "5 Moved 4,4 0.0" }, _recorder.Seen);
        }

        [Fact]
        public void ListenerThatHandlesTheInputKeepsItFromLaterOnes()
        {
            SetPlatform(RuntimePlatform.WindowsPlayer);
            InputRecorder later = new InputRecorder();
            _manager.AddListener(later);
            _recorder.Handles = true;
            Mouse(true, 1);

            Assert.Single(_recorder.Seen);
            Assert.Empty(later.Seen);
            // A listener that sees no input because an earlier one handled it still gets its
            // Update.
            Assert.Equal(1, later.Updates);
        }
    }
}
