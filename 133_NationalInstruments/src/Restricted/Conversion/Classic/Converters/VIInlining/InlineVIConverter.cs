using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using Node = NationalInstruments.SourceModel.Node;
using ClassicNode = NationalInstruments.Conversion.Classic.Heap.Node;
using Diagram = NationalInstruments.SourceModel.Diagram;
using FlatSequence = NationalInstruments.VI.SourceModel.FlatSequence;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters.VIInlining
{
    /// <summary>
    /// Converts one classic node that calls a legacy function by inlining the block diagram of a
    /// cached compatibility VI in its place. An instance carries per-node state: the compatibility
    /// path or name is set by Initialize on each TryConvertAsync call, so one instance should not
    /// convert two nodes concurrently.
    /// </summary>
    internal class InlineVIConverter
    {
        /// <summary>
        /// The path to the compatibility VI
        /// </summary>
        private AbsolutePath _compatibilityVIPath;

        /// <summary>
        /// The name of the compatibility VI
        /// </summary>
        private QualifiedName _compatibilityVIName;

        private readonly string _originalName;
        private readonly MappingTarget _compatibilityVITarget;

        /// <summary>
        /// Initializes a new instance of the <see cref="InlineVIConverter"/> class.
        /// </summary>
        /// <param name="originalName">The name of the original VI.</param>
        /// <param name="compatibilityVITarget">Mapping target.</param>
        internal InlineVIConverter(string originalName, MappingTarget compatibilityVITarget)
        {
            _originalName = originalName;
            _compatibilityVITarget = compatibilityVITarget;
        }

        /// <summary>
        /// Converts a VI node into a MBD layout according to mapping file.
        /// </summary>
        /// <param name="context">The <see cref="BasicObjectConversionContext" />.</param>
        /// <param name="node">The <see cref="ClassicNode" /> representing a VI in classic.</param>
        /// <param name="nodeMutationTerminalMapper"></param>
        /// <param name="replaceWithPlaceholderOnError">(Optional) If the conversion fails, replace the original node with a placeholder node.</param>
        /// <returns>
        /// Returns a Task wrapping a boolean indicating if the conversion was successful.
        /// </returns>
        internal async Task<bool> TryConvertAsync(BasicObjectConversionContext context, ClassicNode node, NodeMutationTerminalMapper nodeMutationTerminalMapper, bool replaceWithPlaceholderOnError)
        {
            // Initialize must run before the cache lookup, because it fills exactly one of the
            // path or the name that the cache lookup and the error logs read; the other stays
            // null.
            this.Initialize(context);

            // The list is built once and shared by validation and rewiring. Validation writes
            // DataAccessorName onto each entry, and the input and output loops below read that
            // value back from the same objects.
            var nodeTerminalInfos = this.GenerateIndexedTerminalInfo(node);
            var conversionSuccessful = true;

            //Only consider valid inputs and outputs with Direction fields
            var inputs = nodeTerminalInfos.Where(t => t.IsValid && t.Direction == NationalInstruments.SourceModel.Direction.Input);
            // These queries are deferred, so they are evaluated only after validation has filled
            // DataAccessorName on the shared entries.
            var outputs = nodeTerminalInfos.Where(t => t.IsValid && t.Direction == NationalInstruments.SourceModel.Direction.Output);

            var cache = context.ClassicConverter.ConversionEntry.PrimaryPackage.CompatibilityVICache;

            var mutation = _compatibilityVITarget.Mutation as NodeMutation;
            var cachedVI = await cache.TryGetCachedInliningVIAsync(context, node, _compatibilityVIName, _compatibilityVIPath);
            // When the cached VI is null or any terminal fails validation, nothing is merged and
            // the method falls through to the placeholder branch, so a partial inline never
            // reaches the diagram.
            if (cachedVI != null && ValidateConnectorPane(context, nodeTerminalInfos, mutation, cachedVI, nodeMutationTerminalMapper))
            {
                var loadedVI = cachedVI.LoadedVI;
                var terminalMapping = (TerminalMapping)context.TerminalMapping;
                var diagram = context.VirtualInstrument.CurrentDiagram;
                var bounds = new SMRect(node.Bounds.X, node.Bounds.Y, node.Bounds.Width, node.Bounds.Height);

                // The merge must come before the rewiring, because the terminal loops find their
                // data accessors only among the elements this merge added.
                var mergeResult = MergeCodeFromInliningVI(context, loadedVI, diagram, bounds);

                //Update all the outputs
                ConvertOutputTerminals(context, outputs, (TerminalMapping)context.TerminalMapping, mergeResult);

                //Update all the inputs
                await ConvertInputTerminalsAsync(context, inputs, terminalMapping, mergeResult, node);

                //Remove the remaining data accessors so as to keep the empty accessors with local variables in the classic VI            
                await CleanRemainingDataAccessorsAsync(context, node, cachedVI, mergeResult);
            }
            else
            {
                // When the flag is false the caller keeps the original node and only sees the
                // false result.
                if (replaceWithPlaceholderOnError)
                {
                    this.ReplaceWithPlaceholder(context, node);
                }

                conversionSuccessful = false;
            }

            return conversionSuccessful;
        }

        /// <summary>
        /// Initialize state to support conversion.
        /// </summary>
        /// <param name="context">The <see cref="BasicObjectConversionContext" />.</param>
        private void Initialize(BasicObjectConversionContext context)
        {
            // Only one target kind is handled per call. A target of any other type leaves both the
            // path and the name unset, and the cache lookup then receives nulls.
            if (_compatibilityVITarget is CompatibilityVIPathTarget)
            {
                // This is a conversion for a mutated node.
                var mappingManager = context.Host.GetSharedExportedValue<MappingManager>();

                // The mapping path is resolved relative to the default mapping location, and the
                // result is used only if it is absolute; otherwise the cast yields null.
                _compatibilityVIPath = LVPathHelper.CreateLVPath(mappingManager.DefaultMappingLocation).Combine((_compatibilityVITarget as CompatibilityVIPathTarget).Path) as AbsolutePath;
            }
            else if (_compatibilityVITarget is CompatibilityVINameTarget)
            {
                // This is a conversion for an unmutated node.
                _compatibilityVIName = (_compatibilityVITarget as CompatibilityVINameTarget).QualifiedName;
            }
        }

        /// <summary>
        /// Merge code from the inlined VI
        /// If the mutation is a Compatibility VI conversion with warning, a flat sequence structure is created to warp the inlined code.
        /// Otherwise the inlined code is directly pasted into the CG's workspace.
        /// </summary>
        /// <param name="context">The Basic Object Conversion Context</param>
        /// <param name="loadedVI">The loaded inlining VI</param>
        /// <param name="diagram">The VI's diagram into which the code is inserted/merged.</param>
        /// <param name="bounds">The position of the classic CG, translated into MBD space.</param>
        /// <returns>A result of the merge</returns>
        private MergeResult MergeCodeFromInliningVI(BasicObjectConversionContext context, VirtualInstrument loadedVI, Diagram diagram, SMRect bounds)
        {
            var hasWarning = _compatibilityVITarget.Warning != MappingTargetWarning.NoWarning;
            FlatSequence flatSequence = null;
            FlatSequenceDiagram flatSequenceDiagram = null;
            // A warning target wraps the inlined code in a single-frame flat sequence so the
            // warned code stays grouped. The warning message is logged once per converted node.
            if (hasWarning)
            {
                //Create a flat sequence to wrap the code; required according to mapping logic because of warning present
                flatSequence = context.VirtualInstrument.CreateNode<FlatSequence>();
                flatSequenceDiagram = new FlatSequenceDiagram();
                flatSequence.AddFrame(flatSequenceDiagram);
                // The structure must be placed before the copy, because the frame diagram's bounds
                // become the target origin for the copied nodes.
                context.VirtualInstrument.AddStructure(flatSequence, CalculateSequenceStructureBounds(loadedVI, bounds));
                _compatibilityVITarget.LogMappingTargetWarningMessage(context, _originalName);
            }

            ElementSelection copiedElementSelection = new ElementSelection();
            copiedElementSelection.SelectedElements.AddRange(loadedVI.BlockDiagram.Components);
            // Nodes are shifted inside the source VI before the merge script is serialized. With a
            // warning they land at the frame's origin, otherwise at the original node's origin.
            EnforceBoundsOnSelection(copiedElementSelection, hasWarning ? flatSequenceDiagram.Bounds : bounds, loadedVI.BlockDiagram);
            var copyMergeScript = copiedElementSelection.CopyMergeScript(context.Host, false);
            // The merge target is the sequence frame when there is a warning, otherwise the
            // caller's diagram.
            MergeResult mergeResult = new MergeScriptResolver(MergeScript.FromString(copyMergeScript, context.Host), context.Host).Merge(hasWarning ? (Element)flatSequenceDiagram : diagram);

            // Auto layout treats the whole sequence as one node with the original bounds. Without
            // a warning, every merged node is mapped to those same original bounds.
            UpdateOriginalBoundsForLayout(context, bounds, hasWarning ? Enumerable.Repeat(flatSequence, 1) : mergeResult.ElementsAdded.OfType<Node>());

            return mergeResult;
        }

        /// <summary>
        /// Calculates the bounds needed to completely enclose the given <see cref="VirtualInstrument"/> nodes
        /// in a flat sequence structure.
        /// </summary>
        /// <param name="loadedVI">The loaded VI containing the nodes to enclose.</param>
        /// <param name="originalBounds">The original bounds (3.4) of the CG that will eventually get replaced by the nodes from the loaded VI.</param>
        /// <returns>The bounds of the rectangle that encompasses all the nodes in the <paramref name="loadedVI"/>.</returns>
        private Rectangle CalculateSequenceStructureBounds(VirtualInstrument loadedVI, SMRect originalBounds)
        {
            // Data accessors are excluded because they are removed or replaced after the merge, so
            // the frame only has to enclose the real code.
            List<Node> nodes = loadedVI.BlockDiagram.
                Components.OfType<Node>()
                .ToList();
            nodes.RemoveWhere(node => node is DataAccessor);

            // If no nodes remain, min stays at int.MaxValue and max at int.MinValue, and the width
            // and height computed below come from those extremes rather than from any node.
            SMPoint minBounds = new SMPoint(int.MaxValue, int.MaxValue);
            SMPoint maxBounds = new SMPoint(int.MinValue, int.MinValue);

            foreach (Node node in nodes)
            {
                minBounds.X = Math.Min(minBounds.X, node.Bounds.Left);
                minBounds.Y = Math.Min(minBounds.Y, node.Bounds.Top);
                maxBounds.X = Math.Max(maxBounds.X, node.Bounds.Right);
                maxBounds.Y = Math.Max(maxBounds.Y, node.Bounds.Bottom);
            }

            // The frame sits 5 units up and left of the original node and adds 10 to each extent,
            // which gives a 5-unit margin on every side. For example, nodes spanning X 40 to 140
            // at an original X of 200 give a frame at X 195 with width 110.
            var sequenceBounds = new Rectangle(
                (int)originalBounds.X - 5,
                (int)originalBounds.Y - 5,
                (int)maxBounds.X - (int)minBounds.X + 10,
                (int)maxBounds.Y - (int)minBounds.Y + 10);

            return sequenceBounds;
        }

        /// <summary>
        /// Enforce the element selection to be at the diagram point of the original CG
        /// </summary>
        /// <param name="selection">the element selection</param>
        /// <param name="bounds">the node bounds of the element selection</param>
        /// <param name="sourceDiagram">the sourec diagram from which the element selection is copied from</param>
        private static void EnforceBoundsOnSelection(ElementSelection selection, SMRect bounds, Diagram sourceDiagram)
        {
            // Infinity is the neutral start for the minimum. If there are no nodes it stays
            // infinite, but then no node is moved.
            SMPoint bestPoint = new SMPoint(float.PositiveInfinity, float.PositiveInfinity);

            IEnumerable<Node> copiedNodes = selection.SelectedElements.OfType<Node>();

            // determine the top-left-most node
            foreach (var node in copiedNodes)
            {
                bestPoint.X = Math.Min(bestPoint.X, node.Bounds.Left);
                bestPoint.Y = Math.Min(bestPoint.Y, node.Bounds.Top);
            }

            // calculate the amount to move the nodes so that the top-left-most node lands at the diagram point
            SMPoint delta = new SMPoint(bounds.X - bestPoint.X, bounds.Y - bestPoint.Y);

            // the conversion context's transaction manger cannot be used here because the stale read assertion error will be hit
            // we need to create a new transaction to bypass the assertion
            using (var t = sourceDiagram.TransactionManager.BeginConversionTransaction($"Update bounds of Inlining code to match CG bounds", TransactionPurpose.Algorithmic))
            {
                foreach (var copiedNode in copiedNodes)
                {
                    // Only nodes are moved. Wires and other selected components keep their
                    // positions, and their layout is assumed to follow the nodes.
                    copiedNode.Bounds = copiedNode.Bounds.OffsetBy(delta);
                }

                t.Commit();
            }
        }

        /// <summary>
        /// Validates the connector panes between the original node and a cached converted inlining VI.
        /// </summary>
        /// <param name="context">The conversion context.</param>
        /// <param name="nodeTerminalInfos">Terminal info for the original node being returned.</param>
        /// <param name="mutation">Mutation for the node being converted.</param>
        /// <param name="cachedVI">The cached inlining VI.</param>
        /// <param name="nodeMutationTerminalMapper"></param>
        /// <returns>True if connector panes are valid, otherwise false.</returns>
        private bool ValidateConnectorPane(BasicObjectConversionContext context, List<InliningTerminalInfo> nodeTerminalInfos, NodeMutation mutation, CachedInliningVI cachedVI, NodeMutationTerminalMapper nodeMutationTerminalMapper)
        {
            var mappingErrors = ValidateCachedCompatibilityVI(nodeTerminalInfos, cachedVI, mutation, nodeMutationTerminalMapper);
            if (mappingErrors.Any())
            {
                // Every error is logged, not only the first, and either the path or the name will
                // be null depending on the target kind.
                mappingErrors.SafeForEach(error => ConversionEventSource.Log.ErrorValidatingCompatibilityVI(_compatibilityVIPath, _compatibilityVIName, error.Description));

                return false;
            }

            return true;
        }

        /// <summary>
        /// Clean up the remaining unused data accessors. If the data accessors are
        /// unused, they will be converted into placeholders and then into local/global variables. 
        /// This needs to be done to keep the empty accessors with local variables in the classic VI.   
        /// </summary>
        /// <param name="context">The Basic Object Conversion Context</param>
        /// <param name="node">The original node placed in the VI</param>
        /// <param name="cachedVI">The cached inlining VI</param>
        /// <param name="mergeResult">The result of merging the VI code with the VI being converted, used to determine which data accessor items to delete</param>
        private async Task CleanRemainingDataAccessorsAsync(BasicObjectConversionContext context, ClassicNode node, CachedInliningVI cachedVI, MergeResult mergeResult)
        {
            // Only accessors that came from the cached VI's containers and still have an owner are
            // removed. Accessors already deleted by the terminal loops no longer have an owner and
            // are skipped.
            var dataAccessorsToRemove = mergeResult.PrimaryElementsAdded.OfType<DataAccessor>().Where(p =>
                        p.HasOwner && cachedVI.DataAccessorContainers.Any(d => d.DataAccessor.DataItemName == p.DataItemName));

            foreach (var dataAccessorToRemove in dataAccessorsToRemove)
            {
                // Create constant if the data accessor is an output
                if (dataAccessorToRemove.Direction == NationalInstruments.SourceModel.Direction.Output)
                {
                    var item = dataAccessorToRemove.DataItem;
                    await ClassicConversionHelpers.CreateAndWireOrDockConstantToTerminalAsync(context,
                                                 item.DataType,
                                                 new Rectangle(node.Bounds.X, node.Bounds.Y, 0, 0),
                                                 dataAccessorToRemove.Terminal,
                                                 true, item.DefaultValue);
                }
                dataAccessorToRemove.Delete();
            }
        }

        /// <summary>
        /// For each classic and corresponding MBD input terminal, map the MBD terminal to the classic terminal and delete the placeholder accessor.
        /// Note that the input terminal is already mapped to its connected output terminal.
        /// </summary>
        /// <param name="context">The Basic Object Conversion Context</param>
        /// <param name="inputs">The classic input terminals</param>
        /// <param name="terminalMapping">The Terminal mapping table</param>
        /// <param name="mergeResult">The result of merging the VI code with the VI being converted, used to determine the data accessors to delete and their wires</param>
        /// <param name="node">The original node placed in the VI</param>
        private async Task ConvertInputTerminalsAsync(BasicObjectConversionContext context, IEnumerable<InliningTerminalInfo> inputs, TerminalMapping terminalMapping, MergeResult mergeResult, ClassicNode node)
        {
            foreach (var inputTerminal in inputs)
            {
                // The lookup relies on validation having set DataAccessorName for every input. A
                // missing match would yield null and throw on the next line.
                var dataAccessor = mergeResult.PrimaryElementsAdded.OfType<DataAccessor>().FirstOrDefault(added => added.DataItem.Name.Equals(inputTerminal.DataAccessorName, StringComparison.Ordinal));
                var firstWireForRemove = dataAccessor.Terminal.ConnectedWireTerminal?.Wire;
                // The other end of the accessor's wire. When it is non-null, code inside the
                // compatibility VI consumes this input.
                var secondWireTerminal = firstWireForRemove?.WireTerminals.FirstOrDefault(t => t != dataAccessor.Terminal.ConnectedWireTerminal);

                // Dangling data accessor
                if (secondWireTerminal != null)
                {
                    //Create default constant for the data accessor.
                    if (inputTerminal.OwnerSignal == null)
                    {
                        var item = dataAccessor.DataItem;
                        await ClassicConversionHelpers.CreateAndWireOrDockConstantToTerminalAsync(
                            context, item.DataType,
                            new Rectangle(node.Bounds.X, node.Bounds.Y, 0, 0),
                            dataAccessor.Terminal, true, item.DefaultValue);
                    }
                    //There is no constant needed, instead we need to map the input terminal of the classic node to a terminal of a "conversion node" created for this data accessor.
                    // Consider the example where the input is a shift register: /*data accessor to be processed in this "if" block* /->SR->SR->/*sibling data accessor*/
                    else
                    {
                        var temporaryConversionNode = CreateTemporaryConversionNodeForDataAccessor(dataAccessor);
                        context.TemporaryConversionNodes.Add(temporaryConversionNode);
                        // The classic input is mapped to the temporary node's input, so the signal
                        // that fed the classic terminal later drives the inlined code through it.
                        terminalMapping.CreateTerminalMapping(inputTerminal.Terminal, temporaryConversionNode.InputTerminal);
                    }
                }
                // If the original terminal was wired
                else if (inputTerminal.OwnerSignal != null)
                {
                    // Remove signal from old terminal
                    inputTerminal.OwnerSignal.Terminals.Remove(inputTerminal.Terminal);
                    // The inlined code does not use this input, so the classic terminal is
                    // detached from its signal and will not be mapped or wired.
                    inputTerminal.OwnerSignal = null;
                }

                // The accessor is deleted only after its wire's far end has been captured or
                // rewired above.
                dataAccessor.Delete();

                // Clean up wires
                firstWireForRemove?.RemoveDanglingSegments();
            }
        }

        /// <summary>
        /// For each classic and corresponding MBD output terminal, map the classic terminal to the MBD non placeholder accessor, which is now the driving mechanism of the MBD output terminals
        /// The classic output terminal then drives whatever the dangling data accessor drives.
        /// </summary>
        /// <param name="context">The Basic Object Conversion Context</param>
        /// <param name="outputs">The classic output terminals</param>
        /// <param name="terminalMapping">The Terminal mapping table</param>
        /// <param name="mergeResult">The result of merging the VI code with the VI being converted, used to determine the data accessors and their wires</param>
        private void ConvertOutputTerminals(BasicObjectConversionContext context, IEnumerable<InliningTerminalInfo> outputs, TerminalMapping terminalMapping, MergeResult mergeResult)
        {
            foreach (var outputTerminal in outputs)
            {
                // As with inputs, this depends on validation having set DataAccessorName. Without
                // it the accessor is null and the next line throws.
                var dataAccessor = mergeResult.PrimaryElementsAdded.OfType<DataAccessor>().FirstOrDefault(added => added.DataItem.Name.Equals(outputTerminal.DataAccessorName, StringComparison.Ordinal));
                var wire = dataAccessor.Terminal.ConnectedWireTerminal?.Wire;
                var secondWirableTerminal = wire?.WireTerminals.FirstOrDefault(t => t != dataAccessor.Terminal.ConnectedWireTerminal);

                // The compatibility VI output data accessor is no longer a placeholder and is now driving the output terminals
                if (secondWirableTerminal != null)
                {
                    // If the original terminal was wired
                    if (outputTerminal.OwnerSignal != null)
                    {
                        var temporaryConversionNode = CreateTemporaryConversionNodeForDataAccessor(dataAccessor);
                        context.TemporaryConversionNodes.Add(temporaryConversionNode);
                        // The classic output terminal is mapped to the temporary node's output, so
                        // whatever the classic terminal drove is now fed by the inlined code.
                        terminalMapping.CreateTerminalMapping(outputTerminal.Terminal, temporaryConversionNode.OutputTerminal);
                    }
                    // The terminal is unwired but has a connected new output data accessor (which needs to be deleted)
                    else if (secondWirableTerminal.Wire != null)
                    {
                        // An unwired classic output has no consumer, so the wire from the inlined
                        // code into the accessor is deleted along with it.
                        secondWirableTerminal.Wire.DeleteWire();
                    }
                }
                dataAccessor.Delete();
            }
        }

        /// <summary>
        /// Replaces the node to be converted with a placeholder
        /// </summary>
        /// <param name="context">The Basic Object Conversion Context</param>
        /// <param name="node">The classic node to be replaced with a placeholder</param>
        private void ReplaceWithPlaceholder(BasicObjectConversionContext context, ClassicNode node)
        {
            string functionName = _originalName;
            ConversionMessage message = ConversionMessageFactory.ErrorResolvingSubVI(functionName);
            // Logging happens before the node is replaced, so the failure is recorded even if the
            // replacement does not complete.
            ConversionEventSource.Log.FailedToLoadOrValidateCompatibilityVI(_compatibilityVIPath, _compatibilityVIName);
            node.ReplaceWithPlaceholderNode(context, functionName, message);
        }

        /// <summary>
        /// Updates the ConversionContext's <see cref="AutoLayoutContext"/> with the newly
        /// determined bounds of the copied nodes from merging the inlined VI into the target VI.
        /// The <see cref="AutoLayoutContext"/> stores a mapping from <see cref="CLOSID"/>
        /// to <see cref="SMRect"/> so we must map the bounds to all the CLOSIDs of the copied nodes.
        /// </summary>
        /// <param name="context">The Basic Object Conversion Context.</param>
        /// <param name="newNodeBounds">The new bounds for the copied nodes in the inlined VI.</param>
        /// <param name="copiedNodes">The copied nodes from the inlined VI</param>
        private void UpdateOriginalBoundsForLayout(BasicObjectConversionContext context, SMRect newNodeBounds, IEnumerable<Node> copiedNodes)
        {
            foreach (var node in copiedNodes)
                context.AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(node.Identifier, newNodeBounds);
        }
        
        /// <summary>
        /// Create a temporary conversion node and wire to one of its terminal so that the data accessor can be removed
        /// without breaking down of the compatibility VI's data flow.
        /// </summary>
        /// <param name="dataAccessor">The data accessor that is dangling or is going to be converted to a variable.</param>
        /// <returns>The "converted" node for the data accessor being processed.</returns>
        private TemporaryConversionNode CreateTemporaryConversionNodeForDataAccessor(DataAccessor dataAccessor)
        {
            var replacementTerminal = dataAccessor.Terminal;

            // The temporary node is placed at the accessor's hotspot and takes over its wire
            // before the accessor is deleted, so the data flow inside the merged code stays
            // connected.
            var node = new TemporaryConversionNode(replacementTerminal.HotspotDiagramPoint.Point);
            dataAccessor.OwningDiagram.AddNode(node);

            NodeTerminal mappedTerminal;
            // The temporary node uses the terminal with the same direction as the accessor's
            // terminal, so the wire end it takes over keeps its direction.
            if (replacementTerminal.Direction == NationalInstruments.SourceModel.Direction.Input)
                mappedTerminal = node.InputTerminal;
            else
                mappedTerminal = node.OutputTerminal;

            if (replacementTerminal.ConnectedWireTerminal != null)
            {
                // Both sides of the link must be set. Otherwise the wire terminal would still
                // point at the accessor's terminal, which is deleted afterwards.
                mappedTerminal.ConnectedWireTerminal = replacementTerminal.ConnectedWireTerminal;

                // The above statement sets the ConnectedWireTerminal to the target terminal
                // we must set the target terminals connected WireableTerminal to the new mapped terminal
                mappedTerminal.ConnectedWireTerminal.ConnectedWireableTerminal = mappedTerminal;
            }
            return node;
        }

        /// <summary>
        /// Validates the CachedInliningVI.
        /// </summary>
        /// <param name="terminalInfos">IEnumerable of NodeTerminalsInfo.</param>
        /// <param name="cachedVI">The cached inlining vi.</param>
        /// <param name="mutation">The mutation from cpf.</param>
        /// <param name="nodeMutationTerminalMapper"></param>
        /// <returns>Enumerable of the validation errors.</returns>
        internal static IEnumerable<InliningValidationError> ValidateCachedCompatibilityVI(List<InliningTerminalInfo> terminalInfos, CachedInliningVI cachedVI, NodeMutation mutation, NodeMutationTerminalMapper nodeMutationTerminalMapper)
        {
            var errors = new List<InliningValidationError>();

            // Without a mapper, every terminal is matched by its own name. With one, a terminal
            // whose index is found uses the mapped name instead.
            var terminalPairs = nodeMutationTerminalMapper?.GetTerminalPairs();

            foreach (var terminalInfo in terminalInfos.Where(t => (t.Direction == NationalInstruments.SourceModel.Direction.Input || t.Direction == NationalInstruments.SourceModel.Direction.Output)))
            {
                // FirstOrDefault on key-value pairs returns a default pair with a null value when
                // no index matches, so the ?? falls back to the terminal's own name.
                var mutatedName = terminalPairs?.FirstOrDefault(kvp => kvp.Key == terminalInfo.Index).Value ?? terminalInfo.TerminalName;

                var container = cachedVI.DataAccessorContainers.FirstOrDefault(d => d.OriginalName == mutatedName);
                // This fills in the name, or null, on the shared info objects. That side effect is
                // what the converter's later terminal loops depend on.
                terminalInfo.DataAccessorName = container?.DataAccessor.DataItemName;

                if (terminalInfo.DataAccessorName != null)
                {
                    // The expected accessor direction is the opposite of the terminal's. A classic
                    // input is fed into the VI through an output accessor, and a classic output is
                    // read from an input accessor.
                    errors.AddRange(ValidateDataItem(
                        cachedVI.LoadedVI,
                        terminalInfo.DataAccessorName,
                        terminalInfo.Direction == NationalInstruments.SourceModel.Direction.Input ?
                            NationalInstruments.SourceModel.Direction.Output :
                            NationalInstruments.SourceModel.Direction.Input));
                }
                else
                {
                    errors.Add(GetDataItemNotFound(terminalInfo.TerminalName));
                }
            }

            return errors;
        }

        /// <summary>
        /// Generate a list of indexed terminal info for a node
        /// </summary>
        /// <param name="node">The node to generate terminal info for.</param>
        /// <returns>List of TerminalInfo.</returns>
        internal virtual List<InliningTerminalInfo> GenerateIndexedTerminalInfo(ClassicNode node)
        {
            // The index is taken before filtering, so it stays the terminal's position among all
            // of the node's terminals and matches the mapper's keys.
            return node.Terminals.Select((terminal, index) => new InliningTerminalInfo(terminal, index)).Where(p => p.IsValid).ToList();
        }

        internal static IEnumerable<InliningValidationError> ValidateDataItem(VirtualInstrument vi, string dataItemName, NationalInstruments.SourceModel.Direction direction)
        {
            List<InliningValidationError> listErrors = new List<InliningValidationError>();
            // Newlines in the name are compared as spaces, so a multi-line terminal name matches a
            // single-line data item name.
            var dataItem = vi.DataItems.FirstOrDefault(di => di.Name == dataItemName.Replace('\n', ' '));

            if (dataItem == null)
            {
                listErrors.Add(GetDataItemNotFound(dataItemName));
                return listErrors;
            }

            DataAccessor dataAccessor;
            // The item must have exactly one accessor. Zero or several are both reported with the
            // same error, and the remaining checks are skipped.
            if (!dataItem.DataAccessors.TryGetSingleElement(out dataAccessor))
            {
                listErrors.Add(GetDataItemHasMultipleDataAccessors(dataItemName));
                return listErrors;
            }

            if (dataAccessor.OwningDiagram != vi.BlockDiagram)
            {
                listErrors.Add(GetDataAccessorNotOnRootDiagram(dataItemName));
            }

            if (dataAccessor.Direction != direction)
            {
                listErrors.Add(GetDataAccessorUnexpectedDirection(dataItemName));
            }

            // An input accessor is the one that receives the VI's result. If it is unwired, the
            // classic output would have no source.
            if (dataAccessor.Direction == NationalInstruments.SourceModel.Direction.Input && dataAccessor.Terminal.Connected == false)
            {
                listErrors.Add(GetDataAccessorOutputNotWired(dataItemName));
            }

            return listErrors;
        }

        private static InliningValidationError GetDataItemNotFound(string dataItemName)
        {
            return new InliningValidationError(InliningValidationErrorID.DataItemNotFound, string.Format(CultureInfo.InvariantCulture, "Could not find required DataItem named \"{0}\".", dataItemName));
        }

        private static InliningValidationError GetDataItemHasMultipleDataAccessors(string dataItemName)
        {
            return new InliningValidationError(InliningValidationErrorID.DataItemHasMultipleDataAccessors, string.Format(CultureInfo.InvariantCulture, "DataItem {0} does not have exactly one DataAccessor.", dataItemName));
        }

        private static InliningValidationError GetDataAccessorNotOnRootDiagram(string dataItemName)
        {
            return new InliningValidationError(InliningValidationErrorID.DataAccessorNotOnRootDiagram,  string.Format(CultureInfo.InvariantCulture, "DataAccessor for {0} is not on root diagram.", dataItemName));
        }

        private static InliningValidationError GetDataAccessorUnexpectedDirection(string dataItemName)
        {
            return new InliningValidationError(InliningValidationErrorID.DataAccessorUnexpectedDirection, string.Format(CultureInfo.InvariantCulture, "DataAccessor for {0} does not have the expected direction.", dataItemName));
        }

        private static InliningValidationError GetDataAccessorOutputNotWired(string dataItemName)
        {
            return new InliningValidationError(InliningValidationErrorID.DataAccessorOutputNotWired, string.Format(CultureInfo.InvariantCulture, "Output DataAccessor for {0} is not wired.", dataItemName));
        }
    }
}
