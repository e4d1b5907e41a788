/*
 * Converts a classic decompose/recompose structure into an in-place element structure.
 * DoPreTraversalAsync creates the new structure, widens the classic bounds to fit cluster labels,
 * adds the structure and pushes its nested diagram. It then turns each entry of PoserList into a
 * paired write/read poser whose terminals are mapped explicitly to the classic terminals, and
 * converts the tunnels. Children are converted into the pushed diagram until DoPostTraversalAsync
 * pops it, so the two traversal calls must stay paired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using DataValueReferenceWritePoser = NationalInstruments.VI.SourceModel.DataValueReferenceWritePoser;
using ArrayIndexReplaceWritePoser = NationalInstruments.VI.SourceModel.ArrayIndexReplaceWritePoser;
using UnbundleBundleWritePoser = NationalInstruments.VI.SourceModel.UnbundleBundleWritePoser;
using InPlaceElementStructure = NationalInstruments.VI.SourceModel.InPlaceElementStructure;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents an Decompose and Recompose node that is not an interface.
    /// </summary>
    [ClassID(ClassID.DecomposeRecompose)]
    public class DecomposeRecomposeNode : Structure
    {
        /// <summary>
        /// Gets a data structure containing all the data needed to decompose and recompose an array or cluster.
        /// </summary>
        [HeapTagName(HeapTagName.PoserList)]
        [TagDataType(TagDataType.List)]
        public List<PoserInterface> PoserList { get; } = new List<PoserInterface>();

        /// <summary>
        /// Does nothing per child; children land in the nested diagram that DoPreTraversalAsync
        /// pushed.
        /// </summary>
        internal override void PreChildTraversed(BasicObjectConversionContext context, BasicObject child)
        {
        }

        internal override void PostChildTraversed(BasicObjectConversionContext context, BasicObject child)
        {
        }

        /// <summary>
        /// The order matters: bounds are adjusted before AddStructure uses them, the diagram is
        /// pushed before posers and tunnels are built, and the diagram count is checked last.
        /// </summary>
        internal override async Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            var inPlaceElementStructure = context.VirtualInstrument.CreateNode<InPlaceElementStructure>();
            this.SetConvertedStructure(context, inPlaceElementStructure);

            // Must run before AddStructure, which places the structure using the possibly widened
            // Bounds.
            AdjustWidthForDiagramLabels();

            context.VirtualInstrument.AddStructure(inPlaceElementStructure, Bounds, this.Label);
            // Stays current until DoPostTraversalAsync pops it, so every child conversion in
            // between targets the nested diagram.
            context.VirtualInstrument.PushDiagram(inPlaceElementStructure.NestedDiagram);

            // Each poser is dispatched on its concrete type; the write poser is mapped to the
            // decomposer's original bounds and its ReadPoser to the recomposer's, for auto layout.
            foreach (var poser in this.PoserList)
            {
                var dataValRefPoser = poser as DataValRefPoserInterface;
                if (dataValRefPoser != null)
                {
                    var writePoser = context.DiagramBuilder.MakeDataValueReferencePosers(inPlaceElementStructure);
                    ConvertDataValRefPoserInterface(context, dataValRefPoser, writePoser, context.TerminalMapping);
                    context.AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(writePoser.Identifier, poser.Decomposer.Bounds);
                    context.AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(writePoser.ReadPoser.Identifier, poser.Recomposer.Bounds);
                }
                else
                {
                    var arrayPoser = poser as ArrayPoserInterface;
                    if (arrayPoser != null)
                    {
                        var writePoser = context.DiagramBuilder.MakeArrayIndexReplacePosers(inPlaceElementStructure);
                        ConvertArrayIndexReplacePoserInterface(context, arrayPoser, writePoser, context.TerminalMapping);
                        context.AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(writePoser.Identifier, poser.Decomposer.Bounds);
                        context.AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(writePoser.ReadPoser.Identifier, poser.Recomposer.Bounds);
                    }
                    else
                    {
                        var clusterPoser = poser as ClusterPoserInterface;
                        if (clusterPoser != null)
                        {
                            var writePoser = context.DiagramBuilder.MakeUnbundleBundlePosers(inPlaceElementStructure);
                            // Awaited because cluster conversion commits the transaction, converts
                            // a type asynchronously and starts a new transaction.
                            await ConvertClusterPoserInterfaceAsync(context, clusterPoser, writePoser, context.TerminalMapping);
                            context.AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(writePoser.Identifier, poser.Decomposer.Bounds);
                            context.AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(writePoser.ReadPoser.Identifier, poser.Recomposer.Bounds);
                        }
                        else
                        {
                            // A poser of any other type is reported through NotImplemented and
                            // gets no poser pair.
                            poser.NotImplemented(context);
                        }
                    }
                }
            }

            // Tunnels are converted after the posers, so they are added to the structure that
            // already holds the poser pairs.
            ClassicConversionHelpers.ConvertStructure<DecomposeRecomposeTunnel, InPlaceTunnel>(
                context,
                this,
                inPlaceElementStructure,
                new InPlaceTunnelConverter(context.DiagramBuilder));

            // Throws if the classic structure and the in-place element structure differ in their
            // number of nested diagrams.
            if (this.Diagrams.Count() != inPlaceElementStructure.NestedDiagrams.Count())
            {
                throw new InvalidStateException(
                    "Classic and NextGen versions of the same structure have different number of nested diagrams");
            }
        }

        /// <summary>
        /// Widens Bounds so cluster labels fit; only cluster posers count, and if there are none
        /// the bounds stay unchanged.
        /// </summary>
        private void AdjustWidthForDiagramLabels()
        {
            int? longestGetLabelWidth = null;

            foreach (var clusterPosers in
                PoserList.OfType<ClusterPoserInterface>())
            {
                var decomposeLabelWidth = clusterPosers.Decomposer.Bounds.Width;
                // The first decomposer width seeds the null maximum; later ones are compared with
                // Math.Max.
                longestGetLabelWidth = longestGetLabelWidth == null
                    ? decomposeLabelWidth
                    : Math.Max(longestGetLabelWidth.Value, decomposeLabelWidth);

                var recomposeLabelWidth = clusterPosers.Recomposer.Bounds.Width;
                // Safe to read Value here because the decompose step above has just set it.
                longestGetLabelWidth = Math.Max(longestGetLabelWidth.Value, recomposeLabelWidth);
            }

            if (longestGetLabelWidth == null)
            {
                return;
            }

            var staticLabelAndMarginsWidth = StockDiagramGeometries.ListViewNoMatchedTerminalsDefaultWidth;
            // The new width is never smaller than the current one. With a longest label of 40 that
            // exceeds the stock default width, the width becomes at least 2 * 40 + 10 = 90.
            var adjustedBoundsWidth = (int)Math.Max(Bounds.Width, 2 * Math.Max(longestGetLabelWidth.Value, staticLabelAndMarginsWidth) + 10);
            var adjustedBounds = Bounds;
            adjustedBounds.Width = adjustedBoundsWidth;
            Bounds = adjustedBounds;
        }

        /// <summary>
        /// Aligns the new poser's top with the classic decomposer and maps three recomposer
        /// terminals to the write poser and three decomposer terminals to its read poser.
        /// </summary>
        private void ConvertDataValRefPoserInterface(
            BasicObjectConversionContext context,
            DataValRefPoserInterface currentGenDataValueReferencePoser,
            DataValueReferenceWritePoser nextGenWritePoser,
            ITerminalMapping terminalMapping)
        {
            context.DiagramBuilder.SetPoserTop(nextGenWritePoser, currentGenDataValueReferencePoser.Decomposer.Bounds.Top);

            // Create explicit mappings because automapping won't work in the following situations
            // 1) Reused Controllers due to trivial clones
            // 2) Different containers
            terminalMapping.CreateTerminalMapping(
                currentGenDataValueReferencePoser.Recomposer.InputTerminals.First(),
                nextGenWritePoser.PrimaryInnerTerminals.First());
            // Outer-side mappings use the last terminal of the controller attached to the classic
            // terminal, not the node's own terminal.
            terminalMapping.CreateTerminalMapping(
                currentGenDataValueReferencePoser.Recomposer.OutputTerminals.First().Controller.Terminals.Last(),
                nextGenWritePoser.OuterTerminals.First());
            terminalMapping.CreateTerminalMapping(
                currentGenDataValueReferencePoser.Recomposer.OutputTerminals.Last().Controller.Terminals.Last(),
                nextGenWritePoser.OuterTerminals.Last());
            // The read poser pairs with the classic decomposer, as the write poser pairs with the
            // recomposer.
            var nextGenReadPoser = nextGenWritePoser.ReadPoser;
            terminalMapping.CreateTerminalMapping(
                currentGenDataValueReferencePoser.Decomposer.InputTerminals.First().Controller.Terminals.Last(),
                nextGenReadPoser.OuterTerminals.First());
            // The decomposer's first and last outputs map to the read poser's first and last inner
            // terminals, in the same order.
            terminalMapping.CreateTerminalMapping(
                currentGenDataValueReferencePoser.Decomposer.OutputTerminals.First(),
                nextGenReadPoser.InnerTerminals.First());
            terminalMapping.CreateTerminalMapping(
                currentGenDataValueReferencePoser.Decomposer.OutputTerminals.Last(),
                nextGenReadPoser.InnerTerminals.Last());
        }

        /// <summary>
        /// Maps an array poser whose decomposer must be a DecomposeArrayNode; the casts throw
        /// otherwise.
        /// </summary>
        private void ConvertArrayIndexReplacePoserInterface(
            BasicObjectConversionContext context,
            ArrayPoserInterface currentGenArrayPoser,
            ArrayIndexReplaceWritePoser nextGenWritePoser,
            ITerminalMapping terminalMapping)
        {
            context.DiagramBuilder.SetPoserTop(nextGenWritePoser, currentGenArrayPoser.Decomposer.Bounds.Top);

            // Rank is the dimension count of the array controller's type, or 1 when that
            // controller is missing or void.
            var rank = ((DecomposeArrayNode)(currentGenArrayPoser.Decomposer)).Rank;
            // For 5 controllers and rank 2, ChunkCount is (5 + 1) / (2 + 1) = 2, so the loops
            // below map outer terminals 1 to 4 and inner terminals 0 and 1.
            var chunkCount = ((DecomposeArrayNode)(currentGenArrayPoser.Decomposer)).ChunkCount;
            // Rank and chunk count go to both posers before mapping, since the loops index their
            // terminals by these counts.
            nextGenWritePoser.Rank = rank;
            nextGenWritePoser.SetVerticalChunkCount(chunkCount);
            nextGenWritePoser.ReadPoser.Rank = rank;
            nextGenWritePoser.ReadPoser.SetVerticalChunkCount(chunkCount);

            terminalMapping.CreateTerminalMapping(
                currentGenArrayPoser.Recomposer.OutputTerminals.First().Controller.Terminals.Last(),
                nextGenWritePoser.OuterTerminals.First());
            // Offset by one because outer terminal 0 was mapped just above.
            for (int i = 0; i < rank * chunkCount; i++)
            {
                terminalMapping.CreateTerminalMapping(
                    currentGenArrayPoser.Recomposer.OutputTerminals.ElementAt(i + 1).Controller.Terminals.Last(),
                    nextGenWritePoser.OuterTerminals.ElementAt(i + 1));
            }

            // One inner terminal per chunk.
            for (int i = 0; i < chunkCount; i++) 
            {
                terminalMapping.CreateTerminalMapping(
                    currentGenArrayPoser.Recomposer.InputTerminals.ElementAt(i),
                    nextGenWritePoser.InnerTerminals.ElementAt(i));
            }
       
            var nextGenReadPoser = nextGenWritePoser.ReadPoser;
            terminalMapping.CreateTerminalMapping(
                currentGenArrayPoser.Decomposer.InputTerminals.First().Controller.Terminals.Last(),
                nextGenReadPoser.OuterTerminals.First());
            // Same offset on the read side: decomposer input 0 was mapped just above.
            for (int i = 0; i < rank * chunkCount; i++)
            {
                terminalMapping.CreateTerminalMapping(
                    currentGenArrayPoser.Decomposer.InputTerminals.ElementAt(i + 1).Controller.Terminals.Last(),
                    nextGenReadPoser.OuterTerminals.ElementAt(i + 1));
            }

            for (int i = 0; i < chunkCount; i++)
            {
                terminalMapping.CreateTerminalMapping(
                    currentGenArrayPoser.Decomposer.OutputTerminals.ElementAt(i),
                    nextGenReadPoser.InnerTerminals.ElementAt(i));
            }
        }

        /// <summary>
        /// Maps a cluster poser by giving each property terminal of the bundle and unbundle posers
        /// the classic element path, resolved from the controller's Index against the feeding
        /// cluster type.
        /// </summary>
        private async Task ConvertClusterPoserInterfaceAsync(
            BasicObjectConversionContext context,
            ClusterPoserInterface currentGenClusterPoser,
            UnbundleBundleWritePoser nextGenWritePoser,
            ITerminalMapping terminalMapping)
        {
            var currentGenDecomposer = (DecomposeClusterNode)(currentGenClusterPoser.Decomposer);
            context.DiagramBuilder.SetPoserTop(nextGenWritePoser, currentGenClusterPoser.Decomposer.Bounds.Top);
            // The paired outer tunnels of the write poser and of its read poser sit at the
            // decomposer top plus the structure's top border thickness.
            nextGenWritePoser.PairedWritePoserOuterTunnel.Top = currentGenClusterPoser.Decomposer.Bounds.Top + nextGenWritePoser.InPlaceElementStructure.OuterBorderThickness.Top;
            nextGenWritePoser.PairedWritePoserOuterTunnel.ReadPoser.Top = currentGenClusterPoser.Decomposer.Bounds.Top + nextGenWritePoser.InPlaceElementStructure.OuterBorderThickness.Top;
            // ChunkCount comes from the GrowNode base and sets how many property terminals both
            // posers get.
            var chunkCount = currentGenDecomposer.ChunkCount;
            nextGenWritePoser.SetVerticalChunkCount(chunkCount);
            nextGenWritePoser.ReadPoser.SetVerticalChunkCount(chunkCount);

            // Map the wire feeding the decompose node outer terminal to the read poser's outer tunnel.
            var currentGenDecomposeInputTerminal = currentGenClusterPoser.Decomposer.InputTerminals.First();
            terminalMapping.CreateTerminalMapping(
                currentGenDecomposeInputTerminal.Controller.Terminals.Last(),
                nextGenWritePoser.ReadPoser.PairedReadPoserOuterTunnel.OuterTerminal);

            // The recomposer's first output wire maps to the write poser's paired outer tunnel.
            terminalMapping.CreateTerminalMapping(
                currentGenClusterPoser.Recomposer.OutputTerminals.First().Controller.Terminals.Last(),
                nextGenWritePoser.PairedWritePoserOuterTunnel.OuterTerminal);

            // Bundling/Unbundling nodes on a wire means we have to commit the transaction and start a new one in
            // order to get the correct fields in the bundle/unbundle nodes.
            context.VirtualInstrument.CommitTransaction();
            // Taken from the controller feeding the decomposer before the transaction is reopened,
            // and reused below to resolve element paths.
            var oldType = currentGenDecomposeInputTerminal.Controller.Type;
            await ClassicConversionHelpers.ConvertTypeAsync(context.ClassicConverter.ConversionEntry, oldType);
            context.VirtualInstrument.BeginTransaction();

            // Assumes the first chunkCount controllers are DecomposeClusterDCO; the cast throws
            // otherwise.
            for (int i = 0; i < chunkCount; i++)
            {
                var currentGenController = (DecomposeClusterDCO)currentGenDecomposer.Controllers.ElementAt(i);
                // The same path is given to the read and write terminal at position i, so the
                // unbundled and rebundled element match.
                var path = new PropertyPath(((Classic.VI.VirtualInstrument)this.VI).GetPathFromDeepIndex(oldType, currentGenController.Index));
                var newClusterPoserPropertyItemTerminal = nextGenWritePoser.ReadPoser.PropertyItemTerminalsInSemanticOrder.ElementAt(i);
                newClusterPoserPropertyItemTerminal.Property = new PropertyItem(path);
                terminalMapping.CreateTerminalMapping(currentGenDecomposer.OutputTerminals.ElementAt(i), newClusterPoserPropertyItemTerminal);
                var newClusterRecomposerPropertyItemTerminal = nextGenWritePoser.PropertyItemTerminalsInSemanticOrder.ElementAt(i);
                newClusterRecomposerPropertyItemTerminal.Property = new PropertyItem(path);
                terminalMapping.CreateTerminalMapping(currentGenClusterPoser.Recomposer.InputTerminals.ElementAt(i), newClusterRecomposerPropertyItemTerminal);
            }
        }

        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Pops the nested diagram pushed in DoPreTraversalAsync.
            context.VirtualInstrument.PopDiagram();
            return Core.AsyncHelpers.CompletedTask;
        }
    }
}
