/*
 * Drives a FiniteStateMachine for a Door through two DoorState components across simulated frames.
 * It checks that AddState binds each state to its owner and leaves it idle. It also checks that
 * ChangeState runs the old state's Exit and disables it before enabling the new state and calling
 * its Enter. DoorState logs Enter and Exit calls to a shared list and counts its own updates, so
 * both call order and enabled status can be asserted.
 */
using System.Collections.Generic;
using LanleVan.Framework.State;
using UnityEngine;
using Xunit;

namespace LanleVan.Framework.Tests
{
    public enum DoorPhase
    {
        Open,
        Closed
    }

    public class Door : MonoBehaviour
    {
        public FiniteStateMachine<Door, DoorPhase> FSM;
    }

    public class DoorState : FSMState<Door, DoorPhase>
    {
        /// <summary>
        /// Static, so every instance writes to the same list and it outlives a single test; the
        /// test clears it before building the machine.
        /// </summary>
        public static List<string> Events = new List<string>();
        public int Updates;

        public override void Enter()
        {
            Events.Add("enter " + name);
        }

        public override void Exit()
        {
            Events.Add("exit " + name);
        }

        /// <summary>
        /// Unity calls this only while the component is enabled, so Updates counts the frames in
        /// which the state was active.
        /// </summary>
        private void Update()
        {
            Updates++;
        }
    }

    public class StateTests : SceneTest
    {
        [Fact]
        public void ChangeStateExitsAndDisablesTheOldStateThenEnablesAndEntersTheNew()
        {
            Door door = new GameObject("door").AddComponent<Door>();
            DoorState open = new GameObject("open").AddComponent<DoorState>();
            DoorState closed = new GameObject("closed").AddComponent<DoorState>();
            DoorState.Events.Clear();
            door.FSM = new FiniteStateMachine<Door, DoorPhase>(door);
            door.FSM.AddState(DoorPhase.Open, open);
            door.FSM.AddState(DoorPhase.Closed, closed);
            Assert.Same(door, open.Owner);
            UnityHost.Frame(0.1f);
            Assert.Equal(0, open.Updates + closed.Updates);

            door.FSM.ChangeState(DoorPhase.Open);
            UnityHost.Frame(0.1f);
            door.FSM.ChangeState(DoorPhase.Closed);
            UnityHost.Frame(0.1f);

            Assert.Equal(new[] { "enter open", "exit open", "enter closed" }, DoorState.Events);
            Assert.Same(closed, door.FSM.CurrentState);
            Assert.False(open.enabled);
            Assert.Equal(1, open.Updates);
            Assert.Equal(1, closed.Updates);
        }
    }
}
