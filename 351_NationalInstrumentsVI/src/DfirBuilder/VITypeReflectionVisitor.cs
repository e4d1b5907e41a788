/*
 * Copies the results of DFIR type propagation back onto the source model of a VI: terminal data
 * types and usages, array ranks, vertical chunk counts, case ranges, disable-structure frames,
 * property items and event types. A pass starts at VisitVirtualInstrument, which clears earlier
 * messages in this class's category, visits data items, copies the thrall map and then visits the
 * block diagram. VisitDiagram first swaps in replacement nodes and then visits nodes and wires,
 * while VisitStructure descends into border nodes and nested diagrams. Each node visit finds its
 * DFIR counterpart through the shared DfirVIModelMap, reshapes the source node to match and maps
 * new terminals. When no counterpart exists, the node gets an error message in
 * TypeReflectionErrorsCategory.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using Message = NationalInstruments.SourceModel.Message;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;
using MessageDescriptor = NationalInstruments.SourceModel.MessageDescriptor;
using NationalInstruments.Dfir.Plugin;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;
using EventStructure = NationalInstruments.Dfir.EventStructure;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.DfirBuilder
{
    /// <summary>
    /// Visitor for reflecting the types of a diagram into the source model.
    /// </summary>
    public class VITypeReflectionVisitor : VirtualInstrumentVisitor
    {
        /// <summary>
        /// The category to use when reporting typing related messages.
        /// </summary>
        protected static readonly string TypeReflectionErrorsCategory = "NationalInstruments.VI.DfirBuilder.VITypeReflectionVisitor";

        #region methods

        #region constructor methods

        /// <summary>
        /// Links source model elements and terminals to their DFIR nodes and terminals. It is set
        /// once in the constructor and never replaced. The visitor reads it in both directions and
        /// also writes to it through MapTerminal and RemapTerminal when reshaping a node creates
        /// terminals that had no DFIR partner yet.
        /// </summary>
        private readonly DfirVIModelMap _modelMap;

        /// <summary>
        /// Constructor for VITypeReflectionVisitor that takes a DfirVIModelMap.
        /// </summary>
        /// <param name="map">A DfirVIModelMap associated with a source model that will be visited by this visitor.</param>
        public VITypeReflectionVisitor(DfirVIModelMap map)
        {
            // A null map fails here, so ModelMap can be used without null checks in every visit
            // method.
            Verifier.VerifyArgumentIsNotNull(map, "map");
            _modelMap = map;
        }

        /// <summary>
        /// Model map used by the visitor. Map
        /// </summary>
        protected DfirVIModelMap ModelMap
        {
            get { return _modelMap; }
        }
        #endregion constructor methods

        /// <summary>
        /// The type is written before the usage, and both values come from the same DFIR terminal.
        /// Callers that need only one of the two use ReflectTerminalType or ReflectTerminalUsage
        /// directly.
        /// </summary>
        private static void ReflectTerminalTypeAndUsage(NationalInstruments.Dfir.Terminal dfirTerminal,
            NationalInstruments.SourceModel.Terminal sourceModelTerminal)
        {
            ReflectTerminalType(dfirTerminal, sourceModelTerminal);

            ReflectTerminalUsage(dfirTerminal, sourceModelTerminal);
        }

        private static void ReflectTerminalType(NationalInstruments.Dfir.Terminal dfirTerminal,
            NationalInstruments.SourceModel.Terminal sourceModelTerminal)
        {
            // The type is written only when the two types differ, so a terminal whose type already
            // matches is left untouched.
            if (!sourceModelTerminal.DataType.Equals(dfirTerminal.DataType))
            {
                sourceModelTerminal.DataType = dfirTerminal.DataType;
            }
        }

        private static void ReflectTerminalUsage(NationalInstruments.Dfir.Terminal dfirTerminal,
            NationalInstruments.SourceModel.Terminal sourceModelTerminal)
        {
            // Unlike the type, the usage is always assigned, even when it is unchanged. It is
            // translated from the DFIR usage enumeration to the source model one by
            // MocReflector.TranslateTerminalUsage.
            sourceModelTerminal.Usage = MocReflector.TranslateTerminalUsage(dfirTerminal.Usage);
        }

        /// <summary>
        /// Reflect DFIR terminal data type on Source Model terminals for a given node.
        /// This also reflects terminal usage.
        /// </summary>
        /// <param name="node">Source Model node.</param>
        protected internal virtual void ReflectTerminalsTypesAndUsages(NationalInstruments.SourceModel.Connectable node)
        {
            // Walks every source terminal of the node. A terminal with no DFIR partner, where
            // TryGetDfirTerminal returns null, is skipped and keeps its current type and usage, so
            // partly mapped nodes are reflected as far as the map allows. The method is virtual so
            // derived visitors can change how a whole node's terminals are reflected.
            foreach (var sourceModelTerminal in node.Terminals)
            {
                var dfirTerminal = this.ModelMap.TryGetDfirTerminal(sourceModelTerminal);
                if (dfirTerminal != null)
                {
                    ReflectTerminalTypeAndUsage(dfirTerminal, sourceModelTerminal);
                }
            }
        }

        /// <summary>
        /// Same walk as ReflectTerminalsTypesAndUsages, but only the usage is copied. Literal and
        /// RegisterForEvents use it because their types are either left alone or set elsewhere.
        /// </summary>
        private void ReflectTerminalsUsages(NationalInstruments.SourceModel.Connectable node)
        {
            foreach (var sourceModelTerminal in node.Terminals)
            {
                var dfirTerminal = this.ModelMap.TryGetDfirTerminal(sourceModelTerminal);
                if (dfirTerminal != null)
                {
                    ReflectTerminalUsage(dfirTerminal, sourceModelTerminal);
                }
            }
        }

        /// <summary>
        /// Visitor implementation for ArrayIndex.
        /// </summary>
        /// <param name="arrayIndex">ArrayIndex element selected for visit.</param>
        public override void VisitArrayIndex(NationalInstruments.VI.SourceModel.ArrayIndex arrayIndex)
        {
            // The as cast yields null both when the map has no DFIR node and when the DFIR node is
            // of another type. Either case leads to the error message in the else branch.
            var arrayIndexNode = this.ModelMap.GetDfirNode(arrayIndex) as NationalInstruments.Dfir.ArrayIndexNode;
            if (arrayIndexNode != null)
            {
                int gridRank = arrayIndex.Rank;
                int wireableRank = arrayIndexNode.NumberOfDimensions;
                // The source grid keeps its own Rank and the DFIR node knows the propagated number
                // of dimensions. Only a difference triggers any change.
                if (gridRank != wireableRank)
                {
                    // Setting Rank resizes the source node. The index terminals for the dimensions
                    // from the old rank upward exist only after this assignment, which is why the
                    // mapping loop below comes after it.
                    arrayIndex.Rank = wireableRank;
                    // Only growth needs new mappings, because shrinking removes terminals instead
                    // of adding them. Example: grid rank 1, DFIR rank 3, VerticalChunkCount 2 maps
                    // the index terminals (0,1), (0,2), (1,1) and (1,2). A drop from 3 to 1 maps
                    // nothing.
                    if (gridRank < wireableRank)
                    {
                        for (int vIndex = 0; vIndex < arrayIndex.VerticalChunkCount; vIndex++)
                        {
                            for (int i = gridRank; i < wireableRank; i++)
                            {
                                this.ModelMap.MapTerminal(arrayIndex.GetIndexTerminal(vIndex, i), arrayIndexNode.GetIndexTerminal(vIndex, i));
                            }
                        }
                    }
                }
                // The base visit runs after the resize and mapping, so what it does sees the new
                // rank and the new terminal links. In the error branch it is not called at all.
                base.VisitArrayIndex(arrayIndex);
            }
            else
            {
                // The message names the node through the localized format string and uses this
                // class's category, so the next pass clears it.
                arrayIndex.ReportMessage(new Message(arrayIndex, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, arrayIndex)));
            }
        }

        /// <summary>
        /// Visitor implementation for ArraySubset.
        /// </summary>
        /// <param name="arraySubset">ArraySubset element selected for visit.</param>
        public override void VisitArraySubset(NationalInstruments.VI.SourceModel.ArraySubset arraySubset)
        {
            // ArraySubset has one index and one length terminal per dimension and no vertical
            // chunks, so there is a single loop over the added dimensions.
            var arraySubsetNode = this.ModelMap.GetDfirNode(arraySubset) as NationalInstruments.Dfir.ArraySubsetNode;
            if (arraySubsetNode != null)
            {
                int gridRank = arraySubset.Rank;
                int wireableRank = arraySubsetNode.NumberOfDimensions;
                if (gridRank != wireableRank)
                {
                    // Raising Rank creates the new index and length terminals that the loop below
                    // maps. Example: rank 1 to rank 3 maps index and length terminals 1 and 2,
                    // four mappings in all.
                    arraySubset.Rank = wireableRank;
                    if (gridRank < wireableRank)
                    {
                        for (int i = gridRank; i < wireableRank; i++)
                        {
                            this.ModelMap.MapTerminal(arraySubset.GetIndexTerminal(i),
                                arraySubsetNode.GetIndexTerminal(i));

                            this.ModelMap.MapTerminal(arraySubset.GetLengthTerminal(i),
                                arraySubsetNode.GetLengthTerminal(i));
                        }
                    }
                }
                base.VisitArraySubset(arraySubset);
            }
            else
            {
                arraySubset.ReportMessage(new Message(arraySubset, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, arraySubset)));
            }
        }

        /// <summary>
        /// Visitor implementation for BuildArray.
        /// </summary>
        /// <param name="buildArray">BuildArray element selected for visit.</param>
        public override void VisitBuildArray(NationalInstruments.VI.SourceModel.BuildArray buildArray)
        {
            // Here the base visit runs first, and the concatenate mode is reflected afterwards
            // from the DFIR node.
            base.VisitBuildArray(buildArray);
            
            var buildArrayFunction = this.ModelMap.GetDfirNode(buildArray) as BuildArrayNode;
            if (buildArrayFunction != null)
            {

                // ConcatenateInputs passes true and BuildInputs passes false as the first
                // argument. Any other value of ConcatenateInputsMode leaves the mode as it was.
                // Both branches pass the same GetCanBuildArray and GetCanConcatenateInputs
                // results.
                switch (buildArrayFunction.ConcatenateInputsMode)
                {
                    case BuildArrayNode.ConcatenateInputsModeResult.ConcatenateInputs:
                        buildArray.ReflectMode(true, buildArrayFunction.GetCanBuildArray(), buildArrayFunction.GetCanConcatenateInputs());
                        break;
                    case BuildArrayNode.ConcatenateInputsModeResult.BuildInputs:
                        buildArray.ReflectMode(false, buildArrayFunction.GetCanBuildArray(), buildArrayFunction.GetCanConcatenateInputs());
                        break;
                }
            }
            else
            {
                buildArray.ReportMessage(new Message(buildArray, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, buildArray)));
            }
        }

        /// <summary>
        /// Visitor implementation for BuildCluster.
        /// </summary>
        /// <param name="buildCluster">BuildCluster element selected for visit.</param>
        public override void VisitBuildCluster(NationalInstruments.VI.SourceModel.BuildCluster buildCluster)
        {
            // The base visit runs first, so the special case below overrides whatever it reflected
            // onto element terminal 1.
            base.VisitBuildCluster(buildCluster);
            
            if (this.ModelMap.GetDfirNode(buildCluster) is BuildClusterNode)
            {
                // This reconfigures the BuildCluster node in the case the node is empty.
                // If it is empty, we want to disconnect the input, allow polymorphism on the
                // terminal, and report the node in an error state due to being incomplete.
                if (buildCluster.InputTerminals.HasExactly(2) && !buildCluster.GetElementInTerminal(1).Connected)
                {
                    // Usage and type are written straight onto the source terminal after the base
                    // visit, so for this case the DFIR-reflected values on terminal 1 do not
                    // survive the visit.
                    buildCluster.GetElementInTerminal(1).Usage = NationalInstruments.CommonModel.TerminalUsage.InputData;
                    buildCluster.GetElementInTerminal(1).DataType = SolvaNia.Void;
                }
            }
            else
            {
                buildCluster.ReportMessage(new Message(buildCluster, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    String.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, buildCluster)));
            }
        }

        /// <summary>
        /// Visitor implementation for CaseStructure.
        /// </summary>
        /// <param name="caseStructure">CaseStructure element selected for visit.</param>
        public override void VisitCaseStructure(NationalInstruments.VI.SourceModel.CaseStructure caseStructure)
        {
            // The selector type is captured before the base visit and compared after it. If it did
            // not change, the method returns before touching ranges or the default case, so those
            // are re-reflected only when propagation changed the selector type.
            var selectorTypeOld = caseStructure.SelectorType;
            base.VisitCaseStructure(caseStructure);
            var selectorTypeNew = caseStructure.SelectorType;
            if (selectorTypeOld.Equals(selectorTypeNew))
                return;

            //
            // Reflect case diagram ranges.
            //
            var dfirCaseNode = this.ModelMap.GetDfirNode(caseStructure) as NationalInstruments.Dfir.CaseStructure;
            if (dfirCaseNode != null)
            {
                foreach (var nestedDiagram in caseStructure.NestedDiagrams)
                {
                    // Each nested source diagram is matched to its own DFIR diagram. A missing
                    // match reports an error on that diagram alone, and the other diagrams are
                    // still processed.
                    var dfirDiagram = this.ModelMap.GetDfirNode(nestedDiagram) as NationalInstruments.Dfir.Diagram;
                    if (dfirDiagram != null)
                    {
                        // Keeps only the selector ranges whose DiagramIndex equals this DFIR
                        // diagram's Index. The LINQ query is lazy, so the Ranges setter receives a
                        // query that runs when it is enumerated. The explicit cast throws
                        // InvalidCastException if a nested diagram is not a CaseDiagram.
                        var ranges = dfirCaseNode.Selector.Ranges.Where(range => range.DiagramIndex == dfirDiagram.Index).Select(range=>range.Range);
                        ((NationalInstruments.VI.SourceModel.CaseDiagram)nestedDiagram).Ranges = ranges;
                    }
                    else
                    {
                        nestedDiagram.ReportMessage(new Message(nestedDiagram, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                            string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, nestedDiagram)));
                    }
                }

                // Set the default diagram.

                int defaultDiagramIndex = dfirCaseNode.Selector.DefaultDiagramIndex;
                // A negative DefaultDiagramIndex means the selector has no default case, and
                // DefaultCase is then left as it is. Otherwise the index selects a DFIR diagram,
                // which is mapped back to its source CaseDiagram.
                if (defaultDiagramIndex >= 0)
                {
                    var defaultDiagram = dfirCaseNode.Diagrams[defaultDiagramIndex];
                    var caseSourceDiagram = this.ModelMap.GetModelElement(defaultDiagram) as VI.SourceModel.CaseDiagram;

                    // Update the case structure to use the default diagram.
                    if (caseSourceDiagram != null && caseSourceDiagram != caseStructure.DefaultCase)
                    {
                        // DefaultCase is assigned only when the mapped diagram exists and differs
                        // from the current one, which avoids a redundant write.
                        caseStructure.DefaultCase = caseSourceDiagram;
                        return;
                    }
                }
            }
            else
            {
                caseStructure.ReportMessage(new Message(caseStructure, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, caseStructure)));
            }
        }

        /// <summary>
        /// Visitor implementation for Connectable.
        /// </summary>
        /// <param name="connectable">Connectable element selected for visit.</param>
        public override void VisitConnectable(NationalInstruments.SourceModel.Connectable connectable)
        {
            // The base visit runs first, then every terminal of the node gets its DFIR type and
            // usage. Unmapped terminals keep their values.
            base.VisitConnectable(connectable);

            this.ReflectTerminalsTypesAndUsages(connectable);
        }

        /// <summary>
        /// Visitor implementation for ConcatenateStrings.
        /// </summary>
        /// <param name="concatenateStrings">ConcatenateStrings element selected for visit.</param>
        public override void VisitConcatenateStrings(NationalInstruments.VI.SourceModel.ConcatenateStrings concatenateStrings)
        {
            base.VisitConcatenateStrings(concatenateStrings);

            if (this.ModelMap.GetDfirNode(concatenateStrings) is ConcatenateStringsNode)
            {
                // This reconfigures the ConcatenateStrings node in the case the node is empty.
                // If it is empty, we want to disconnect the input, allow polymorphism on the
                // terminal, and report the node in an error state due to being incomplete.
                if (concatenateStrings.InputTerminals.HasExactly(2) && concatenateStrings.GetStringInTerminal(1).Connected)
                {
                    concatenateStrings.GetStringInTerminal(1).Usage = NationalInstruments.CommonModel.TerminalUsage.InputData;
                    concatenateStrings.GetStringInTerminal(1).DataType = SolvaNia.String;
                }
            }
            else
            {
                concatenateStrings.ReportMessage(new Message(concatenateStrings, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    String.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, concatenateStrings)));
            }
        }

        /// <summary>
        /// Visitor implementation for CallParentMethod.
        /// </summary>
        /// <param name="callParentMethod">CallParentMethod element selected for visit.</param>
        public override void VisitCallParentMethod(VI.SourceModel.CallParentMethod callParentMethod)
        {
            // Call Parent Method has no terminal restructuring step. It goes straight to the
            // common method-call check and node visit.
            VisitMethodCallLikeNode(callParentMethod);
        }

        /// <summary>
        /// Visitor implementation for DataItem.
        /// </summary>
        /// <param name="dataItem">DataItem element selected for visit.</param>
        public override void VisitDataItem(MocCommon.SourceModel.DataItem dataItem)
        {
            // Data items are not nodes, so neither base nor terminal reflection applies. Only the
            // data type and the compiled name are copied, each one only when it differs, and no
            // error is reported here.
            var dfirDataItem = this.ModelMap.GetDfirDataItem(dataItem);

            if (!dataItem.DataType.Equals(dfirDataItem.DataType))
            {
                dataItem.DataType = dfirDataItem.DataType;
            }
            if (dataItem.CompiledName != dfirDataItem.CompiledName)
            {
                dataItem.CompiledName = dfirDataItem.CompiledName;
            }
        }

        /// <summary>
        /// Visitor implementation for plugin nodes. This method is used to propagate type information
        /// from the DFIR representation back to the SourceModel when a plugin node decomposes.
        /// </summary>
        public void VisitDecomposedPluginNode(NationalInstruments.SourceModel.Node pluginNode)
        {
            // The decomposition terminal associator links the plugin node's terminal identifiers
            // to the DFIR terminals the node decomposed into.
            var dfirNode = ModelMap.GetDfirNode(pluginNode);
            var associators = ModelMap.GetDecompositionTerminalAssociator(dfirNode);
            bool nodeProblem;
            bool terminalProblem;
            // Inputs must be reflected before outputs, because CopyPluginNodeOutputTypes can fall
            // back to the type of an associated source input terminal and so reads what this call
            // wrote. The two problem flags are filled by this call.
            CopyPluginNodeInputTerminalTypesAndErrors(pluginNode, associators, out nodeProblem, out terminalProblem);
            CopyPluginNodeOutputTypes(pluginNode, associators);
        }

        /// <summary>
        /// Flattens terminals into the terminals of nodes that are still on the graph. A terminal
        /// whose parent is an IDecomposeImplementation that is off the graph is swapped,
        /// recursively, for the terminals its parent's associator gives for its identifier. Other
        /// terminals are kept. Example: T on off-graph A maps to T1 on a graph node and T2 on
        /// off-graph C, and T2 maps to T3, giving [T1, T3].
        /// </summary>
        private List<Terminal> GetLowestLevelTerminals(IEnumerable<Terminal> initialList, List<Terminal> finalList = null)
        {
            if (finalList == null)
            {
                // One list is created by the outermost call and passed down the recursion, so
                // every level appends to the same result. An empty initial list returns an empty
                // list.
                finalList = new List<Terminal>();
            }
            foreach (var terminal in initialList)
            {
                var diagramElement = terminal.ParentNode as IDecomposeImplementation;
                if (diagramElement != null && !terminal.ParentNode.IsOnGraph())
                {
                    GetLowestLevelTerminals(ModelMap.GetDecompositionTerminalAssociator(terminal.ParentNode).GetAssociatedTerminalsByIdentifier(terminal.Identifier), finalList);
                }
                else
                {
                    finalList.Add(terminal);
                }
            }
            return finalList;
        }

        private void CopyPluginNodeInputTerminalTypesAndErrors(NationalInstruments.SourceModel.Node pluginNode, DecompositionTerminalAssociator associator, out bool nodeProblem, out bool terminalProblem)
        {
            // Collects the lowest-level DFIR terminals reachable from all of the plugin's outputs.
            // The HashSet keeps each terminal once, even if several outputs lead to it. The set is
            // then handed to the helper that picks which DFIR terminal reflects each input.
            var terminalsFromOutputTerminals = new HashSet<Terminal>();
            foreach (var outputTerminal in pluginNode.OutputTerminals)
            {
                var terminalsFromOutput = associator.GetAssociatedTerminalsByIdentifier(outputTerminal.TerminalIdentifier);
                terminalsFromOutputTerminals.AddRange(GetLowestLevelTerminals(terminalsFromOutput));
            }
            // Both out flags must be assigned before returning. They start false here, and the
            // helper may set them through ref for any input.
            nodeProblem = false;
            terminalProblem = false;
            foreach (var terminal in pluginNode.InputTerminals)
            {
                var dfirTerminalForInput = PluginNodeReflectionHelper.GetPluginNodeInputTerminalForReflection(terminal.TerminalIdentifier, ModelMap, associator, terminalsFromOutputTerminals, ref terminalProblem, ref nodeProblem);
                if (dfirTerminalForInput != null)
                {
                    // The helper found a DFIR terminal for this input, so its type and usage are
                    // copied as for any mapped terminal.
                    ReflectTerminalTypeAndUsage(dfirTerminalForInput, terminal);
                }
                else
                {
                    // No DFIR terminal stands for this input, so it is forced to input usage. Its
                    // type then comes from the wire feeding it, or stays unchanged if nothing is
                    // connected.
                    terminal.Usage = NationalInstruments.CommonModel.TerminalUsage.InputData;
                    // Try to propagate the type from the source.
                    if (terminal.ConnectedTerminal != null)
                    {
                        var connectedtermOwner = terminal.ConnectedTerminal.Owner;
                        // The connected terminal's owner is looked up as a DFIR node and cast to
                        // Wire. The cast throws InvalidCastException if that node is not a Wire.
                        // The first input terminal of the wire supplies the type, and a wire
                        // without inputs leaves the type unchanged.
                        var dfirWire = (Wire)ModelMap.GetDfirNode(connectedtermOwner);
                        var widestInputType = dfirWire.InputTerminals.FirstOrDefault();
                        if (widestInputType != null)
                        {
                            terminal.DataType = widestInputType.DataType;
                        }
                    }
                }
            }
        }

        private void CopyPluginNodeOutputTypes(NationalInstruments.SourceModel.Node pluginNode, DecompositionTerminalAssociator associator)
        {
            foreach (var terminal in pluginNode.OutputTerminals)
            {
                // Each output starts at SolvaNia.Void and is upgraded in order: first the helper's
                // DFIR output terminal, then the type of the associated source input terminal. If
                // neither exists the output ends up SolvaNia.Void.
                var typeFromDfirNode = SolvaNia.Void;
                var dfirTerminalForOutput = PluginNodeReflectionHelper.GetPluginNodeOutputTerminalForReflection(terminal.TerminalIdentifier, ModelMap, associator);
                // The best type comes from the first associated Output on the dfir.
                if (dfirTerminalForOutput != null)
                {
                    typeFromDfirNode = dfirTerminalForOutput.DataType;
                }
                // Else, try to propagate the type from the source.
                else
                {
                    // The associator may name a source input whose type passes through to this
                    // output. The input's type was already reflected earlier in
                    // VisitDecomposedPluginNode. A null name or a missing terminal keeps
                    // SolvaNia.Void.
                    var inputName = associator.GetAssociatedInputFromOutputTerminalIdentifier(terminal.TerminalIdentifier);
                    if (inputName != null)
                    {
                        NationalInstruments.SourceModel.WireableTerminal inputTerminal;
                        if (pluginNode.TryGetTerminal(inputName, out inputTerminal))
                        {
                            typeFromDfirNode = inputTerminal.DataType;
                        }
                    }
                }
                // The output type is written only when it differs, as in ReflectTerminalType.
                if (!terminal.DataType.Equals(typeFromDfirNode))
                {
                    terminal.DataType = typeFromDfirNode;
                }
            }
        }

        /// <summary>
        /// Visitor implementation for DeleteFromArray.
        /// </summary>
        /// <param name="deleteFromArray">DeleteFromArray element selected for visit.</param>
        public override void VisitDeleteFromArray(NationalInstruments.VI.SourceModel.DeleteFromArray deleteFromArray)
        {
            // Same rank sync as ArrayIndex, but DeleteFromArray has no vertical chunks and one
            // index terminal per dimension.
            var deleteFromArrayNode = this.ModelMap.GetDfirNode(deleteFromArray) as NationalInstruments.Dfir.DeleteFromArrayNode;
            if (deleteFromArrayNode != null)
            {
                int gridRank = deleteFromArray.Rank;
                int deleteFromArrayNodeRank = deleteFromArrayNode.NumberOfDimensions;
                if (gridRank != deleteFromArrayNodeRank)
                {
                    // Raising Rank creates the index terminals mapped below. Example: rank 2 to
                    // rank 4 maps index terminals 2 and 3. Lowering the rank maps nothing.
                    deleteFromArray.Rank = deleteFromArrayNodeRank;
                    if (gridRank < deleteFromArrayNodeRank)
                    {
                        for (int i = gridRank; i < deleteFromArrayNodeRank; i++)
                        {
                            this.ModelMap.MapTerminal(deleteFromArray.GetIndexTerminal(i),
                                deleteFromArrayNode.GetIndexTerminal(i));
                        }
                    }
                }
                base.VisitDeleteFromArray(deleteFromArray);
            }
            else
            {
                deleteFromArray.ReportMessage(new Message(deleteFromArray, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, deleteFromArray)));
            }
        }

        /// <summary>
        /// Any SourceModel nodes that were replaced during the DFIR building process need to have their
        /// replacement done at this point before the type reflection visitors traverse the SourceModel.
        /// </summary>
        private void ReplaceOverloadedNodes(NationalInstruments.SourceModel.Diagram diagram)
        {
            // The pairs are collected first and replaced in a second loop, because Replace changes
            // the diagram's node collection and doing it during the first loop would alter the
            // collection while it is being enumerated.
            var overLoadedNodes =
                new List<Tuple<NationalInstruments.SourceModel.Node, NationalInstruments.SourceModel.Node>>();

            foreach (var sourceModelNode in diagram.Nodes)
            {
                var replacement = this.ModelMap.TryGetReplaceElement(sourceModelNode);
                if (replacement != null)
                {
                    // The explicit cast throws InvalidCastException if the map's replacement
                    // element is not a Node.
                    overLoadedNodes.Add(new Tuple<NationalInstruments.SourceModel.Node, NationalInstruments.SourceModel.Node>(sourceModelNode,
                        (NationalInstruments.SourceModel.Node)replacement));
                }
            }

            foreach (var pair in overLoadedNodes)
            {
                var oldNode = pair.Item1;
                var replacementNode = pair.Item2;
                oldNode.Replace(replacementNode);
                // After the swap, the DFIR node built for the replacement and its terminals take
                // their source model ids from the replacement node, so later lookups line up with
                // the element now on the diagram.
                this.SetSourceModelIdOnReplacementDfirNodeAndTerminals(replacementNode);
            }
        }

        private void SetSourceModelIdOnReplacementDfirNodeAndTerminals(NationalInstruments.SourceModel.Node replacementNode)
        {
            // A replacement without a DFIR node is left as it is. For one with a DFIR node, the
            // node's ids come from the replacement, and each DFIR terminal takes ids from its
            // mapped source terminal. Unmapped DFIR terminals are skipped.
            var replacementDfirNode = this.ModelMap.TryGetDfirNode(replacementNode);
            if (replacementDfirNode == null)
                return;
            replacementDfirNode.SetSourceModelIds(replacementNode);
            foreach (var terminal in replacementDfirNode.Terminals)
            {
                var modelTerminal = this.ModelMap.TryGetModelTerminal(terminal);
                if (modelTerminal != null)
                    terminal.SetSourceModelIds(modelTerminal);
            }

        }

        /// <summary>
        /// Visitor implementation for Diagram.
        /// </summary>
        /// <param name="diagram">diagram element selected for visit.</param>
        public override void VisitDiagram(NationalInstruments.SourceModel.Diagram diagram)
        {
            // Replacement must come before the node loop so the loop visits replacement nodes
            // rather than the ones they replace.
            ReplaceOverloadedNodes(diagram);

            foreach (NationalInstruments.SourceModel.Node node in diagram.Nodes)
            {
                node.AcceptVisitor(this);
            }

            // Wires are visited after all nodes. In this class VisitWire ends in the empty
            // VisitElement, so wire visits only do work in subclasses that override VisitWire.
            foreach (var wire in diagram.Wires)
            {
                wire.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Visitor implementation for DisableStructure.
        /// </summary>
        /// <param name="disableStructure">DisableStructure element selected for visit.</param>
        public override void VisitDisableStructure(VI.SourceModel.DisableStructure disableStructure)
        {
            // The base visit runs first, and the existing comment below relies on it having
            // assigned the frame conditions.
            base.VisitDisableStructure(disableStructure);

            // Now that the different disable diagrams have been properly assigned their conditions, we need to set the
            // active diagram.
            var dfirDisableNode = this.ModelMap.GetDfirNode(disableStructure) as NationalInstruments.Dfir.DisableStructure;
            if (dfirDisableNode != null)
            {
                // index counts every nested diagram, including ones that are not DisableDiagram,
                // so the i-th nested diagram is always compared with DFIR frame i.
                int index = 0;

                foreach (var nestedDiagram in disableStructure.NestedDiagrams)
                {
                    var disableDiagram = nestedDiagram as VI.SourceModel.DisableDiagram;
                    if (disableDiagram != null)
                    {
                        var dfirDiagram = this.ModelMap.GetDfirNode(disableDiagram) as Diagram;
                        if (dfirDiagram != null)
                        {
                            // Conditions are replaced only when they differ from frame index's
                            // condition. They are then taken from every DFIR frame whose
                            // FrameIndex equals the DFIR diagram's Index, as a lazy query handed
                            // to the Conditions setter.
                            if (disableDiagram.HasConditionsChanged(dfirDisableNode.Frames[index].DisableCondition))
                            {
                                var disableConditions =
                                    dfirDisableNode.Frames.Where(
                                        frame => frame.FrameIndex == dfirDiagram.Index)
                                        .Select(frame => frame.DisableCondition);

                                disableDiagram.Conditions = disableConditions;
                            }
                        }
                        else
                        {
                            disableDiagram.ReportMessage(new Message(disableDiagram, MessageSeverity.Error,
                                TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                                string.Format(CultureInfo.CurrentCulture,
                                    Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                                    disableDiagram)));
                        }
                    }
                    index++;
                }

                // Refresh the Default Diagram
                int defaultDiagramIndex = dfirDisableNode.DefaultFrame == null ? -1 : dfirDisableNode.DefaultFrame.FrameIndex;
                if (defaultDiagramIndex >= 0)
                {
                    var dfirDefaultDiagram = dfirDisableNode.Diagrams[defaultDiagramIndex];
                    var modelDefaultDiagram = this.ModelMap.GetModelElement(dfirDefaultDiagram) as VI.SourceModel.DisableDiagram;
                    if (modelDefaultDiagram != null && modelDefaultDiagram != disableStructure.DefaultDiagram)
                    {
                        disableStructure.DefaultDiagram = modelDefaultDiagram;
                    }
                }

                // Refresh the Active Diagram
                int activeDiagramIndex = dfirDisableNode.ActiveFrame == null ? -1 : dfirDisableNode.ActiveFrame.FrameIndex;
                if (activeDiagramIndex >= 0)
                {
                    var dfirActiveDiagram = dfirDisableNode.Diagrams[activeDiagramIndex];
                    var modelActiveDiagram = this.ModelMap.GetModelElement(dfirActiveDiagram) as VI.SourceModel.DisableDiagram;
                    if (modelActiveDiagram != null)
                    {
                        disableStructure.ActiveDiagram = modelActiveDiagram;
                    }
                }
                else
                {
                    disableStructure.ActiveDiagram = null;
                }
            }
            else
            {
                disableStructure.ReportMessage(new Message(disableStructure, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, disableStructure)));
            }
        }
        #endregion methods

        /// <summary>
        /// VisitElement just returns to do nothing.
        /// </summary>
        /// <param name="element">Element being visited.</param>
        public override void VisitElement(NationalInstruments.SourceModel.Element element)
        {
        }

        /// <summary>
        /// Visitor implementation for FormatIntoString.
        /// </summary>
        /// <param name="formatIntoString">FormatIntoString element selected for visit.</param>
        public override void VisitFormatIntoString(NationalInstruments.VI.SourceModel.FormatIntoString formatIntoString)
        {
            // Same pattern as the rank visits, but for vertical chunks: the DFIR node's
            // NumberOfChunks decides how many chunks the source node shows.
            var formatIntoStringNode = this.ModelMap.GetDfirNode(formatIntoString) as NationalInstruments.Dfir.FormatIntoStringNode;
            if (formatIntoStringNode != null)
            {
                int gridChunkCount = formatIntoString.VerticalChunkCount;
                int formatIntoStringNodeChunkCount = formatIntoStringNode.NumberOfChunks;
                if (gridChunkCount != formatIntoStringNodeChunkCount)
                {
                    // Growing or shrinking happens on the right, and after growth the new value-in
                    // terminals exist so they can be mapped below.
                    NationalInstruments.SourceModel.VerticalGrowNodeExtensions.SetVerticalChunkCount(formatIntoString, formatIntoStringNodeChunkCount, NationalInstruments.SourceModel.GrowNodeResizeDirection.Right);
                    if (gridChunkCount < formatIntoStringNodeChunkCount)
                    {
                        // Skip drops the terminals that already had mappings, and Zip pairs the
                        // rest by position and stops at the shorter side. Example: grid 2, DFIR 4
                        // pairs source value-in terminals 2 and 3 with DFIR value-in terminals 2
                        // and 3.
                        var extraNodeValueInTerminals = formatIntoString.ValueInTerminals.Skip(gridChunkCount);
                        var extraFormatIntoStringValueInTerminals = formatIntoStringNode.ValueInTerminals.Skip(gridChunkCount);
                        var valueInTerminalMappings = extraNodeValueInTerminals.Zip(extraFormatIntoStringValueInTerminals, Tuple.Create);
                        foreach (var element in valueInTerminalMappings)
                        {
                            this.ModelMap.MapTerminal(element.Item1, element.Item2);
                        }
                    }
                }
                base.VisitFormatIntoString(formatIntoString);
            }
            else
            {
                formatIntoString.ReportMessage(new Message(formatIntoString, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, formatIntoString)));
            }
        }

        /// <summary>
        /// Visitor implementation for FormatIntoFile.
        /// </summary>
        /// <param name="formatIntoFile">FormatIntoFile element selected for visit.</param>
        public override void VisitFormatIntoFile(NationalInstruments.VI.SourceModel.FormatIntoFile formatIntoFile)
        {
            // Same chunk sync as FormatIntoString. The DFIR node type here comes from the
            // VI-specific DFIR namespace.
            var formatIntoFileNode = this.ModelMap.GetDfirNode(formatIntoFile) as NationalInstruments.VI.Dfir.FormatIntoFileNode;
            if (formatIntoFileNode != null)
            {
                int gridChunkCount = formatIntoFile.VerticalChunkCount;
                int formatIntoFileNodeChunkCount = formatIntoFileNode.NumberOfChunks;
                if (gridChunkCount != formatIntoFileNodeChunkCount)
                {
                    NationalInstruments.SourceModel.VerticalGrowNodeExtensions.SetVerticalChunkCount(formatIntoFile, formatIntoFileNodeChunkCount, NationalInstruments.SourceModel.GrowNodeResizeDirection.Right);
                    if (gridChunkCount < formatIntoFileNodeChunkCount)
                    {
                        // Example: grid 1, DFIR 3 maps source value-in terminals 1 and 2 to their
                        // DFIR counterparts. Shrinking maps nothing.
                        var extraNodeValueInTerminals = formatIntoFile.ValueInTerminals.Skip(gridChunkCount);
                        var extraFormatIntoFileValueInTerminals = formatIntoFileNode.ValueInTerminals.Skip(gridChunkCount);
                        var valueInTerminalMappings = extraNodeValueInTerminals.Zip(extraFormatIntoFileValueInTerminals, Tuple.Create);
                        foreach (var element in valueInTerminalMappings)
                        {
                            this.ModelMap.MapTerminal(element.Item1, element.Item2);
                        }
                    }
                }
                base.VisitFormatIntoFile(formatIntoFile);
            }
            else
            {
                formatIntoFile.ReportMessage(new Message(formatIntoFile, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, formatIntoFile)));
            }
        }

        /// <summary>
        /// Visitor implementation for FrontPanel.
        /// </summary>
        /// <param name="frontPanel">FrontPanel element selected for visit.</param>
        public void VisitFrontPanel(VI.SourceModel.FrontPanel frontPanel)
        {
            // We don't handle propagating types during a VIMerge operation currently, so let's warn the user so the UX is not confusing.
            frontPanel.ReportMessage(new Message(frontPanel, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                Resources.LocalizedStrings.VITypeReflectionVisitor_TypePropagationNotSupportedError));
        }

        /// <summary>
        /// Visitor implementation for Icon.
        /// </summary>
        /// <param name="icon">Icon element selected for visit.</param>
        public override void VisitIcon(NationalInstruments.SourceModel.Icon icon)
        {
            // We don't handle propagating types during a VIMerge operation currently, so let's warn the user so the UX is not confusing.
            icon.ReportMessage(new Message(icon, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                Resources.LocalizedStrings.VITypeReflectionVisitor_TypePropagationNotSupportedError));
        }

        /// <summary>
        /// Visitor implementation for ArrayIndexReplaceReadPoser.
        /// </summary>
        /// <param name="arrayIndexReplaceReadPoser">ArrayIndexReplaceReadPoser element selected for visit.</param>
        public override void VisitArrayIndexReplaceReadPoser(NationalInstruments.VI.SourceModel.ArrayIndexReplaceReadPoser arrayIndexReplaceReadPoser)
        {
            // Same rank sync as ArrayIndex, including the loop over vertical chunks.
            var arrayIndexReplaceReadPoserNode = this.ModelMap.GetDfirNode(arrayIndexReplaceReadPoser) as NationalInstruments.Dfir.ArrayIndexReplaceReadPoser;
            if (arrayIndexReplaceReadPoserNode != null)
            {
                int gridRank = arrayIndexReplaceReadPoser.Rank;
                int arrayIndexReplaceReadPoserNodeRank = arrayIndexReplaceReadPoserNode.NumberOfDimensions;
                if (gridRank != arrayIndexReplaceReadPoserNodeRank)
                {
                    arrayIndexReplaceReadPoser.Rank = arrayIndexReplaceReadPoserNodeRank;
                    if (gridRank < arrayIndexReplaceReadPoserNodeRank)
                    {
                        // Every chunk gets index terminals for the added dimensions. Example: 3
                        // chunks with rank 1 to 2 maps (0,1), (1,1) and (2,1).
                        for (int vIndex = 0; vIndex < arrayIndexReplaceReadPoser.VerticalChunkCount; vIndex++)
                        {
                            for (int i = gridRank; i < arrayIndexReplaceReadPoserNodeRank; i++)
                            {
                                this.ModelMap.MapTerminal(arrayIndexReplaceReadPoser.GetIndexTerminal(vIndex, i),
                                    arrayIndexReplaceReadPoserNode.GetIndexTerminal(vIndex, i));
                            }
                        }
                    }
                }
            }
            else
            {
                arrayIndexReplaceReadPoser.ReportMessage(new Message(arrayIndexReplaceReadPoser, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, arrayIndexReplaceReadPoser)));
            }
            // Unlike ArrayIndex, the base visit runs in both branches, so it also runs after the
            // missing-node error is reported.
            base.VisitArrayIndexReplaceReadPoser(arrayIndexReplaceReadPoser);
        }

        /// <summary>
        /// Visitor implementation for UnbundleBundleReadPoser.
        /// </summary>
        /// <param name="unbundleBundleReadPoser">UnbundleBundleReadPoser element selected for visit.</param>
        public override void VisitUnbundleBundleReadPoser(NationalInstruments.VI.SourceModel.UnbundleBundleReadPoser unbundleBundleReadPoser)
        {
            var unbundleBundleReadPoserNode = this.ModelMap.GetDfirNode(unbundleBundleReadPoser) as NationalInstruments.Dfir.UnbundleBundleReadPoser;
            if (unbundleBundleReadPoserNode != null)
            {
                // Only the instance data type is copied from the DFIR node. The base visit that
                // follows runs in both branches.
                unbundleBundleReadPoser.InstanceDataType = unbundleBundleReadPoserNode.InstanceDataType;
            }
            else
            {
                unbundleBundleReadPoser.ReportMessage(new Message(unbundleBundleReadPoser, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, unbundleBundleReadPoser)));
            }
            base.VisitUnbundleBundleReadPoser(unbundleBundleReadPoser);
        }

        /// <summary>
        /// Visitor implementation for UnbundleBundleWritePoser.
        /// </summary>
        /// <param name="unbundleBundleWritePoser">UnbundleBundleWritePoser element selected for visit.</param>
        public override void VisitUnbundleBundleWritePoser(NationalInstruments.VI.SourceModel.UnbundleBundleWritePoser unbundleBundleWritePoser)
        {
            var unbundleBundleWritePoserNode = this.ModelMap.GetDfirNode(unbundleBundleWritePoser) as NationalInstruments.Dfir.UnbundleBundleWritePoser;
            if (unbundleBundleWritePoserNode != null)
            {
                // Same as the read poser: the DFIR instance data type is copied, and the base
                // visit runs even after an error.
                unbundleBundleWritePoser.InstanceDataType = unbundleBundleWritePoserNode.InstanceDataType;
            }
            else
            {
                unbundleBundleWritePoser.ReportMessage(new Message(unbundleBundleWritePoser, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, unbundleBundleWritePoser)));
            }
            base.VisitUnbundleBundleWritePoser(unbundleBundleWritePoser);
        }

        /// <summary>
        /// Visitor implementation for ArrayIndexReplaceWritePoser.
        /// </summary>
        /// <param name="arrayIndexReplaceWritePoser">ArrayIndexReplaceWritePoser element selected for visit.</param>
        public override void VisitArrayIndexReplaceWritePoser(NationalInstruments.VI.SourceModel.ArrayIndexReplaceWritePoser arrayIndexReplaceWritePoser)
        {
            var arrayIndexReplaceWritePoserNode = this.ModelMap.GetDfirNode(arrayIndexReplaceWritePoser) as NationalInstruments.Dfir.ArrayIndexReplaceWritePoser;
            if (arrayIndexReplaceWritePoserNode != null)
            {
                int gridRank = arrayIndexReplaceWritePoser.Rank;
                int arrayIndexReplaceWritePoserNodeRank = arrayIndexReplaceWritePoserNode.NumberOfDimensions;
                if (gridRank != arrayIndexReplaceWritePoserNodeRank)
                {
                    // Raising Rank creates the extra index terminals per chunk that the loops
                    // below map. The base visit at the end runs even when the DFIR node is
                    // missing.
                    arrayIndexReplaceWritePoser.Rank = arrayIndexReplaceWritePoserNodeRank;
                    if (gridRank < arrayIndexReplaceWritePoserNodeRank)
                    {
                        for (int vIndex = 0; vIndex < arrayIndexReplaceWritePoser.VerticalChunkCount; vIndex++)
                        {
                            for (int i = gridRank; i < arrayIndexReplaceWritePoserNodeRank; i++)
                            {
                                this.ModelMap.MapTerminal(arrayIndexReplaceWritePoser.GetIndexTerminal(vIndex, i),
                                    arrayIndexReplaceWritePoserNode.GetIndexTerminal(vIndex, i));
                            }
                        }
                    }
                }
            }
            else
            {
                arrayIndexReplaceWritePoser.ReportMessage(new Message(arrayIndexReplaceWritePoser, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, arrayIndexReplaceWritePoser)));
            }
            base.VisitArrayIndexReplaceWritePoser(arrayIndexReplaceWritePoser);
        }

        /// <summary>
        /// Visitor implementation for InsertIntoArray.
        /// </summary>
        /// <param name="insertIntoArray">InsertIntoArray element selected for visit.</param>
        public override void VisitInsertIntoArray(NationalInstruments.VI.SourceModel.InsertIntoArray insertIntoArray)
        {
            // Same rank sync as DeleteFromArray, with one index terminal per dimension and no
            // chunks.
            var insertIntoArrayNode = this.ModelMap.GetDfirNode(insertIntoArray) as NationalInstruments.Dfir.InsertIntoArrayNode;
            if (insertIntoArrayNode != null)
            {
                int gridRank = insertIntoArray.Rank;
                int insertIntoArrayNodeRank = insertIntoArrayNode.NumberOfDimensions;
                if (gridRank != insertIntoArrayNodeRank)
                {
                    // Example: rank 1 to rank 2 maps index terminal 1. Lowering the rank creates
                    // no mappings.
                    insertIntoArray.Rank = insertIntoArrayNodeRank;
                    if (gridRank < insertIntoArrayNodeRank)
                    {
                        for (int i = gridRank; i < insertIntoArrayNodeRank; i++)
                        {
                            this.ModelMap.MapTerminal(insertIntoArray.GetIndexTerminal(i),
                                insertIntoArrayNode.GetIndexTerminal(i));
                        }
                    }
                }
                base.VisitInsertIntoArray(insertIntoArray);
            }
            else
            {
                insertIntoArray.ReportMessage(new Message(insertIntoArray, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, insertIntoArray)));
            }
        }

        /// <summary>
        /// Visitor implementation for Literal.
        /// </summary>
        /// <param name="literal">Literal element selected for visit.</param>
        public override void VisitLiteral(MocCommon.SourceModel.Literal literal)
        {
            // Plugin handling runs first, and its result is ignored. Only usages are then
            // reflected, so the literal's terminal types are not copied here and no base visit
            // follows.
            TryHandleNodeAsPluginNode(literal);
            ReflectTerminalsUsages(literal);
        }

        /// <summary>
        /// Compares the two terminal lists by position. It returns true on the first type that
        /// differs or when the counts differ, and false only when every pair matches. Example:
        /// source [I32, String] against DFIR [I32, Double] returns true at position 1. Two source
        /// terminals against three DFIR ones leave i at 2, which differs from 3, so it returns
        /// true. Two empty lists return false.
        /// </summary>
        private static bool AreTerminalsMismatched(IEnumerable<NationalInstruments.SourceModel.Terminal> nodeTerminals, EnumerableView<Terminal> dfirTerminals)
        {
            int i = 0;
            foreach (var sourceModelTerminal in nodeTerminals)
            {
                // More source terminals than DFIR terminals ends the check before indexing past
                // the DFIR list.
                if (i >= dfirTerminals.Count)
                    return true; // wrong number of terminals

                if (!sourceModelTerminal.DataType.Equals(dfirTerminals[i].DataType))
                    return true;
                i++;
            }
            // Check sizes and see if terminals are mismatched
            if (i != dfirTerminals.Count) // wrong number of terminals
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Visitor implementation for MethodCall.
        /// </summary>
        /// <param name="methodCall">MethodCall element selected for visit.</param>
        public override void VisitMethodCall(MocCommon.SourceModel.MocCommonMethodCall methodCall)
        {
            // Handle case where the node is a plugin node which will have fixed number of terminals
            // whose order and polymorphism is specified entirely by the plugin.
            if (methodCall is IDfirBuilderNodeProvider)
            {
                // Plugin method calls keep the terminals their plugin gives them, so the generic
                // restructuring below is skipped.
                base.VisitMethodCall(methodCall);
                return;
            }

            var methodDfirNode = this.ModelMap.GetDfirNode(methodCall) as MethodCall;
            if (methodDfirNode != null)
            {
                // Terminals are restructured only when the DFIR signature is set, the terminals
                // differ by position or type, and the DFIR signature is equivalent to the one from
                // the selected call target. That means the same method has resolved to a different
                // polymorphic instance.
                var dfirSig = methodDfirNode.MethodSignature;
                // Update the terminals if the polymorphic instance is different.
                if (!dfirSig.IsUnset() && AreTerminalsMismatched(methodCall.Terminals, methodDfirNode.Terminals) &&
                        SignatureDependency.AreSignaturesEquivalent(dfirSig, GetSignatureFromMethodCall(methodCall)))
                {
                    // reflect the terminals
                    VisitMethodCallTerminals(methodCall, methodDfirNode, 0, 0,
                        m => !m.LayoutCompleted);
                }

                // The terminal-count check and node visit run whether or not the terminals were
                // restructured.
                VisitMethodCallLikeNode(methodCall);
            }
            else
            {
                methodCall.ReportMessage(new Message(methodCall, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, methodCall)));
            }
        }

        /// <summary>
        /// Reflect the DFIR of a method call into the Source Model.
        /// </summary>
        /// <param name="methodCall">MethodCall element selected for visit.</param>
        /// <param name="dfirMethodCall">Corresponding DFIR MethodCall.</param>
        /// <param name="fixedInputTerminalCount">The number of fixed input terminals on node.</param>
        /// <param name="fixedOutputTerminalCount">The number of fixed output terminals on node.</param>
        /// <param name="addTerminalForGeneric">A Func to determine if a terminal should be added for a generic if it has no source model terminal.</param>
        public void VisitMethodCallTerminals(NationalInstruments.SourceModel.MethodCall methodCall, MethodCall dfirMethodCall, int fixedInputTerminalCount, int fixedOutputTerminalCount, Func<NationalInstruments.SourceModel.MethodCall, bool> addTerminalForGeneric)
        {

            // First pass: removes or renames source terminals after the fixed ones. i is advanced
            // by hand because removing a terminal moves the next one into slot i, and
            // Terminals.Count() is evaluated again on every iteration.
            for (int i = fixedInputTerminalCount + fixedOutputTerminalCount; i < methodCall.Terminals.Count(); )
            {
                var terminal = methodCall.Terminals.ElementAt(i);
                // GetDfirTerminal is used rather than the Try form, so every source terminal
                // visited here is expected to be mapped.
                var dfirTerminal = this.ModelMap.GetDfirTerminal(terminal);

                // Remove terminals in Source Model that are not in DFIR.
                var dfirTerminals = dfirMethodCall.Terminals;
                if (!dfirTerminals.Contains(dfirTerminal))
                {
                    // Certain terminals are always in the DFIR node (for EventStrs).
                    // If we have a marker terminal, don't remove it from the node.
                    if (terminal.Usage == NationalInstruments.CommonModel.TerminalUsage.FieldStationary)
                    {
                        // FieldStationary marker terminals are kept even though the DFIR node does
                        // not list them.
                        i++;
                        continue;
                    }

                    methodCall.RemoveWireableTerminal((NationalInstruments.SourceModel.WireableTerminal)methodCall.Terminals.ElementAt(i));
                    continue;
                }

                // Rename the SourceModel terminal to the Dfir terminal name to sync up the polymorphism setting
                // and perhaps refresh the terminal type correctly.
                dfirTerminals = dfirMethodCall.Terminals;
                // The DFIR identifier, which carries the polymorphic choice, is copied onto the
                // source terminal only when it differs.
                var dfirTerminalIdentifier = dfirTerminals[dfirTerminal.Index].Identifier;
                if (terminal.TerminalIdentifier != dfirTerminalIdentifier)
                    terminal.TerminalIdentifier = dfirTerminalIdentifier;
                i++;
            }

            // Add additional terminals to the SourceModel to match the DFIR to handle larger polymorphic sets.
            int dfirIndexInCountOut = fixedInputTerminalCount - 1;
            int dfirIndexOutCountIn = fixedOutputTerminalCount - 1;
            for (int i = 0; i < dfirMethodCall.Terminals.Count; i++)
            {
                var dfirTerminals = dfirMethodCall.Terminals;
                var dfirTerminal = dfirTerminals[i];

                // Count the Dfir terminals to determine the orderIndex for new ones.
                if (dfirTerminal.Direction == Direction.Input)
                    dfirIndexInCountOut++;
                if (dfirTerminal.Direction == Direction.Output)
                    dfirIndexOutCountIn++;

                // A DFIR terminal that already has a source terminal is left alone. Only unmapped
                // ones reach the add branch.
                var sourceModelTerminal = this.ModelMap.TryGetModelTerminal(dfirTerminal);

                // Terminals in DFIR not in Source Model: add new ones.
                if (sourceModelTerminal == null)
                {
                    // Get the parameter the terminal represents.
                    var paramType = dfirMethodCall.GetParameterInfo(dfirTerminal);
                    // If the parameter info is void, this must be one of the event nodes.
                    if (paramType.IsUnset())
                    {
                        // A new terminal needs parameter info. If it is unset, the method throws
                        // InvalidOperationException instead of adding a terminal it cannot
                        // describe.
                        throw new InvalidOperationException("A generic MethodCall node should only get new terminals for parameters.");
                    }

                    NationalInstruments.SourceModel.Terminal addTerminal = null;
                    if (dfirTerminal.Direction == Direction.Output)
                    {
                        // Only output terminals let the caller's addTerminalForGeneric decide the
                        // last AddTerminal argument. Inputs below always pass false.
                        addTerminal = methodCall.AddTerminal(i, dfirTerminal.DataType, paramType, NationalInstruments.SourceModel.Direction.Output, dfirIndexOutCountIn, addTerminalForGeneric(methodCall));
                    }
                    else if (dfirTerminal.Direction == Direction.Input)
                    {
                        // Don't give a field terminal a visible name.
                        // It will add a space in between name and terminal on update.
                        addTerminal = methodCall.AddTerminal(i, dfirTerminal.DataType, paramType, NationalInstruments.SourceModel.Direction.Input, dfirIndexInCountOut, false);
                    }

                    if (addTerminal != null)
                    {
                        // The new source terminal is mapped right away, so later reflection in the
                        // same pass can find its DFIR partner.
                        this.ModelMap.MapTerminal(addTerminal, dfirTerminal);
                    }
                }
            }
        }

        /// <summary>
        /// Visitor implementation for CallByReference.
        /// </summary>
        /// <param name="callByReference">CallByReference element selected for visit.</param>
        public override void VisitCallByReference(VI.SourceModel.CallByReference callByReference)
        {
            var callStaticDfirNode = this.ModelMap.GetDfirNode(callByReference) as CallByReferenceNode;
            if (callStaticDfirNode != null)
            {
                // The mismatch is computed once, before any restructuring, and used twice: to
                // decide whether to restructure and whether to call UpdateModel afterwards.
                var areTerminalsMismatched = AreTerminalsMismatched(callByReference.Terminals, callStaticDfirNode.Terminals);
                // Update the terminals if the polymorphic instance is different.
                if (areTerminalsMismatched)
                {
                    // reflect the terminals
                    VisitMethodCallTerminals(callByReference, callStaticDfirNode,
                        callByReference.FixedInputTerminalCount, callByReference.FixedOutputTerminalCount, methodCall => false);
                }
                VisitMethodCallLikeNode(callByReference);
                if (areTerminalsMismatched)
                {
                    // UpdateModel runs after the common method-call visit and only when the
                    // terminals had differed, and it receives the DFIR signature.
                    callByReference.UpdateModel(callStaticDfirNode.MethodSignature);
                }
            }
            else
            {
                callByReference.ReportMessage(new Message(callByReference, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, callByReference)));
            }
        }

        private ValriTor GetSignatureFromMethodCall(MocCommon.SourceModel.MocCommonMethodCall callStatic)
        {
            var methodCallTarget = callStatic.SelectedMethodCallTarget;
            // A null call target yields ValriTor.Unset. A target whose signature is not a function
            // also yields Unset, so callers only ever get a function signature or Unset.
            ValriTor sigFromCallTarget = methodCallTarget != null
                ? methodCallTarget.Signature
                : ValriTor.Unset;
            if (!sigFromCallTarget.IsFunction())
            {
                return ValriTor.Unset;
            }
            return sigFromCallTarget;
        }

        /// <summary>
        /// Reflect all method-call like node values.  StrConcat and BuildArray need to reflect their
        /// method call values to update their editor information as well as the standard method call
        /// and CallByRef.
        /// </summary>
        /// <param name="callStatic">MethodCall element selected for visit.</param>
        public void VisitMethodCallLikeNode(NationalInstruments.SourceModel.Node callStatic)
        {
            var methodDfirNode = this.ModelMap.GetDfirNode(callStatic) as MethodCall;
            if (methodDfirNode != null)
            {
                // Try to reconfigure the node if the terminals do not match.
                if (methodDfirNode.Terminals.Count != callStatic.Terminals.Count(
                        t => t.Usage != NationalInstruments.CommonModel.TerminalUsage.FieldStationary))
                {
                    // Built with the invariant culture and not localized, unlike the other
                    // messages in this class. It still uses TypeReflectionErrorsCategory, so the
                    // next pass clears it.
                    string message =
                        string.Format(CultureInfo.InvariantCulture,
                            "Error in MethodCall.  The node appears to have an incorrect number of terminals ({0}) for the method selected ({1}).",
                            callStatic.Terminals.Count(
                                t => t.Usage != NationalInstruments.CommonModel.TerminalUsage.FieldStationary),
                            methodDfirNode.Terminals.Count);

                    callStatic.ReportMessage(new Message(callStatic, MessageSeverity.Error,
                        TypeReflectionErrorsCategory, MessageDescriptor.Empty, message));
                }

                // VisitNode runs even after a count mismatch is reported, so the rest of the
                // node's reflection still happens.
                VisitNode(callStatic);
            }
            else
            {
                callStatic.ReportMessage(new Message(callStatic, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture,
                        Resources.LocalizedStrings
                            .VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                        callStatic)));
            }
        }

        /// <summary>
        /// Visitor implementation for Node.
        /// </summary>
        /// <param name="node">Node element selected for visit.</param>
        public override void VisitNode(NationalInstruments.SourceModel.Node node)
        {
            // A decomposed plugin node has already been reflected through its associator, so the
            // base node visit runs only when the plugin path did not take the node.
            if (!TryHandleNodeAsPluginNode(node))
            {
                base.VisitNode(node);
            }
        }

        private bool TryHandleNodeAsPluginNode(NationalInstruments.SourceModel.Node node)
        {
            bool decomposedPlugin = false;
            // Only IDfirBuilderNodeProvider nodes take part. Any other node returns false at once.
            if ((node as IDfirBuilderNodeProvider) != null)
            {
                var dfirNode = ModelMap.TryGetDfirNode(node);
                var reflector = node as IDfirSourceModelReflector;
                // A plugin that also implements IDfirSourceModelReflector must still have its DFIR
                // node on the graph. Otherwise NotSupportedException is thrown. An off-graph node
                // without a reflector is handled only if its DFIR node implements
                // IDecomposeImplementation, and it is skipped otherwise.
                if (dfirNode.IsOnGraph() == false)
                {
                    if (reflector != null)
                    {
                        throw new NotSupportedException("Plugin node reflection requires node not to have decomposed or disappear during semantic analysis (node is not found).");
                    }
                    var decomposeImplementation = dfirNode as IDecomposeImplementation;
                    if (decomposeImplementation != null)
                    {
                        decomposedPlugin = true;
                        VisitDecomposedPluginNode(node);
                    }
                }
                else if (reflector != null)
                {
                    // An on-graph node with a reflector reflects itself, and the method still
                    // returns false, so VisitNode also runs the base visit. True is returned only
                    // for the decomposed case.
                    reflector.ReflectDfirToSourceModel(dfirNode);
                }
            }
            return decomposedPlugin;
        }

        /// <summary>
        /// Visitor implementation for ReplaceArraySubset.
        /// </summary>
        /// <param name="replaceArraySubset">ReplaceArraySubset element selected for visit.</param>
        public override void VisitReplaceArraySubset(NationalInstruments.VI.SourceModel.ReplaceArraySubset replaceArraySubset)
        {
            // Same rank sync as ArrayIndex, with one extra step per chunk when the rank grows.
            var replaceArraySubsetNode = this.ModelMap.GetDfirNode(replaceArraySubset) as NationalInstruments.Dfir.ReplaceArraySubsetNode;
            if (replaceArraySubsetNode != null)
            {
                int gridRank = replaceArraySubset.Rank;
                int replaceArraySubsetNodeRank = replaceArraySubsetNode.NumberOfDimensions;

                if (gridRank != replaceArraySubsetNodeRank)
                {
                    replaceArraySubset.Rank = replaceArraySubsetNodeRank;
                    if (gridRank < replaceArraySubsetNodeRank)
                    {
                        for (int vIndex = 0; vIndex < replaceArraySubset.VerticalChunkCount; vIndex++)
                        {
                            for (int i = gridRank; i < replaceArraySubsetNodeRank; i++)
                            {
                                this.ModelMap.MapTerminal(replaceArraySubset.GetIndexTerminal(vIndex, i),
                                    replaceArraySubsetNode.GetIndexTerminal(vIndex, i));
                            }

                            // Inside the growth branch only, each chunk's DFIR element-in terminal
                            // takes the source model ids of the matching source element terminal.
                            replaceArraySubsetNode.GetElementInTerminal(vIndex).SetSourceModelIds(replaceArraySubset.GetElementInTerminal(vIndex));
                        }
                    }
                }
                base.VisitReplaceArraySubset(replaceArraySubset);
            }
            else
            {
                replaceArraySubset.ReportMessage(new Message(replaceArraySubset, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, replaceArraySubset)));
            }
        }

        /// <summary>
        /// Visitor implementation for Structure.
        /// </summary>
        /// <param name="structure">Structure element selected for visit.</param>
        public override void VisitStructure(NationalInstruments.SourceModel.Structure structure)
        {
            // Border nodes are visited before nested diagrams. No base visit runs here, so the
            // structure itself gets no terminal reflection in this method.
            foreach (var borderNode in structure.BorderNodes)
            {
                borderNode.AcceptVisitor(this);
            }

            foreach (var nestedDiagram in structure.NestedDiagrams)
            {
                nestedDiagram.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Visitor implementation for Tunnel.
        /// </summary>
        /// <param name="tunnel">Tunnel element selected for visit.</param>
        public override void VisitTunnel(NationalInstruments.SourceModel.Tunnel tunnel)
        {
            // The base visit runs first. Then each mapped terminal's direction is set from the
            // DFIR terminal, only when it differs. Unmapped terminals keep their direction.
            base.VisitTunnel(tunnel);

            // Tunnel doesn't record any information about the polarity or number of terminals.
            // Sync up source model polarity and terminal count with the DFIR.
            foreach (var terminal in tunnel.Terminals)
            {
                var dfirTerminal = this.ModelMap.TryGetDfirTerminal(terminal);
                if (dfirTerminal != null)
                {
                    var dfirDir = dfirTerminal.Direction.ToSourceModelDirection();
                    if (dfirDir != terminal.Direction)
                    {
                        terminal.Direction = dfirDir;
                    }
                }
            }
        }

        /// <summary>
        /// Visitor implementation for VirtualInstrument.
        /// </summary>
        /// <param name="vi">VirtualInstrument element selected for visit.</param>
        public override void VisitVirtualInstrument(VI.SourceModel.VirtualInstrument vi)
        {
            // Clearing by category comes first, so the messages left after the pass are exactly
            // the ones this pass reported.
            NationalInstruments.SourceModel.MessageCollectionExtensions.ClearByCategory(vi.MessageScope.AllMessages, TypeReflectionErrorsCategory, null);

            // Data items are reflected before the block diagram, so nodes visited later already
            // see the updated data item types and compiled names.
            foreach (var dataItem in vi.DataItems)
            {
                dataItem.AcceptVisitor(this);
            }

            var dfir = this.ModelMap.GetDfirNode(vi) as DfirRoot;
            // The as cast yields null if the VI does not map to a DfirRoot, and the call on the
            // next line then throws NullReferenceException. The thrall map is taken from the DFIR
            // root before the diagram is visited.
            vi.ThrallMap = dfir.GetThrallMap();

            vi.BlockDiagram.AcceptVisitor(this);
        }

        /// <summary>
        /// Skip visiting wires since they do not reflect any information from DFIR.
        /// </summary>
        public override void VisitWire(NationalInstruments.SourceModel.Wire wire)
        {
            // Routes every wire to the empty VisitElement, so wires get nothing from this visitor.
            this.VisitElement(wire);
        }

        /// <summary>
        /// Visitor implementation for ScanFromString.
        /// </summary>
        /// <param name="scanFromString">ScanFromString element selected for visit.</param>
        public override void VisitScanFromString(NationalInstruments.VI.SourceModel.ScanFromString scanFromString)
        {
            // Same chunk sync as FormatIntoString, but each chunk has two terminal groups to map,
            // default-value inputs and value outputs.
            var scanFromStringNode = this.ModelMap.GetDfirNode(scanFromString) as NationalInstruments.Dfir.ScanFromStringNode;
            if (scanFromStringNode != null)
            {
                int gridChunkCount = scanFromString.VerticalChunkCount;
                int scanFromStringNodeChunkCount = scanFromStringNode.NumberOfChunks;
                if (gridChunkCount != scanFromStringNodeChunkCount)
                {
                    NationalInstruments.SourceModel.VerticalGrowNodeExtensions.SetVerticalChunkCount(scanFromString, scanFromStringNodeChunkCount, NationalInstruments.SourceModel.GrowNodeResizeDirection.Right);
                    if (gridChunkCount < scanFromStringNodeChunkCount)
                    {
                        // Both groups skip the first gridChunkCount terminals and are zipped by
                        // position. Example: grid 1, DFIR 3 maps default-value terminals 1 and 2
                        // and value-out terminals 1 and 2.
                        var extraNodeDefaultValueTerminals = scanFromString.DefaultValueTerminals.Skip(gridChunkCount);
                        var extraScanFromStringDefaultValueTerminals = scanFromStringNode.DefaultValueTerminals.Skip(gridChunkCount);
                        var defaultValueTerminalMappings = extraNodeDefaultValueTerminals.Zip(extraScanFromStringDefaultValueTerminals, Tuple.Create);
                        foreach (var element in defaultValueTerminalMappings)
                        {
                            this.ModelMap.MapTerminal(element.Item1, element.Item2);
                        }

                        var extraNodeValueOutTerminals = scanFromString.ValueOutTerminals.Skip(gridChunkCount);
                        var extraScanFromStringValueOutTerminals = scanFromStringNode.ValueOutTerminals.Skip(gridChunkCount);
                        var valueOutTerminalMappings = extraNodeValueOutTerminals.Zip(extraScanFromStringValueOutTerminals, Tuple.Create);
                        foreach (var element in valueOutTerminalMappings)
                        {
                            this.ModelMap.MapTerminal(element.Item1, element.Item2);
                        }
                    }
                }
                base.VisitScanFromString(scanFromString);
            }
            else
            {
                scanFromString.ReportMessage(new Message(scanFromString, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, scanFromString)));
            }
        }


        /// <summary>
        /// Visitor implementation for ScanFromFile.
        /// </summary>
        /// <param name="scanFromFile">ScanFromFile element selected for visit.</param>
        public override void VisitScanFromFile(NationalInstruments.VI.SourceModel.ScanFromFile scanFromFile)
        {
            // Same two-group chunk sync as ScanFromString, with the DFIR node from the VI-specific
            // DFIR namespace.
            var scanFromFileNode = this.ModelMap.GetDfirNode(scanFromFile) as NationalInstruments.VI.Dfir.ScanFromFileNode;
            if (scanFromFileNode != null)
            {
                int gridChunkCount = scanFromFile.VerticalChunkCount;
                int scanFromFileNodeChunkCount = scanFromFileNode.NumberOfChunks;
                if (gridChunkCount != scanFromFileNodeChunkCount)
                {
                    NationalInstruments.SourceModel.VerticalGrowNodeExtensions.SetVerticalChunkCount(scanFromFile, scanFromFileNodeChunkCount, NationalInstruments.SourceModel.GrowNodeResizeDirection.Right);
                    if (gridChunkCount < scanFromFileNodeChunkCount)
                    {
                        // Example: grid 0, DFIR 2 maps default-value and value-out terminals 0 and
                        // 1 of each side. Shrinking maps nothing.
                        var extraNodeDefaultValueTerminals = scanFromFile.DefaultValueTerminals.Skip(gridChunkCount);
                        var extraScanFromFileDefaultValueTerminals = scanFromFileNode.DefaultValueTerminals.Skip(gridChunkCount);
                        var defaultValueTerminalMappings = extraNodeDefaultValueTerminals.Zip(extraScanFromFileDefaultValueTerminals, Tuple.Create);
                        foreach (var element in defaultValueTerminalMappings)
                        {
                            this.ModelMap.MapTerminal(element.Item1, element.Item2);
                        }

                        var extraNodeValueOutTerminals = scanFromFile.ValueOutTerminals.Skip(gridChunkCount);
                        var extraScanFromFileValueOutTerminals = scanFromFileNode.ValueOutTerminals.Skip(gridChunkCount);
                        var valueOutTerminalMappings = extraNodeValueOutTerminals.Zip(extraScanFromFileValueOutTerminals, Tuple.Create);
                        foreach (var element in valueOutTerminalMappings)
                        {
                            this.ModelMap.MapTerminal(element.Item1, element.Item2);
                        }
                    }
                }
                base.VisitScanFromFile(scanFromFile);
            }
            else
            {
                scanFromFile.ReportMessage(new Message(scanFromFile, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, scanFromFile)));
            }
        }




        /// <summary>
        /// Visitor implementation for StaticVIReference.
        /// </summary>
        /// <param name="staticVIReference">StaticVIReference element selected for visit.</param>
        public override void VisitStaticVIReference(VI.SourceModel.StaticVIReference staticVIReference)
        {
            //When the node is opened, this.width is 0
            //It's also 0 when the left most element LabVIEW wants is #11.
            //Since we previously flipped x and y for some reason. The func below has the following assumptions:
            //only horizontal connection will be generated and y is always zero.
            if (staticVIReference.Width != staticVIReference.OutputTerminal.Hotspot.X)
            {
                // The hotspot is recomputed only when the node's width and the output hotspot's X
                // differ, so an aligned terminal is left untouched.
                staticVIReference.OutputTerminal.Hotspot = staticVIReference.GetVIReferenceOutputTerminalHotspot();
            }

            base.VisitStaticVIReference(staticVIReference);
        }

        /// <summary>
        /// Visitor implementation for NativeMethodCall.
        /// </summary>
        /// <param name="nativeMethodCall">NativeMethodCall element selected for visit.</param>
        public override void VisitNativeMethodCall(NationalInstruments.VI.SourceModel.NativeMethodCall nativeMethodCall)
        {
            // A native call without a selected target gets a localized not-configured error and no
            // DFIR lookup. A configured one goes through the common method-call check.
            if (nativeMethodCall.SelectedMethodCallTarget != null)
            {
                VisitMethodCallLikeNode(nativeMethodCall);
            }
            else
            {
                nativeMethodCall.ReportMessage(new Message(nativeMethodCall, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    VI.Resources.LocalizedStrings.VITypeReflectionVisitor_NativeMethodNotConfiguredError));
            }
        }

        /// <summary>
        /// Visitor implementation for BasePropertyNode.
        /// </summary>
        /// <param name="basePropertyNode">BasePropertyNode element selected for visit.</param>
        public override void VisitBasePropertyNode(MocCommon.SourceModel.BasePropertyNode basePropertyNode)
        {
            // The base visit at the end runs in both branches, after the DFIR properties are
            // copied or the missing-node error is reported.
            var basePropertyDfirNode = this.ModelMap.GetDfirNode(basePropertyNode) as NationalInstruments.Dfir.IPropertyNode;
            if (basePropertyDfirNode != null)
            {
                // Instance, error-terminal presence and the sub-item terminal come from the DFIR
                // node before the property items, which are handled one by one.
                basePropertyNode.Instance = basePropertyDfirNode.Instance;
                basePropertyNode.HasErrorTerminals = basePropertyDfirNode.HasErrorTerminals;
                ReflectHasSubItemTerminal(basePropertyNode, basePropertyDfirNode);
                foreach (var propertyItem in basePropertyDfirNode.PropertyItems)
                {
                    // The mapped source terminal must be a PropertyItemTerminal to take the DFIR
                    // property. Otherwise the terminal-format error is reported, once for each
                    // such item, and the loop goes on with the rest.
                    var propertyTerminal = this.ModelMap.GetModelTerminal(propertyItem.Terminal) as MocCommon.SourceModel.PropertyItemTerminal;
                    if (propertyTerminal != null)
                    {
                        propertyTerminal.Property = propertyItem.Property;
                    }
                    else
                    {
                        basePropertyNode.ReportMessage(new Message(basePropertyNode, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                            string.Format(CultureInfo.CurrentCulture,
                                Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsForTerminalFormat,
                                basePropertyNode)));
                    }
                }
            }
            else
            {
                basePropertyNode.ReportMessage(new Message(basePropertyNode, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                   string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, basePropertyNode)));
            }
            base.VisitBasePropertyNode(basePropertyNode);
        }

        private void ReflectHasSubItemTerminal(MocCommon.SourceModel.BasePropertyNode propertyNode, IPropertyNode dfirPropertyNode)
        {
            //The default value for this in SourceModel is false.
            propertyNode.HasSubItemTerminal = dfirPropertyNode.HasSubItemTerminal;
            // The flag is set before this check, which reads propertyNode.SubItemTerminal. A
            // mapping is added only when the DFIR node has a sub-item terminal that is not yet
            // mapped, so an existing mapping is never overwritten.
            if (dfirPropertyNode.HasSubItemTerminal && this.ModelMap.TryGetModelTerminal(dfirPropertyNode.SubItemTerminal) == null)
            {
                this.ModelMap.MapTerminal(propertyNode.SubItemTerminal, dfirPropertyNode.SubItemTerminal);
            }
        }

        /// <summary>
        /// Visitor implementation for EventDiagram.
        /// </summary>
        /// <param name="eventDiagram">EventDiagram element selected for visit.</param>
        public override void VisitEventDiagram(VI.SourceModel.EventDiagram eventDiagram)
        {
            // The base visit runs first, so every spec is adapted and validated after the
            // diagram's own reflection.
            base.VisitEventDiagram(eventDiagram);

            foreach (var spec in eventDiagram.AttachedEvents)
            {
                // Update for dynamic specs with event names changing fco.
                // Must remove and re-add the event spec to correctly update the event name.
                // This is because the 'spec' source model element doesn't have the ability to look
                // in a dfir 'event bundle node' to find teh right name. We must use the info from the attach
                // event on the SM node.
                if (spec.EventSourceType == NationalInstruments.SourceModel.EventSourceType.Dynamic)
                {
                    // The as cast gives null if the structure is not a DFIR EventStructure, and
                    // the next line then throws NullReferenceException.
                    var eventStructureNode = ModelMap.GetDfirNode(eventDiagram.Structure) as EventStructure;
                    var dfirEvent = eventStructureNode.EventSpecs.FirstOrDefault(s => s.EventSourceKind == EventSourceKind.Dynamic &&
                        s.DynamicEventIndex == spec.EventIndex);
                    if (dfirEvent != null && spec.EventType != dfirEvent.EventDataType)
                    {
                        spec.AdaptToEventType(dfirEvent.EventDataType);
                    }
                }
                // Every spec is validated, dynamic or not, so the IsValid values read by
                // SetEventDiagramValidity are current.
                spec.ValidateStateFromReflection();
            }
            // We check for incompatible events only after the typing propagation has finished.
            SetEventDiagramValidity(eventDiagram);
        }

        private void SetEventDiagramValidity(VI.SourceModel.EventDiagram eventDiagram)
        {
            // An event diagram with no attached events, or with any invalid one, is invalid
            // without asking the DFIR. Only a diagram whose events are all valid is checked for
            // incompatible events.
            var eventDiagramHasInvalidEvents = eventDiagram.AttachedEvents.Any() == false ||
                                        eventDiagram.AttachedEvents.Any(e => !e.IsValid);

            if (!eventDiagramHasInvalidEvents)
            {
                // A direct cast is used, so a missing or non-Diagram DFIR node fails here instead
                // of being reported.
                var eventDiagramDfirNode = (Diagram)this.ModelMap.GetDfirNode(eventDiagram);
                eventDiagramHasInvalidEvents = EventStructure.GetIncompatibleEventsInDiagram(eventDiagramDfirNode);
            }

            eventDiagram.HasInvalidEvents = eventDiagramHasInvalidEvents;
        }

        /// <summary>
        /// Visitor implementation for LeftDynamicEventRegistration.
        /// </summary>
        /// <param name="leftDynamicEventRegistration">LeftDynamicEventRegistration element selected for visit.</param>
        public override void VisitLeftDynamicEventRegistration(VI.SourceModel.LeftDynamicEventRegistration leftDynamicEventRegistration)
        {
            base.VisitLeftDynamicEventRegistration(leftDynamicEventRegistration);
            // A direct cast is used, so a DFIR node of another type throws InvalidCastException.
            // The dynamic event type is copied after the base visit.
            var dfirNode = (LeftDynamicEventRegistrationNode)this.ModelMap.GetDfirNode(leftDynamicEventRegistration);
            leftDynamicEventRegistration.DynamicEventType = dfirNode.DynamicEventType;
        }

        /// <summary>
        /// Visitor implementation for EventDataNode.
        /// </summary>
        /// <param name="eventDataNode">EventDataNode element selected for visit.</param>
        public override void VisitEventDataNode(VI.SourceModel.EventDataNode eventDataNode)
        {
            // The event diagram's Index selects the matching output of the event data border node.
            // Example: diagram index 2 reads OutputTerminals[2]. The type is updated before the
            // base visit runs.
            var eventDiagram = (VI.SourceModel.EventDiagram)eventDataNode.OwningDiagram;
            var eventIndex = eventDiagram.Index;
            var dfirEventStructureNode = (EventStructure)this.ModelMap.GetDfirNode(eventDiagram.Structure);
            var dfirEventDataBorderNode = dfirEventStructureNode.EventDataBorderNode;
            var dataType = dfirEventDataBorderNode.OutputTerminals[eventIndex].DataType;
            eventDataNode.UpdateInstanceDataType(dataType);
            base.VisitEventDataNode(eventDataNode);
        }

        /// <summary>
        /// Visitor implementation for EventFilterNode.
        /// </summary>
        /// <param name="eventFilterNode">EventFilterNode element selected for visit.</param>
        public override void VisitEventFilterNode(VI.SourceModel.EventFilterNode eventFilterNode)
        {
            // Same as VisitEventDataNode, but the filter border node's inputs are indexed by
            // diagram: index 1 reads InputTerminals[1].
            var eventDiagram = (VI.SourceModel.EventDiagram)eventFilterNode.OwningDiagram;
            var eventIndex = eventDiagram.Index;
            var dfirEventStructureNode = (EventStructure)this.ModelMap.GetDfirNode(eventDiagram.Structure);
            var dfirEventFilterBorderNode = dfirEventStructureNode.EventFilterBorderNode;
            var dataType = dfirEventFilterBorderNode.InputTerminals[eventIndex].DataType;
            eventFilterNode.UpdateInstanceDataType(dataType);
            base.VisitEventFilterNode(eventFilterNode);
        }

        /// <summary>
        /// Visitor implementation for RegisterForEvents.
        /// </summary>
        /// <param name="registerForEvents">RegisterForEvents element selected for visit.</param>
        public override void VisitRegisterForEvents(VI.SourceModel.RegisterForEvents registerForEvents)
        {
            var dfirNode = this.ModelMap.GetDfirNode(registerForEvents) as NationalInstruments.Dfir.RegisterForEventsNode;
            if (dfirNode != null)
            {
                // The chunk count is set first so the growable terminals exist. Then come growable
                // types, fixed types, remapping, and finally usages, which need the remapped
                // terminals.
                ReflectChunkCount(registerForEvents, dfirNode);
                ReflectDataTypesOfGrowableTerminals(registerForEvents, dfirNode);
                ReflectDataTypesOfNonGrowableTerminals(registerForEvents);
                RemapGrowableTerminals(registerForEvents, dfirNode);
                ReflectTerminalsUsages(registerForEvents);
            }
            else
            {
                registerForEvents.ReportMessage(new Message(registerForEvents, MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat, registerForEvents)));
            }
        }

        private static void ReflectChunkCount(VI.SourceModel.RegisterForEvents node, NationalInstruments.Dfir.RegisterForEventsNode dfirNode)
        {
            // One chunk per DFIR event source. The coerced count is that number when the
            // registration input is connected and 0 otherwise. Example: 3 sources with an
            // unconnected input give coerced 0 and 3 chunks.
            var gridChunkCount = dfirNode.EventSources.Count();
            node.SetCoercedVerticalChunkCount(node.EventRegistrationInTerminal.Connected ? gridChunkCount : 0);
            NationalInstruments.SourceModel.VerticalGrowNodeExtensions.SetVerticalChunkCount(node, gridChunkCount, NationalInstruments.SourceModel.GrowNodeResizeDirection.Right);
        }

        private static void ReflectDataTypesOfGrowableTerminals(VI.SourceModel.RegisterForEvents node,
            NationalInstruments.Dfir.RegisterForEventsNode dfirNode)
        {
            // ReflectChunkCount has already made VerticalChunkCount equal to the number of event
            // sources, so the range gives one chunk index per source. Key is the DFIR event source
            // and Value is the chunk index.
            foreach (var pair in EnumerableHelper.Zip(dfirNode.EventSources, Enumerable.Range(0, node.VerticalChunkCount)))
            {
                var index = pair.Value;
                var dfirEventSource = pair.Key;
                ReflectTerminalTypeFromEventSource(node.GetEventSourceTerminalInVerticalChunk(index), dfirEventSource);
            }
        }

        private static void ReflectTerminalTypeFromEventSource(VI.SourceModel.EventSourceTerminal eventSourceTerminal,
            NationalInstruments.Dfir.EventSourceWrapper eventSource)
        {
            // Both the type and the selected event name are written without an equality check.
            eventSourceTerminal.DataType = eventSource.EventSource.DataType;
            eventSourceTerminal.SelectedEventName = eventSource.SelectedEventName;
        }

        private void ReflectDataTypesOfNonGrowableTerminals(VI.SourceModel.RegisterForEvents node)
        {
            // The first FixedTerminalCount terminals in Terminals order are the non-growable ones.
            // They get only their DFIR type, and unmapped ones are skipped.
            foreach (var terminal in node.Terminals.Take(node.FixedTerminalCount))
            {
                var dfirTerminal = this.ModelMap.TryGetDfirTerminal(terminal);
                if (dfirTerminal != null)
                    ReflectTerminalType(dfirTerminal, terminal);
            }
        }

        private void RemapGrowableTerminals(VI.SourceModel.RegisterForEvents node,
            NationalInstruments.Dfir.RegisterForEventsNode dfirNode)
        {
            // Pairs DFIR growable terminals with the source growable terminals in visual order, by
            // position, so the first DFIR growable terminal goes with the topmost source one.
            foreach (var pair in EnumerableHelper.Zip(dfirNode.GrowableTerminals, NationalInstruments.SourceModel.VerticalGrowNodeExtensions.GrowableTerminalsInVisualOrder(node)))
            {
                var dfirTerminal = pair.Key;
                var sourceModelTerminal = pair.Value;
                this.ModelMap.RemapTerminal(sourceModelTerminal, dfirTerminal);
            }
        }
    }
}
