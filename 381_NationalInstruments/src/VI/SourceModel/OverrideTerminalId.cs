using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Static class that provides utility methods to override the UID a terminal request for its use.  This will not work
    /// for veirfication since we are overriding terminals which the user didn't actually explicitly specify in source
    /// code.  Verification on node terminals will never go through this path, therfore it is safe to override public
    /// methods like GetTerminalID.
    /// </summary>
    /// <remarks>Most of these methods will become configuration in the node model, and won't require
    /// the node model to know about the VI node vocabulary (Index Array specifically).</remarks>
    static internal class OverrideTerminalId
    {
        /// <summary>
        /// Given a specific terminal, and the terminal which should override the default found terminal, return
        /// the override string.
        /// </summary>
        /// <remarks>Useful in situations where the UID for either terminal are the same or overlap.  For example in Index Array
        /// where index and subarray use the same UID, if you ask for any other terminals UID explicitly and then ask for them,
        /// in the Diagram.GetNodeTerminals method, this will hand back the incorrect terminal for it (usually you will get back
        /// the index terminal)  This class will help remedy that.</remarks>
        /// <param name="terminal">The terminal to which you want to return on.</param>
        /// <param name="terminalToOverride">The terminal which should get the lookup even if it is not explicitly found.</param>
        /// <param name="overrideString">The UID override which you want to return for the said terminal</param>
        /// <param name="defaultMethod">The method to call in the terminal if no overrides are found</param>
        /// <returns>Return the override string if needed, otherwise return the defaultMethod call.</returns>
        public static string OverrideSpecificTerminalId(Terminal terminal, Terminal terminalToOverride, string overrideString, Func<Terminal, string> defaultMethod)
        {
            // Match is by reference equality, so an equal but distinct terminal object falls
            // through to the default method.
            if (terminal == terminalToOverride)
            {
                // The override string is returned as is, even when null.
                return overrideString;
            }
            return defaultMethod(terminal);
        }

        /// <summary>
        /// This method overrides multiple terminals at once.
        /// </summary>
        /// <param name="terminal">The terminal to which you want to return on.</param>
        /// <param name="terminalsToOverride">The terminals which should get the lookup even if it is not explicitly found.</param>
        /// <param name="overrideStrings">The UID overrides which you want to return for the said terminals in the same order considering 
        /// the terminalsToOverride.</param>
        /// <param name="defaultMethod">The method to call in the terminal if no overrides are found.</param>
        /// <returns>Return the override string if needed, otherwise return the defaultMethod call.</returns>
        public static string OverrideSpecificTerminalsId(Terminal terminal, IList<Terminal> terminalsToOverride, IList<string> overrideStrings, Func<Terminal, string> defaultMethod)
        {
            // Lookup uses IList.IndexOf, so if a terminal appears twice only its first position's
            // override is used.
            var index = terminalsToOverride.IndexOf(terminal);
            // The override list must be at least as long as the terminal list for matched
            // positions; a shorter list throws when a later terminal matches.
            return index >= 0 ? overrideStrings.ElementAt(index) : defaultMethod(terminal);
        }

    }//end class
}//end namespace
