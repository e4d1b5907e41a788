/*
 * Maps node terminals by position to a fixed list of persisted names, and during conversion flags
 * wired classic terminals whose position has no name. GetTerminalPairs numbers the names in
 * enumeration order, and WarnAboutRemovedTerminals reuses those pairs to find the blank ones.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.Classic.Converters
{
    public class PersistedNameTerminalMapper : INodeTerminalMapper
    {
        private readonly IEnumerable<string> _persistedNames;

        public PersistedNameTerminalMapper(IEnumerable<string> persistedNames)
        {
            _persistedNames = persistedNames;
        }

        /// <summary>
        /// Names are paired with 0, 1, 2 and so on in order. For example, x, blank, y gives (0, x),
        /// (1, blank), (2, y).
        /// </summary>
        public IEnumerable<KeyValuePair<byte, string>> GetTerminalPairs()
        {
            byte index = 0;
            foreach (var name in _persistedNames)
                yield return new KeyValuePair<byte, string>(index++, name);
        }

        public void WarnAboutRemovedTerminals(IMessageLog conversionMessages, Node classicNode, TerminalMapping terminalMapping)
        {
           // There are no backfill terminal rules for the polyvi palette but the palette rules still warn that a wired terminal is no longer there
           //so do validation here to avoid warning
            foreach (var nullTerminal in from pair in GetTerminalPairs()
                                            where string.IsNullOrEmpty(pair.Value)
                                            select pair)
            {
                var clasicTerminal = classicNode.Terminals[nullTerminal.Key];
                // Only a terminal that exists, has an owner signal and has a name is marked
                // removed and logged. Unwired terminals at blank positions pass without a message.
                if (clasicTerminal != null && clasicTerminal.OwnerSignal != null && clasicTerminal.TerminalName != null)
                {
                    var classicWiredTerminal = classicNode.Terminals[nullTerminal.Key];
                    terminalMapping.MarkTerminalRemoved(classicWiredTerminal);
                    conversionMessages.LogMessage(ConversionMessageFactory.WiredTerminalNoLongerExists());
                }
            }
        }
    }
}
