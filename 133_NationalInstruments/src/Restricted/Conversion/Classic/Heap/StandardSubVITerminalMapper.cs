/*
 * Maps the connector-pane connection indices of a called VI to the terminal identifiers of the
 * MethodCall created for it. It also reports whether the caller's connector pattern differs from
 * the one the instrument use recorded. The converter, method call, file and instrument use are all
 * captured at construction, and the mapper only reads them.
 */
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    internal class StandardSubVITerminalMapper : INodeTerminalMapper
    {
        /// <summary>
        /// Converter of the called VI, used to look up the terminal identifier behind each
        /// connection index.
        /// </summary>
        private readonly ClassicConverter _calledVirtualInstrumentConverter;
        private readonly MethodCall _nextGenMethodCall;
        private readonly ClassicFile _classicFile;
        private readonly InstrumentUse _instrumentUse;

        public StandardSubVITerminalMapper(ClassicConverter subVIConverter, MethodCall methodCall, ClassicFile classicFile, InstrumentUse instrumentUse)
        {
            _calledVirtualInstrumentConverter = subVIConverter;
            _nextGenMethodCall = methodCall;
            _classicFile = classicFile;
            _instrumentUse = instrumentUse;
        }

        /// <summary>
        /// Enumeration is lazy, so both the converter and the method call are queried when the
        /// pairs are read. The loop tries every index from 0 up to MaximumNumberOfConnections minus
        /// one.
        /// </summary>
        IEnumerable<KeyValuePair<byte, string>> INodeTerminalMapper.GetTerminalPairs()
        {
            for (byte connectionIndex = 0; connectionIndex < NationalInstruments.Conversion.Classic.VIConstants.MaximumNumberOfConnections; connectionIndex++)
            {
                var calledVirtualInstrumentTerminalIdentifier = _calledVirtualInstrumentConverter.GetTerminalIdentifierForConnectionIndex(connectionIndex);
                NodeTerminal terminal;
                // An index is skipped when the called VI has no identifier for it or the method
                // call has no parameter terminal with that identifier. For example, if only
                // indices 0 and 3 match, two pairs are returned.
                if (calledVirtualInstrumentTerminalIdentifier != null &&
                    _nextGenMethodCall.TryGetMethodParameterTerminal(calledVirtualInstrumentTerminalIdentifier, out terminal))
                {
                    yield return new KeyValuePair<byte, string>(connectionIndex, terminal.TerminalIdentifier);
                }
            }
        }

        /// <summary>
        /// Returns true only when the file is a VirtualInstrumentBase, the connector type is a
        /// FunctionType, and their patterns differ. Any other combination returns false.
        /// </summary>
        public bool IsPatternChanged()
        {
            var virtualInstrumentBase = _classicFile as VirtualInstrumentBase;
            var functionType = _instrumentUse.ConnectorType as FunctionType;
            return virtualInstrumentBase != null
                   && functionType != null
                   && !(virtualInstrumentBase.ConnectorPaneType.Pattern == functionType.Pattern);
        }
    }
}
