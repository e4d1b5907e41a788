/*
 * Turns a classic signal into one next-gen wire in two phases, and each phase rebuilds its own
 * grouping through GatherTransformers. Element zero of signal.Terminals is the source and the rest
 * are sinks. Each sink is grouped under the first imported coercion transformer that accepts its
 * source and sink types. In the conversion phase each transformer prepares its sinks, placed at
 * the first sink's estimated hotspot. In the wiring phase the mapped source is wired to unclaimed
 * sinks plus the ends the transformers return, and the label, straight-edge tracking and
 * breakpoint are carried over.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.SourceModel;
using LoopTunnel = NationalInstruments.Conversion.Classic.Heap.LoopTunnel;
using Signal = NationalInstruments.Conversion.Classic.Heap.Signal;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Converts <see cref="Signal"/> to NI LabVIEW wire.
    /// </summary>
    [Export(typeof(WireConverter))]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    public sealed class WireConverter
    {
        /// <summary>
        /// Sequence of transformers that insert type coercions wherever they are needed.
        /// All enumerables submitted to a coercion insertion will be run.
        /// </summary>
        [ImportMany]
        public IEnumerable<IWireCoercionTransformer> CoercionTransformers { get; set; }

        /// <summary>
        /// Create new NI LabVIEW wire from existing source and sink terminals of block diagram where supplied signal is defined
        /// </summary>
        /// <param name="signal">Existing signal to convert into LabVIEW wire object</param>
        /// <param name="context">The conversion context</param>
        public async Task HandleConversionPhaseAsync(Signal signal, BasicObjectConversionContext context)
        {
            // Lists in the dictionary are created only when a sink is added, so each transformer
            // named here receives at least one sink.
            var transformerWorkItems = GatherTransformers(signal, context);
            foreach (var pair in transformerWorkItems.Where(p => p.Value.Any()))
            {
                Point estimatedHotspot = pair.Value.First().EstimatedHotpoint;
                await pair.Key.HandleConversionPhase(context, signal, pair.Value, new SMPoint(estimatedHotspot.X, estimatedHotspot.Y));
            }
        }

        /// <summary>
        /// Wires the converted source terminal to the converted sink terminals, letting coercion transformers handle their sinks
        /// </summary>
        public void HandleWiringPhase(Signal signal, BasicObjectConversionContext context)
        {
            List<Terminal> terminals = signal.Terminals;
            var nextGenTerminals = context.TerminalMapping.GetMapSubset(terminals);

            // Index zero is always taken as the signal's source; the sink loops below start at
            // one.
            Terminal sourceTerminal = terminals[0];
            var sourceStart = (IWiringStart)context.TerminalMapping.GetTerminal(sourceTerminal);
            // The source must be a WireableTerminal whose owner itself has an owner. Otherwise an
            // error is logged and no wire or coercion wiring is done for this signal.
            if (!IsValidWireableTerminal(sourceStart))
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ErrorCreatingWire(sourceTerminal.TerminalName ?? string.Empty));
                return;
            }

            var ends = new List<IWiringEnd>();

            var transformerWorkItems = GatherTransformers(signal, context);
            // Sinks with no mapped next-gen terminal are dropped without a message. Sinks claimed
            // by a transformer are skipped here because their ends come from that transformer
            // below.
            for (int i = 1; i < terminals.Count; i++)
            {
                var sink = terminals[i];
                var nextGenTarget = nextGenTerminals[sink];
                if ((null != nextGenTarget) && !transformerWorkItems.Any(pair => pair.Value.Contains(sink)))
                {
                    if (!IsValidWireableTerminal(nextGenTarget))
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.ErrorCreatingWire(sink.TerminalName ?? string.Empty));
                        continue;
                    }
                    ends.Add((IWiringEnd)nextGenTarget);
                }
            }

            var diagram = sourceStart.GetDiagram();
            var position = GetPosition(sourceStart);
            foreach (var pair in transformerWorkItems)
            {
                // A transformer is asked for ends only if at least one of its sinks was mapped.
                // Its returned ends join the direct ones so one WireBetween call builds the whole
                // wire.
                if (pair.Value.Where(sink => nextGenTerminals[sink] != null).Any())
                {
                    ends.AddRange(pair.Key.HandleWiringPhase(context, signal, pair.Value, diagram, position));
                }
            }

            // The wire may come back null, and then the comment, layout tracking and breakpoint
            // steps are all skipped.
            Wire convertedWire = sourceStart.WireBetween(ends);

            if(convertedWire != null)
            {
                // Only a label with non-empty text becomes a wire comment.
                if (null != signal.Label && !string.IsNullOrEmpty(signal.Label.Text.Value))
                {
                    // LV 17+ allows comments on wires.  If we have a wire
                    // comment in the classic VI, create one on the next-gen
                    // Wire.
                    convertedWire.CreateComment(null, new SMPoint(float.NaN, float.NaN)).Text = signal.Label.Text.Value;
                }
                context.VirtualInstrument.AutoLayoutContext.TrackStraightEdges(signal, convertedWire, context.TerminalMapping);
                ClassicConversionHelpers.ConvertBreakpoint(signal, convertedWire);                
            }
        }

        private bool IsValidWireableTerminal(object terminal)
        {
            var msTerminal = terminal as WireableTerminal;
            // Returns false for anything that is not a WireableTerminal, such as a wire joint, and
            // for a terminal whose owner is not attached to an owner of its own.
            return (msTerminal != null) && msTerminal.Owner.HasOwner;
        }

        private Dictionary<IWireCoercionTransformer, List<Terminal>> GatherTransformers(Signal signal, BasicObjectConversionContext context)
        {
            List<Terminal> terminals = signal.Terminals;
            Terminal sourceTerminal = terminals[0];

            var converter = (ClassicConverter)context.ClassicConverter;

            ValriTor convertedSourceType;
            bool hasConvertedType = converter.TryGetConvertedWireTerminalType(sourceTerminal, out convertedSourceType);

            var transformerWorkItems = new Dictionary<IWireCoercionTransformer, List<Terminal>>();

            // A broken signal, or a source without a converted type, yields an empty dictionary,
            // so every mapped sink is wired directly. A sink without a converted type is also left
            // for direct wiring.
            if (!signal.IsBroken && hasConvertedType)
            {
                Classic.Types.BaseType sourceType = GetElementTypeIfInnerAutoIndexTerminal(sourceTerminal);
                for (int i = 1; i < terminals.Count; i++)
                {
                    var sinkTerminal = terminals[i];
                    var sinkType = GetElementTypeIfInnerAutoIndexTerminal(sinkTerminal);

                    ValriTor convertedSinkType;
                    if (converter.TryGetConvertedWireTerminalType(sinkTerminal, out convertedSinkType))
                    {
                        // All transformers are asked, but only the first that accepts the pair
                        // receives the sink. If two accept an int-to-double sink, only the earlier
                        // one in the import sequence handles it.
                        var transformers = CoercionTransformers.Where(transformer => transformer.ShouldInsertCoercion(sourceType, sinkType, convertedSourceType, convertedSinkType)).ToList();

                        if (transformers.Any())
                        {
                            List<Terminal> forwardingTerminals;
                            // Sinks sharing a transformer are collected in one list, so each
                            // transformer is invoked once per signal per phase.
                            if (!transformerWorkItems.TryGetValue(transformers.First(), out forwardingTerminals))
                            {
                                forwardingTerminals = new List<Terminal>();
                                transformerWorkItems[transformers.First()] = forwardingTerminals;
                            }

                            forwardingTerminals.Add(sinkTerminal);
                        }
                    }
                }
            }
            return transformerWorkItems;
        }

        internal static NationalInstruments.Conversion.Classic.Types.BaseType GetElementTypeIfInnerAutoIndexTerminal(Terminal terminal)
        {
            var baseType = terminal.Controller.Type;

            LoopTunnel loopTunnel;
            // On an auto-indexing tunnel the inner terminal carries one element. An
            // array-of-double tunnel is therefore compared as double on its inner side, while the
            // outer terminal keeps the array type.
            if ((loopTunnel = terminal.Owner as LoopTunnel) != null
                && loopTunnel.IsAutoIndexing
                && terminal != loopTunnel.OuterTerminal)
            {
                return baseType.GetElementTypeIfArray();
            }

            return baseType;
        }

        private static SMPoint GetPosition(IWiringStart start)
        {
            var wireableTerminal = start as WireableTerminal;
            if (wireableTerminal != null)
            {
                return wireableTerminal.HotspotDiagramPoint.Point;
            }

            // A start that is not a WireableTerminal is assumed to be a WireJoint; any other start
            // type makes this cast throw.
            var wireJoint = (WireJoint)start;
            return wireJoint.Point;
        }
    }
}
