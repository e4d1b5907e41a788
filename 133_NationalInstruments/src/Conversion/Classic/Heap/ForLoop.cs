/*
 * Converts a classic For Loop heap object into the new model's For Loop. Pre-traversal creates and
 * places the new loop, maps the count terminal to LoopMax, awaits the shared loop conversion
 * helper, and records layout bounds for the condition and iteration terminals. Post-traversal
 * inserts a PreserveRunTimeClass node for each loop tunnel that has a ThrallingInputTunnel and a
 * user-defined class refnum type. It also turns the parallel-workers terminal and the chunk-size
 * terminal, when present, into placeholder tunnels that carry a not-supported message. Both phases
 * share the converted structure registered through SetConvertedStructure.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.SourceModel;
using System;
using LANRADORForLoop = NationalInstruments.VI.SourceModel.ForLoop;
using static NationalInstruments.Conversion.Classic.Converters.ClassicConversionHelpers;
using System.Drawing;
using System.Linq;
using NationalInstruments.Core;
using System.Threading.Tasks;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Conversion.Classic.Reporting;
using static NationalInstruments.Conversion.Classic.Resources.ClassicNodeResources;

#pragma warning disable 618 // for classic conversion, we use some classes we don't want anyone else to use
#pragma warning disable CC49 // Exception classes must be public

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.ForLoop)]
    public class ForLoop : Loop, IForLoop
    {
        /// <summary>
        /// Gets or sets a value indicating the BlockDiagramController for the parallel for loop workers terminal.
        /// </summary>
        [HeapTagName(HeapTagName.ParallelForLoopWorkersTerminal)]
        [TagDataType(TagDataType.ScopedObject)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "This is for legacy conversion only")]
        public object? ParallelForLoopWorkersTerminal
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether loop output instance is P.
        /// </summary>
        [HeapTagName(HeapTagName.ForLoopOutputInstanceNumberFromP)]
        [TagDataType(TagDataType.FirstType)]
        public bool LoopOutputInstanceNumberFromP
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating the parallel for loop schedule
        /// </summary>
        [HeapTagName(HeapTagName.ParallelForLoopSchedule)]
        [TagDataType(TagDataType.Int8)]
        public sbyte ParallelForLoopSchedule
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating the parallel for loop number of static workers
        /// </summary>
        [HeapTagName(HeapTagName.ParallelForNumberOfStaticWorkers)]
        [TagDataType(TagDataType.Int16)]
        public short ParallelForNumberOfStaticWorkers
        {
            get;
            set;
        }

        /// <summary>
        /// True for percent done display for parfor loop attribute enabled.
        /// </summary>
        [HeapTagName(HeapTagName.FLoopDebuggingEnabled)]
        [TagDataType(TagDataType.FirstType)]
        [ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/ForLoop.h#7", Symbol = "ForLoop::m_debuggingEnabled")]
        public bool DebuggingEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// The BlockDiagramController that stores the Parallel Chunk Size.
        /// </summary>
        [HeapTagName(HeapTagName.FLoopChunkSizeTerm)]
        [TagDataType(TagDataType.ScopedObject)]
        [ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/ForLoop.h#7", Symbol = "ForLoop::m_chunkSizeDCO")]
        public DataController? ChunkSize
        {
            get;
            set;
        }

        internal override async Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            LANRADORForLoop newForLoop = context.VirtualInstrument.CreateNode<LANRADORForLoop>();
            // Registers the new loop as this object's converted structure; DoPostTraversalAsync
            // reads it back through GetConvertedStructure.
            SetConvertedStructure(context, newForLoop);
            context.VirtualInstrument.AddStructure(newForLoop, this.Bounds, this.Label);

            // This is the default amount of iterations the loop will execute.
            context.TerminalMapping.CreateTerminalMapping(this.Limit.InnerTerminal, newForLoop.LoopMax.PrimaryInnerTerminals.First());
            // The inner and outer count terminals go to LoopMax's primary inner and outer
            // terminals, so wires on either side of the classic count terminal reach the new one.
            context.TerminalMapping.CreateTerminalMapping(this.Limit.OuterTerminal, newForLoop.LoopMax.PrimaryOuterTerminal);

            // ConvertLoopAsync must be awaited because it depends on the created structure being present.
            await ClassicConversionHelpers.ConvertLoopAsync(context, (Loop)this, newForLoop);

            // Guards against ConvertLoopAsync leaving the new loop with a different number of
            // nested diagrams than the classic loop.
            if (this.Diagrams.Count() != newForLoop.NestedDiagrams.Count())
            {
                throw new InvalidStateException("Classic and NextGen versions of the same structure have different number of nested diagrams");
            }

            // Test is optional, so bounds for the new LoopCondition are recorded only when the
            // classic loop has one.
            if (this.Test != null)
            {
                context.AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(newForLoop.LoopCondition.Identifier, this.Test.Bounds);
            }

            // Maps the classic iteration terminal's bounds onto the new LoopIteration terminal for
            // auto layout.
            context.AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(newForLoop.LoopIteration.Identifier, this.Index.Bounds);
        }

        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Selects only tunnels that have a ThrallingInputTunnel and whose type is a
            // user-defined class refnum.
            foreach (LoopTunnel legacyLoopTunnel in this.Tunnels.OfType<LoopTunnel>().Where(
                loopTunnel => (loopTunnel.ThrallingInputTunnel != null) && (loopTunnel.Type is Classic.Types.UserDefinedClassInstanceRefnumType)))
            {
                // The begin and end calls bracket all work done for this one tunnel.
                context.OnBeginConversion(legacyLoopTunnel);
                PreserveRunTimeClass runtimeClassNode = context.VirtualInstrument.CreateNode<PreserveRunTimeClass>();
                // Rectangle is a struct, so this copy can be offset without moving the loop's own
                // bounds.
                Rectangle preservedRuntimeBounds = this.Bounds;
                // Shifts right by the loop's width and down by the tunnel's Y; for loop bounds
                // X=100, Y=50, width 200 and a tunnel at Y=80, the node is placed at X=300, Y=130.
                preservedRuntimeBounds.Offset(this.Bounds.Width, legacyLoopTunnel.Bounds.Y);
                context.VirtualInstrument.AddNode(runtimeClassNode, preservedRuntimeBounds);

                LoopTunnel thrallingInputTunnel = legacyLoopTunnel.ThrallingInputTunnel!; // this was checked for null in the linq query above.
                // Wires the converted outer terminal of the input tunnel to node terminal 2, and
                // the next line wires the converted outer terminal of this tunnel to node terminal
                // 3.
                WiringHelpers.WireBetween((context.TerminalMapping.GetTerminal(thrallingInputTunnel.OuterTerminal) as WireableTerminal)!, EnumerableHelper.ToEnumerable((IWiringEnd)runtimeClassNode.Terminals.ElementAt(2)));
                WiringHelpers.WireBetween((context.TerminalMapping.GetTerminal(legacyLoopTunnel.OuterTerminal) as WireableTerminal)!, EnumerableHelper.ToEnumerable((IWiringEnd)runtimeClassNode.Terminals.ElementAt(3)));

                // This comes after the wiring above, which still looks up this tunnel's earlier
                // mapping; from here on, the classic outer terminal is mapped to node terminal 0,
                // so connections resolved through it attach to the node.
                context.TerminalMapping.CreateTerminalMapping(legacyLoopTunnel.OuterTerminal, runtimeClassNode.Terminals.ElementAt(0));

                // One message is logged for each tunnel handled here.
                context.ErrorLog.LogMessage(ConversionMessageFactory.ForLoopTunnelAutomaticDowncastBehaviorChanged());

                context.OnEndConversion(legacyLoopTunnel);
            }

            // Fetched once and shared by both placeholder tunnels below.
            NationalInstruments.SourceModel.Structure convertedStructure = GetConvertedStructure(context);

            if (this.ParallelForLoopWorkersTerminal is not null)
            {
                // The cast throws InvalidCastException if the stored object is not a
                // BlockDiagramController.
                BlockDiagramController blockDiagramController = (BlockDiagramController)this.ParallelForLoopWorkersTerminal;

                PlaceholderTunnel placeholderTunnel = ClassicConversionHelpers.CreatePlaceholderTunnel(
                    context,
                    blockDiagramController,
                    convertedStructure,
                    false,
                    1,
                    1,
                    ConversionMessageFactory.TunnelNotSupported(ParallelInstances));
                // Records the runtime type name of the classic object that the placeholder
                // replaces.
                placeholderTunnel.OriginalNodeName = this.ParallelForLoopWorkersTerminal.GetType().Name;

                // Controller terminal 0 is treated as the inside of the loop border and terminal 1
                // as the outside.
                context.TerminalMapping.CreateTerminalMapping(blockDiagramController.Terminals[0], placeholderTunnel.InnerTerminals.First());
                context.TerminalMapping.CreateTerminalMapping(blockDiagramController.Terminals[1], placeholderTunnel.PrimaryOuterTerminal);

                // Places the placeholder at the classic controller's position.
                placeholderTunnel.Left = blockDiagramController.Bounds.X;
                placeholderTunnel.Top = blockDiagramController.Bounds.Y;
            }

            if (this.ChunkSize != null)
            {
                BlockDiagramController? chunkSizeDCO = this.ChunkSize as BlockDiagramController;
                PlaceholderTunnel placeholderTunnel = ClassicConversionHelpers.CreatePlaceholderTunnel(
                    context,
                    chunkSizeDCO,
                    convertedStructure,
                    false,
                    1,
                    1,
                    ConversionMessageFactory.TunnelNotSupported(Resources.ClassicNodeResources.ChunkSize));
                placeholderTunnel.OriginalNodeName = this.ChunkSize.GetType().Name;

                // Terminals are taken from ChunkSize itself, in the same inside and outside order
                // as the workers terminal.
                context.TerminalMapping.CreateTerminalMapping(this.ChunkSize.Terminals[0], placeholderTunnel.InnerTerminals.First());
                context.TerminalMapping.CreateTerminalMapping(this.ChunkSize.Terminals[1], placeholderTunnel.PrimaryOuterTerminal);

                placeholderTunnel.Left = chunkSizeDCO!.Bounds.X;
                placeholderTunnel.Top = chunkSizeDCO.Bounds.Y;
            }

            // All work here is synchronous, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
    }
}
