/*
 * Picks an id string for a terminal: it is the override string when the terminal matches a chosen
 * terminal, or otherwise whatever the supplied default function returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    static class OverrideTerminalId
    {
        public static string OverrideSpecificTerminalId(this Terminal terminal, Terminal terminalToOverride, string overrideString, Func<Terminal, string> defaultMethod)
        {
            return (terminal == terminalToOverride) ? overrideString : defaultMethod(terminal);
        }

        public static string OverrideSpecificTerminalsId(Terminal terminal, IList<Terminal> terminalsToOverride, IList<string> overrideStrings, Func<Terminal, string> defaultMethod)
        {
            // The two lists are paired by position, so overrideStrings needs an entry at every
            // index of terminalsToOverride; a duplicated terminal maps to its first index.
            int index = terminalsToOverride.IndexOf(terminal);
            if (index >= 0)
                return overrideStrings.ElementAt(index);
            else
                return defaultMethod(terminal);
        }
    }
}
