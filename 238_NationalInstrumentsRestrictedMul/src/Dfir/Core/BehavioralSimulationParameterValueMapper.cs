/*
 * Collects source and sink terminals keyed by ContentId, then wires each source to the sink that
 * shares its key. Callers must add terminals before calling Connect. Adding a second terminal
 * under the same key replaces the first one, so each key links at most one pair.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    public class BehavioralSimulationParameterValueMapper
    {
        private readonly Dictionary<ContentId, Terminal> _sourceTerminalsByParameterIdentifier =
            new Dictionary<ContentId, Terminal>();
        
        private readonly Dictionary<ContentId, Terminal> _sinkTerminalsByParameterIdentifier =
            new Dictionary<ContentId, Terminal>();

        public void AddSourceTerminal(ContentId parameterIndex, Terminal sourceTerminal)
        {
            _sourceTerminalsByParameterIdentifier[parameterIndex] = sourceTerminal;
        }
        
        public void AddSinkTerminal(ContentId parameterIndex, Terminal sinkTerminal)
        {
            _sinkTerminalsByParameterIdentifier[parameterIndex] = sinkTerminal;
        }

        public void Connect()
        {
            foreach (var parameterIndex in _sourceTerminalsByParameterIdentifier.Keys)
            {
                var sourceTerminal = _sourceTerminalsByParameterIdentifier[parameterIndex];
                // A source with no matching sink is skipped. A sink with no source is never
                // visited, so it stays unconnected.
                if (_sinkTerminalsByParameterIdentifier.ContainsKey(parameterIndex))
                {
                    sourceTerminal.ConnectTerminals(_sinkTerminalsByParameterIdentifier[parameterIndex]);
                }
            }
        }
    }
}
