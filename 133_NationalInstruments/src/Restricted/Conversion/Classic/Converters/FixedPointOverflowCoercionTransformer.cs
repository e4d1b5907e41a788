/*
 * Inserts overflow-bit coercion on wires whose fixed-point types require it, in two phases.
 * HandleConversionPhase builds the coercion and caches the wiring end it produces, keyed by
 * conversion entry and then by signal. HandleWiringPhase returns that cached end, so for the same
 * entry and signal it has to run after the conversion phase, or it yields an empty list. Because
 * the part is shared, the cache spans all conversions, and the entry key keeps them apart.
 */
using System;
using NationalInstruments.Restricted;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;
using Diagram = NationalInstruments.SourceModel.Diagram;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Transformer for checking inserting overflow bit coercion
    /// </summary>
    [Export(typeof(IWireCoercionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class FixedPointOverflowCoercionTransformer : IWireCoercionTransformer
    {
        private readonly Dictionary<ConversionEntry, Dictionary<Signal, IWiringEnd>> _terminalCache = new Dictionary<ConversionEntry, Dictionary<Signal, IWiringEnd>>();

        /// <inheritdoc />
        public bool ShouldInsertCoercion(BaseType originalSourceType, BaseType originalSinkType, ValriTor convertedSourceType, ValriTor convertedSinkType)
        {
            // The decision uses only the original types; the converted types are ignored.
            return FixedPointOverflowBitUtilities.NeedOverflowBitCoercion(originalSourceType, originalSinkType);
        }

        /// <inheritdoc />
        public async Task HandleConversionPhase(BasicObjectConversionContext context, Signal signal, IEnumerable<Terminal> sinksToCoerce,
            SMPoint position)
        {
            // The signal's first terminal supplies the source type, and the first sink's type
            // stands for all sinks being coerced.
            var originalSourceType = signal.Terminals.First().Controller.Type;
            var originalSinkType = sinksToCoerce.First().Controller.Type;
            // The sinks and the source are translated to their terminals in the converted diagram,
            // which are what the coercion is wired between.
            var outputTerminals = context.TerminalMapping.GetMapSubset(sinksToCoerce);
            var outputTerminal = context.TerminalMapping.GetMapSubset(Enumerable.Repeat(signal.Terminals.First(), 1))[signal.Terminals.First()];

            //Use dummy square as location for added nodes
            var center = new Rectangle(new Point((int)position.X, (int)position.Y), new Size(100, 100));

            var conversionEntry = context.ClassicConverter.ConversionEntry;
            // The per-entry dictionary is created the first time that entry is seen.
            if (!_terminalCache.ContainsKey(conversionEntry))
            {
                _terminalCache[conversionEntry] = new Dictionary<Signal, IWiringEnd>();
            }
            var terminalCache = _terminalCache[conversionEntry];
            var key = signal;
            var value = await FixedPointOverflowBitUtilities.AddOverflowBitCoercionAsync(
                context, (WireableTerminal)outputTerminal, outputTerminals.Values.Cast<WireableTerminal>(), originalSourceType, originalSinkType, center);
            // A later call for the same signal replaces the earlier cached end.
            terminalCache[key] = value;
        }

        /// <inheritdoc />
        public IEnumerable<IWiringEnd> HandleWiringPhase(BasicObjectConversionContext context, Signal signal, IEnumerable<Terminal> sinksToCoerce,
            Diagram diagram, SMPoint position)
        {
            var conversionEntry = context.ClassicConverter.ConversionEntry;
            if (_terminalCache.ContainsKey(conversionEntry) && _terminalCache[conversionEntry].ContainsKey(signal))
            {
                // Returns a single-item sequence holding the end cached in the conversion phase.
                return Enumerable.Repeat(_terminalCache[conversionEntry][signal], 1);
            }
            return new List<IWiringEnd>();
        }
    }
}
