/*
 * Base component for one finite-state-machine state, holding its machine and owner; subclasses
 * supply Enter and Exit.
 */
using System;
using UnityEngine;

namespace LanleVan.Framework.State
{
    public abstract class FSMState<TOwner, TEnum> : MonoBehaviour 
        where TOwner : MonoBehaviour 
        where TEnum : struct, IConvertible
    {
        public FiniteStateMachine<TOwner, TEnum> FSM { get; private set; }
        public TOwner Owner { get; private set; }

        public virtual void Setup(FiniteStateMachine<TOwner, TEnum> fsm, TOwner owner)
        {
            // Starts disabled, so the state's per-frame callbacks stay off until something enables
            // it.
            enabled = false;
            this.FSM = fsm;
            this.Owner = owner;
        }

        public abstract void Enter();
        public abstract void Exit();
    }
}
