using System;
using System.Collections.Generic;
using UnityEngine;

namespace LanleVan.Framework.State
{
    /// <summary>
    /// Created by its owner; only the current state is enabled.
    /// </summary>
    public class FiniteStateMachine<TOwner, TEnum>
        where TOwner : MonoBehaviour
        where TEnum : struct, IConvertible
    {
        private Dictionary<TEnum, FSMState<TOwner, TEnum>> _states = new Dictionary<TEnum, FSMState<TOwner, TEnum>>();
        private TOwner _owner;

        public FiniteStateMachine(TOwner owner)
        {
            _owner = owner;
        }

        public FSMState<TOwner, TEnum> CurrentState { get; private set; }

        public void AddState(TEnum id, FSMState<TOwner, TEnum> state)
        {
            state.Setup(this, _owner);
            _states.Add(id, state);
        }

        /// <summary>
        /// Exits and disables the current state, then enables and enters the new one.
        /// </summary>
        public void ChangeState(TEnum id)
        {
            if (CurrentState != null)
            {
                CurrentState.Exit();
                CurrentState.enabled = false;
            }
            CurrentState = _states[id];
            CurrentState.enabled = true;
            CurrentState.Enter();
        }
    }
}
