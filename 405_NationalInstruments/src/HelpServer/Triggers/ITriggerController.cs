using System;
using System.Collections.Generic;

namespace NationalInstruments.HelpServer.Triggers
{
    /// <summary>
    /// Runs the help triggers it knows by name (a help page's link that highlights an object in the editor, ...); the
    /// help server imports every exported controller (written new from its implementers and callers).
    /// </summary>
    public interface ITriggerController
    {
        /// <summary>
        /// Runs the trigger <paramref name="triggerName"/> with its named parameters and tells
        /// <paramref name="triggerComplete"/> how it ended, with a message for the user.
        /// </summary>
        void InvokeTrigger(Dictionary<string, string[]> parameters, string triggerName, Action<TriggerStatus, string> triggerComplete);
    }
}
