/*
 * Immutable event data that carries the interactive session state before and after a change; the
 * constructor sets both values once.
 */
using System;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    internal class InteractiveSessionStateChangedArgs : EventArgs
    {
        public InteractiveSessionState OldState { get; }
        public InteractiveSessionState NewState { get; }

        public InteractiveSessionStateChangedArgs(InteractiveSessionState oldState, InteractiveSessionState newState)
        {
            OldState = oldState;
            NewState = newState;
        }
    }
}
