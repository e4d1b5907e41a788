/*
 * Collects source and sink terminals as they are found, then wires them up later in one pass when
 * a subclass's Connect runs.
 */
using NationalInstruments.Dfir;
using System;
using System.Collections.ObjectModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    public class BehavioralSimulationTerminalMapper
    {
        public ReadOnlyCollection<Terminal> SinkTerminals => _sinkTerminals.ToReadOnlyCollection();

        public ReadOnlyCollection<Terminal> SourceTerminals => _sourceTerminals.ToReadOnlyCollection();

        readonly Collection<Terminal> _sourceTerminals = new Collection<Terminal>();
        readonly Collection<Terminal> _sinkTerminals = new Collection<Terminal>();

        /// <summary>
        /// Terminals are appended in call order and duplicates are kept; the order sets which input
        /// each source reaches in subclasses.
        /// </summary>
        public void AddSourceTerminal(Terminal sourceTerminal)
        {
            _sourceTerminals.Add(sourceTerminal);
        }

        public void AddSinkTerminal(Terminal sinkTerminal)
        {
            _sinkTerminals.Add(sinkTerminal);
        }

        /// <summary>
        /// The base overloads throw NotSupportedException, so each subclass supports only the
        /// Connect overloads it overrides.
        /// </summary>
        public virtual void Connect()
        {
            throw new NotSupportedException();
        }

        public virtual void Connect(Diagram diagram, CompoundArithmeticNodeMode compoundMode)
        {
            throw new NotSupportedException();
        }
    }
}
