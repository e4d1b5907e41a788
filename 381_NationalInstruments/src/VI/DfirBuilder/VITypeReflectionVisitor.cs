using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;



using NationalInstruments.Core;

using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.VI.DfirBuilder
{
    using Connectable = NationalInstruments.SourceModel.Connectable;
    using DataItem = NationalInstruments.Dfir.DataItem;
    using Dfir = NationalInstruments.Dfir;
    using Diagram = NationalInstruments.SourceModel.Diagram;
    using Direction = NationalInstruments.Dfir.Direction;
    using DisableStructure = NationalInstruments.Dfir.DisableStructure;
    using Element = NationalInstruments.SourceModel.Element;
    using Message = NationalInstruments.SourceModel.Message;
    using MethodCall = NationalInstruments.Dfir.MethodCall;
    using Node = NationalInstruments.SourceModel.Node;
    using SourceModel = NationalInstruments.SourceModel;
    using Terminal = NationalInstruments.Dfir.Terminal;
    using TerminalUsage = NationalInstruments.SourceModel.TerminalUsage;
    using Wire = NationalInstruments.SourceModel.Wire;

    /// <summary>
    /// Implements the complete type reflection algorithm for a VI.  That is, it is responsible for reflecting some
    /// information from the results of the DFIR type propagation pass through to the source model.  This process is
    /// largely self contained and results in any type changes due to type propagation being saved back to the source
    /// model.
    /// </summary>
    public class VITypeReflectionVisitor : IVirtualInstrumentVisitor
    {
        /// <summary>
        /// The error message category for errors encountered during type reflection.
        /// </summary>
        protected static readonly String TypeReflectionErrorsCategory = LocalizationHelpers.NotLocalized(
            "NationalInstruments.VI.DfirBuilder.VITypeReflectionVisitor");

        private readonly DfirVIModelMap _modelMap;

        /// <summary>
        /// An instance of VITypeReflectionVisitor must be given an instance of a DfirVIModelMap to assist it in
        /// reflection.  If you do not have a mapping already you may simply create a new DfirVImodelMap instance
        /// without mapping any elements.
        /// </summary>
        /// <param name="map">The model map used for the complete reflection process.</param>
        public VITypeReflectionVisitor(DfirVIModelMap map)
        {
            // The map may be empty, but it cannot be null.
            Verifier.VerifyArgumentIsNotNull(map, "map");
            _modelMap = map;
        }

        /// <summary>
        /// The model map used for the complete reflection process.  It may be either be an existing map
        /// passed to the construction of this class, or an empty map that is populated during the run of this
        /// algorithm.
        /// </summary>
        protected DfirVIModelMap ModelMap
        {
            get { return _modelMap; }
        }

        /// <summary>
        /// Reflects the information from a Dfir terminal's data types related to a source model terminal.
        /// </summary>
        /// <param name="dfirTerminal">The Dfir terminal having its type and various usage properties reflected from,
        /// cannot be null</param>
        /// <param name="sourceModelTerminal">The source model terminal that is having its type and various usage
        /// properties reflected onto, cannot be null</param>
        private static void ReflectTerminalTypeAndUsage(Terminal dfirTerminal, SourceModel.Terminal sourceModelTerminal)
        {
            ReflectTerminalType(dfirTerminal, sourceModelTerminal);
            ReflectTerminalUsage(dfirTerminal, sourceModelTerminal);
        }

        private static void ReflectTerminalType(Terminal dfirTerminal, SourceModel.Terminal sourceModelTerminal)
        {
            // The type is assigned only when it differs, so unchanged terminals are not written.
            if (!sourceModelTerminal.DataType.Equals(dfirTerminal.DataType))
            {
                sourceModelTerminal.DataType = dfirTerminal.DataType;
            }
        }

        private static void ReflectTerminalUsage(Terminal dfirTerminal, SourceModel.Terminal sourceModelTerminal)
        {
            // Usage is always overwritten, translated from the DFIR usage.
            sourceModelTerminal.Usage = MocReflector.TranslateTerminalUsage(dfirTerminal.Usage);
        }

        /// <summary>
        /// Called to reflect the Terminal Usage and Type properties on to all Source Model terminals that have a
        /// corresponding Dfir node.
        /// </summary>
        protected internal virtual void ReflectTerminalsTypesAndUsages(SourceModel.Connectable node)
        {
            // Terminals with no DFIR counterpart keep their current type and usage.
            foreach (SourceModel.Terminal terminal in node.Terminals)
            {
                Terminal dfirTerminal = ModelMap.TryGetDfirTerminal(terminal);
                if (dfirTerminal != null)
                {
                    ReflectTerminalTypeAndUsage(dfirTerminal, terminal);
                }
            }
        }

        private void ReflectTerminalsUsages(SourceModel.Connectable node)
        {
            foreach (SourceModel.Terminal terminal in node.Terminals)
            {
                Terminal dfirTerminal = ModelMap.TryGetDfirTerminal(terminal);
                if (dfirTerminal != null)
                {
                    ReflectTerminalUsage(dfirTerminal, terminal);
                }
            }
        }

        /// <summary>
        /// Unset, and any value not listed, map to Undefined.
        /// </summary>
        internal static NationalInstruments.SourceModel.Direction TranslateDirection(NationalInstruments.Dfir.Direction direction)
        {
            switch (direction)
            {
                case Dfir.Direction.Input:
                    return SourceModel.Direction.In;
                case Dfir.Direction.Output:
                    return SourceModel.Direction.Out;
                case Dfir.Direction.InOut:
                    return SourceModel.Direction.InOut;
                case Dfir.Direction.Unset:
                default:
                    return SourceModel.Direction.Undefined;
            }
        }

        #region IVirtualInstrumentVisitor interface

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.ArrayIndex">ArrayIndex node</see>.
        /// </summary>
        /// <param name="arrayIndex">The Array Index node on which to run the visitor.</param>
        public void VisitArrayIndex(NationalInstruments.VI.SourceModel.ArrayIndex arrayIndex)
        {
            if (!(ModelMap.GetDfirNode(arrayIndex) is NationalInstruments.Dfir.ArrayIndexNode dfirArrayIndexNode))
            {
                arrayIndex.ReportMessage(new Message(arrayIndex, MessageSeverity.Error, TypeReflectionErrorsCategory,
                    MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            arrayIndex)
                    }));

                return;
            }

            var rankInSourceModel = arrayIndex.Rank;
            var numberOfDimensionsInDfir = dfirArrayIndexNode.NumberOfDimensions;
            // The rank changes to the DFIR dimension count in either direction. Only growth needs
            // new mappings, because the dimensions below the old rank are already mapped.
            if (rankInSourceModel != numberOfDimensionsInDfir)
            {
                arrayIndex.Rank = numberOfDimensionsInDfir;
                if (rankInSourceModel < numberOfDimensionsInDfir)
                {
                    // Each chunk has one index terminal per dimension. For example, growing from
                    // rank 1 to 3 with 2 chunks maps 4 terminals: dimensions 1 and 2 in chunks 0
                    // and 1.
                    for (int verticalChunkIndex = 0; verticalChunkIndex < arrayIndex.VerticalChunkCount; verticalChunkIndex++)
                    {
                        for (var dimension = rankInSourceModel; dimension < numberOfDimensionsInDfir; dimension++)
                        {
                            ModelMap.MapTerminal(arrayIndex.GetIndexTerminal(verticalChunkIndex, dimension),
                                dfirArrayIndexNode.GetIndexTerminal(verticalChunkIndex, dimension));
                        }
                    }
                }
            }

            // VisitNode comes after the remap, so the newly mapped index terminals also get their
            // types and usages reflected.
            VisitNode(arrayIndex);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.ArraySubset">ArraySubset node</see>.
        /// </summary>
        public void VisitArraySubset(NationalInstruments.VI.SourceModel.ArraySubset arraySubset)
        {
            if (!(ModelMap.GetDfirNode(arraySubset) is NationalInstruments.Dfir.ArraySubsetNode dfirArraySubsetNode))
            {
                arraySubset.ReportMessage(new Message(arraySubset, MessageSeverity.Error, TypeReflectionErrorsCategory,
                    MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            arraySubset)
                    }));

                return;
            }

            var rankInSourceModel = arraySubset.Rank;
            var numberOfDimensionsInDfir = dfirArraySubsetNode.NumberOfDimensions;
            if (rankInSourceModel != numberOfDimensionsInDfir)
            {
                arraySubset.Rank = numberOfDimensionsInDfir;
                if (rankInSourceModel < numberOfDimensionsInDfir)
                {
                    // ArraySubset has one index terminal and one length terminal per dimension.
                    // Growing from 1 to 2 dimensions maps two terminals for dimension 1.
                    for (var dimension = rankInSourceModel; dimension < numberOfDimensionsInDfir; dimension++)
                    {
                        ModelMap.MapTerminal(arraySubset.GetIndexTerminal(dimension),
                            dfirArraySubsetNode.GetIndexTerminal(dimension));
                        ModelMap.MapTerminal(arraySubset.GetLengthTerminal(dimension),
                            dfirArraySubsetNode.GetLengthTerminal(dimension));
                    }
                }
            }

            VisitNode(arraySubset);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.MocCommon.SourceModel.DataflowFunctionDefinition">DataflowFunctionDefinition node</see>.
        /// </summary>
        public void VisitDataflowFunctionDefinition(
            NationalInstruments.MocCommon.SourceModel.DataflowFunctionDefinition definition)
        {
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.MocCommon.SourceModel.FunctionDefinition">FunctionDefinition node</see>.
        /// </summary>
        public void VisitFunctionDefinition(NationalInstruments.MocCommon.SourceModel.FunctionDefinition functionDefinition)
        {
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.BlockDiagram">BlockDiagram node</see>.
        /// </summary>
        public void VisitBlockDiagram(NationalInstruments.VI.SourceModel.BlockDiagram blockDiagram)
        {
            VisitDiagram(blockDiagram);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.BorderNode">BorderNode node</see>.
        /// </summary>
        public void VisitBorderNode(NationalInstruments.SourceModel.BorderNode borderNode)
        {
            VisitConnectable(borderNode);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.BuildArray">BuildArray node</see>.
        /// </summary>
        public void VisitBuildArray(NationalInstruments.VI.SourceModel.BuildArray buildArray)
        {
            VisitNode(buildArray);
            var dfirBuildArray = ModelMap.GetDfirNode(buildArray) as BuildArrayNode;

            // Reflect BuildArray properties
            if (dfirBuildArray == null)
            {
                buildArray.ReportMessage(new Message(buildArray, MessageSeverity.Error, TypeReflectionErrorsCategory,
                    MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            buildArray)
                    }));
                return;
            }

            // A mode other than Normal or Invert changes nothing.
            switch (dfirBuildArray.ConcatenateInputsMode)
            {
                case BuildArrayNode.ConcatenateInputsModeResult.Normal:
                    // The first argument is true for Normal and false for Invert. Both also pass
                    // what the DFIR node can build and concatenate.
                    buildArray.ReflectMode(true, BuildArrayHelper.GetCanBuildArray(dfirBuildArray),
                        BuildArrayHelper.GetCanConcatenateInputs(dfirBuildArray));
                    break;
                case BuildArrayNode.ConcatenateInputsModeResult.Invert:
                    buildArray.ReflectMode(false, BuildArrayHelper.GetCanBuildArray(dfirBuildArray),
                        BuildArrayHelper.GetCanConcatenateInputs(dfirBuildArray));
                    break;
            }
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.BuildCluster">BuildCluster node</see>.
        /// </summary>
        public void VisitBuildCluster(NationalInstruments.VI.SourceModel.BuildCluster buildCluster)
        {
            VisitNode(buildCluster);
            var bcn = ModelMap.GetDfirNode(buildCluster) as BuildClusterNode;

            if (bcn == null)
            {
                buildCluster.ReportMessage(new Message(buildCluster, MessageSeverity.Error, TypeReflectionErrorsCategory,
                    MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            buildCluster)
                    }));
                return;
            }

            if (bcn.NumberOfInputs == 1)
            {
                // With a single DFIR input, the second source input is forced to the AlwaysCoerced
                // usage and the Void type. This overrides the values VisitNode reflected just
                // before.
                buildCluster.InputTerminals.ElementAt(1).Usage = TerminalUsage.AlwaysCoerced;
                buildCluster.InputTerminals.ElementAt(1).DataType = PFTypes.Void;
            }
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.BuildClusterArray">BuildClusterArray node</see>.
        /// </summary>
        public void VisitBuildClusterArray(NationalInstruments.VI.SourceModel.BuildClusterArray buildClusterArray)
        {
            VisitNode(buildClusterArray);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.BuildIndexAndBundleClusterArray">BuildIndexAndBundleClusterArray node</see>.
        /// </summary>
        public void VisitBuildIndexAndBundleClusterArray(NationalInstruments.VI.SourceModel.BuildIndexAndBundleClusterArray buildIndexAndBundleClusterArray)
        {
            VisitNode(buildIndexAndBundleClusterArray);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.Bundle">Bundle node</see>.
        /// </summary>
        public void VisitBundle(NationalInstruments.VI.SourceModel.Bundle bundle)
        {
            // Bundle, Unbundle, FrontPanel, Icon, MergeScript and SourceFile elements are not
            // reflected. Reaching one reports an error in the reflection category.
            bundle.ReportMessage(new Message(bundle, MessageSeverity.Error,
                TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                new[] {LocalizedStrings.VITypeReflectionVisitor_TypePropagationNotSupportedError}));
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.CallChain">CallChain node</see>.
        /// </summary>
        public void VisitCallChain(NationalInstruments.VI.SourceModel.CallChain callChain)
        {
            VisitNode(callChain);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.CaseDiagram">CaseDiagram node</see>.
        /// </summary>
        public void VisitCaseDiagram(NationalInstruments.VI.SourceModel.CaseDiagram caseDiagram)
        {
            VisitDiagram(caseDiagram);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.CaseSelector">CaseSelector node</see>.
        /// </summary>
        public void VisitCaseSelector(NationalInstruments.VI.SourceModel.CaseSelector caseSelector)
        {
            VisitCaseTunnel(caseSelector);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.CaseStructure">CaseStructure node</see>.
        /// </summary>
        public void VisitCaseStructure(NationalInstruments.VI.SourceModel.CaseStructure caseStructure)
        {
            // The selector type is captured before the nested visit, so VisitCaseStructureCore can
            // tell whether reflection changed it.
            VisitCaseStructureCore(caseStructure, caseStructure.SelectorType);
        }

        private void VisitCaseStructureCore(NationalInstruments.VI.SourceModel.CaseStructure caseStructure,
            ValriTor oldSelectorType)
        {
            VisitStackedStructure(caseStructure);

            ValriTor selectorType = caseStructure.SelectorType;

            // Case ranges and the default case are reflected only when the selector type changed
            // during this visit. An unchanged type leaves them untouched.
            if (oldSelectorType.Equals(selectorType))
            {
                return;
            }

            var dfirCaseStructure = ModelMap.GetDfirNode(caseStructure) as Dfir.CaseStructure;

            if (dfirCaseStructure == null)
            {
                caseStructure.ReportMessage(new Message(caseStructure, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            caseStructure)
                    }));

                return;
            }

            foreach (NationalInstruments.VI.SourceModel.CaseDiagram sourceModelDiagram in caseStructure.NestedDiagrams)
            {
                var dfirDiagram = ModelMap.GetDfirNode(sourceModelDiagram) as Dfir.Diagram;

                if (dfirDiagram == null)
                {
                    sourceModelDiagram.ReportMessage(new Message(sourceModelDiagram,
                        MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                        new[]
                        {
                            string.Format(CultureInfo.CurrentCulture,
                                LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                                sourceModelDiagram)
                        }));

                    continue;
                }

                // Update source model diagram case ranges.
                IEnumerable<DataRange> ranges = dfirCaseStructure.Selector.Ranges
                    .Where(range => range.DiagramIndex == dfirDiagram.Index)
                    .Select(range => range.Range);

                sourceModelDiagram.Ranges = ranges;
            }

            ////set the DefaultCase on the got back Diagram
            int dfirDefaultCaseIndex = dfirCaseStructure.Selector.DefaultDiagramIndex;
            // A negative DefaultDiagramIndex means there is no default case, and the current
            // default is then kept.
            if (dfirDefaultCaseIndex >= 0)
            {
                Dfir.Diagram dfirDefaultCase = dfirCaseStructure.Diagrams[dfirDefaultCaseIndex];
                var sourceModelDefaultCase =
                    ModelMap.GetModelElement(dfirDefaultCase) as NationalInstruments.VI.SourceModel.CaseDiagram;
                // The default is assigned only when it differs, and only when the DFIR diagram
                // maps back to a case diagram.
                if (sourceModelDefaultCase != null &&
                    sourceModelDefaultCase != caseStructure.DefaultCase)
                {
                    caseStructure.DefaultCase = sourceModelDefaultCase;
                }
            }
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.CaseTunnel">CaseTunnel node</see>.
        /// </summary>
        public void VisitCaseTunnel(NationalInstruments.VI.SourceModel.CaseTunnel caseTunnel)
        {
            VisitStackedStructureTunnel(caseTunnel);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.ComparisonNode">ComparisonNode node</see>.
        /// </summary>
        public void VisitComparisonNode(NationalInstruments.VI.SourceModel.ComparisonNode comparisonNode)
        {
            VisitNode(comparisonNode);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.Connectable">Connectable node</see>.
        /// </summary>
        public void VisitConnectable(Connectable connectable)
        {
            VisitConnectableProperties(connectable);
            ReflectTerminalsTypesAndUsages(connectable);
        }

        private void VisitConnectableProperties(Connectable connectable)
        {
            VisitElement(connectable);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.ConcatenateStrings">ConcatenateStrings node</see>.
        /// </summary>
        public void VisitConcatenateStrings(NationalInstruments.VI.SourceModel.ConcatenateStrings concatenateStrings)
        {
            VisitNode(concatenateStrings);
            var cn = ModelMap.GetDfirNode(concatenateStrings) as ConcatenateNode;

            if (cn == null)
            {
                concatenateStrings.ReportMessage(new Message(concatenateStrings, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            concatenateStrings)
                    }));
                return;
            }

            if (cn.NumberOfInputs == 1)
            {
                // This follows the same single-input rule as BuildCluster, with String instead of
                // Void.
                concatenateStrings.InputTerminals.ElementAt(1).Usage = TerminalUsage.AlwaysCoerced;
                concatenateStrings.InputTerminals.ElementAt(1).DataType = PFTypes.String;
            }
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.CallParentMethod">CallParentMethod node</see>.
        /// </summary>
        public void VisitCallParentMethod(NationalInstruments.VI.SourceModel.CallParentMethod callParentMethod)
        {
            VisitMethodCallLikeNode(callParentMethod);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.MocCommon.SourceModel.DataAccessor">DataAccessor node</see>.
        /// </summary>
        public void VisitDataAccessor(NationalInstruments.MocCommon.SourceModel.DataAccessor dataAccessor)
        {
            VisitNode(dataAccessor);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.MocCommon.SourceModel.DataItem">DataItem node</see>.
        /// </summary>
        public void VisitDataItem(NationalInstruments.MocCommon.SourceModel.DataItem dataItem)
        {
            // GetDfirDataItem is used without a null check, so every data item must have a DFIR
            // counterpart. The type and compiled name are written only when they changed.
            DataItem dfirDataItem = ModelMap.GetDfirDataItem(dataItem);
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
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.DecimateArray">DecimateArray node</see>.
        /// </summary>
        public void VisitDecimateArray(NationalInstruments.VI.SourceModel.DecimateArray decimateArray)
        {
            VisitNode(decimateArray);
        }

        /// <summary>
        /// Type Visitor callback for a decomposed plugin node.
        /// </summary>
        public void VisitDecomposedPluginNode(NationalInstruments.SourceModel.Node pluginNode)
        {
            Dfir.Node dfirNode = ModelMap.GetDfirNode(pluginNode);

            // Decomposed plugin nodes are reflected through the terminal associations recorded for
            // their DFIR node.
            DecompositionTerminalAssociator dta = ModelMap.GetDecompositionTerminalAssociator(dfirNode);

            ////CopyPluginNodeInputTerminalTypesAndErrors has to be done first
            ////since some of the input terminal associations can be changed from the result
            ////of this method.  ie if a plugin node's control inside it errors then
            ////the input terminals to the plugin node needs to reflect that.
            bool problemReflectingInputTerminals;
            bool problemReflectingNode;
            CopyPluginNodeInputTerminalTypesAndErrors(pluginNode, dta, out problemReflectingInputTerminals,
                out problemReflectingNode);

            CopyPluginNodeOutputTypes(pluginNode, dta);
        }

        private List<Terminal> GetLowestLevelTerminals(IEnumerable<Terminal> initialList,
            List<Terminal> finalList = null)
        {
            if (finalList == null)
            {
                finalList = new List<Terminal>();
            }

            foreach (Terminal terminal in initialList)
            {
                // A terminal whose parent is a decomposed node no longer on the graph is replaced,
                // recursively, by the inner terminals with the same name. Terminals on the graph
                // are kept as they are.
                if (terminal.ParentNode is IDecomposeImplementation && !terminal.ParentNode.IsOnGraph())
                {
                    var decomp_associations = ModelMap.GetDecompositionTerminalAssociator(terminal.ParentNode);
                    // finalList is shared across the recursion so every level appends to one list.
                    GetLowestLevelTerminals(decomp_associations.GetAssociatedTerminalsByName(terminal.Name), finalList);
                }
                else
                {
                    finalList.Add(terminal);
                }
            }

            return finalList;
        }

        private void CopyPluginNodeInputTerminalTypesAndErrors(NationalInstruments.SourceModel.Node pluginNode,
            DecompositionTerminalAssociator associator, out bool nodeProblem, out bool terminalProblem)
        {
            var problemOutputs = new HashSet<Terminal>();

            //get our list of the decomposed problem terminals off of our outputs
            foreach (SourceModel.Terminal outerTerminal in pluginNode.OutputTerminals)
            {
                List<Terminal> problemFromTotals =
                    associator.GetAssociatedTerminalsByName(outerTerminal.TerminalIdentifier);

                // These are the lowest-level terminals reached from every output. They tell which
                // decomposed inputs are problem inputs.
                problemOutputs.AddRange(GetLowestLevelTerminals(problemFromTotals));
            }

            nodeProblem = false;
            terminalProblem = false;

            foreach (SourceModel.Terminal outerTerminal in pluginNode.InputTerminals)
            {
                Terminal innerTerminal =
                    PluginNodeReflectionHelper.GetPluginNodeInputTerminalForReflection(
                        outerTerminal.TerminalIdentifier, ModelMap, associator, problemOutputs, ref terminalProblem,
                        ref nodeProblem);

                if (innerTerminal != null)
                {
                    ReflectTerminalTypeAndUsage(innerTerminal, outerTerminal);
                    continue;
                }

                // Mark the outer input terminal as passthrough, since it
                // will go unconnected in the decomposition.
                outerTerminal.Usage = TerminalUsage.AlwaysCoerced;
                // Select the proper type of the passthrough terminal by looking 
                // at the type of the wire leaving the terminal.
                // We may need to revisit this behaviour if/when decomposition
                // supports values DIFFERENT than terminal types.
                if (outerTerminal.ConnectedTerminal != null)
                {
                    Element otherTerminalOwner = outerTerminal.ConnectedTerminal.Owner;
                    // A direct cast is used, so the element owning the connected terminal must map
                    // to a DFIR Wire.
                    Terminal firstInputTerminal = ((Dfir.Wire)ModelMap.GetDfirNode(otherTerminalOwner)).InputTerminals.FirstOrDefault();

                    // If the wire has no input terminal, the terminal keeps its current type.
                    if (firstInputTerminal != null)
                    {
                        outerTerminal.DataType = firstInputTerminal.DataType;
                    }
                }
            }
        }

        private void CopyPluginNodeOutputTypes(NationalInstruments.SourceModel.Node pluginNode,
            DecompositionTerminalAssociator associator)
        {
            foreach (SourceModel.Terminal outerTerminal in pluginNode.OutputTerminals)
            {
                // Void is used when there is neither an inner terminal nor a passthrough, and also
                // when the passthrough input name does not resolve.
                ValriTor typeToSet = PFTypes.Void;

                Terminal innerTerminal =
                    PluginNodeReflectionHelper.GetPluginNodeOutputTerminalForReflection(
                        outerTerminal.TerminalIdentifier, ModelMap, associator);

                if (innerTerminal != null)
                {
                    typeToSet = innerTerminal.DataType;
                }
                else
                {
                    // The plugin node doesn't have a decomposition, or a decomposition
                    // with an output corresponding to our output terminal.  We now need
                    // to resolve the type of the terminal.

                    // First, is there a PASSTHROUGH for this terminal?
                    var input = associator.GetAssociatedInputFromOutputTerminalName(outerTerminal.TerminalIdentifier);
                    if (input != null)
                    {
                        // Passthrough.  Take the type of the input terminal as the type of this output.
                        if (pluginNode.TryGetTerminal(input, out var inputTerminal))
                        {
                            typeToSet = inputTerminal.DataType;
                        }
                    }
                }

                // The type is assigned only when it differs from the current one.
                if (!outerTerminal.DataType.Equals(typeToSet))
                {
                    outerTerminal.DataType = typeToSet;
                }
            }
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.DeleteFromArray">DeleteFromArray node</see>.
        /// </summary>
        public void VisitDeleteFromArray(NationalInstruments.VI.SourceModel.DeleteFromArray deleteFromArray)
        {
            var dfirDeleteFromArrayNode =
                ModelMap.GetDfirNode(deleteFromArray) as NationalInstruments.Dfir.DeleteFromArrayNode;
            if (dfirDeleteFromArrayNode == null)
            {
                deleteFromArray.ReportMessage(new Message(deleteFromArray, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            deleteFromArray)
                    }));
                return;
            }

            var rankInSourceModel = deleteFromArray.Rank;
            var numberOfDimensionsInDfir = dfirDeleteFromArrayNode.NumberOfDimensions;
            if (rankInSourceModel != numberOfDimensionsInDfir)
            {
                deleteFromArray.Rank = numberOfDimensionsInDfir;
                if (rankInSourceModel < numberOfDimensionsInDfir)
                {
                    // DeleteFromArray has a single index terminal per dimension and no chunks.
                    for (var dimension = rankInSourceModel; dimension < numberOfDimensionsInDfir; dimension++)
                    {
                        ModelMap.MapTerminal(deleteFromArray.GetIndexTerminal(dimension),
                            dfirDeleteFromArrayNode.GetIndexTerminal(dimension));
                    }
                }
            }

            VisitNode(deleteFromArray);
        }

        private void ReplaceOverloadedNodes(Diagram diagram)
        {
            // Pairs are collected first because Replace changes diagram.Nodes, and that collection
            // cannot be changed while it is being enumerated.
            var pairs = new List<Tuple<Node, Node>>();
            foreach (Node node in diagram.Nodes)
            {
                var replacement = ModelMap.TryGetReplaceElement(node);
                if (replacement != null)
                {
                    pairs.Add(new Tuple<Node, Node>(node, (Node)replacement));
                }
            }

            foreach (Tuple<Node, Node> pair in pairs)
            {
                var original = pair.Item1;
                var replacement = pair.Item2;
                original.Replace(replacement);
                // The replacement's DFIR node and terminals are stamped with ids built from the
                // replacement source elements. Without this they would keep pointing at the
                // original node.
                SetSourceModelIdOnReplacementDfirNodeAndTerminals(replacement);
            }
        }

        private void SetSourceModelIdOnReplacementDfirNodeAndTerminals(Node replacementNode)
        {
            Dfir.Node replacementDfirNode = ModelMap.TryGetDfirNode(replacementNode);
            // A replacement with no DFIR node gets no ids.
            if (replacementDfirNode == null)
            {
                return;
            }

            replacementDfirNode.SetSourceModelId(
                ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(replacementNode));

            foreach (Terminal terminal in replacementDfirNode.Terminals)
            {
                // Only terminals that have a source model counterpart get an id. The rest keep
                // their current one.
                var sourceModelTerminal = ModelMap.TryGetModelTerminal(terminal);
                if (sourceModelTerminal != null)
                {
                    terminal.SetSourceModelId(
                        ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(sourceModelTerminal));
                }
            }
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.Diagram">Diagram node</see>.
        /// </summary>
        public void VisitDiagram(Diagram diagram)
        {
            // Overloaded nodes are swapped for their replacements before the walk, so the loops
            // below visit the replacement nodes.
            ReplaceOverloadedNodes(diagram);

            foreach (Node node in diagram.Nodes)
            {
                node.AcceptVisitor(this);
            }

            // Wires are visited after all nodes, and only call VisitElement.
            foreach (Wire wire in diagram.Wires)
            {
                wire.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.DisableTunnel">DisableTunnel node</see>.
        /// </summary>
        public void VisitDisableTunnel(NationalInstruments.VI.SourceModel.DisableTunnel disableTunnel)
        {
            VisitStackedStructureTunnel(disableTunnel);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.DisableDiagram">DisableDiagram node</see>.
        /// </summary>
        public void VisitDisableDiagram(NationalInstruments.VI.SourceModel.DisableDiagram disableDiagram)
        {
            VisitDiagram(disableDiagram);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.DisableStructure">DisableStructure node</see>.
        /// </summary>
        public void VisitDisableStructure(NationalInstruments.VI.SourceModel.DisableStructure disableStructure)
        {
            VisitStackedStructure(disableStructure);

            DisableStructure dfirDisableStructure = ModelMap.GetDfirNode(disableStructure) as DisableStructure;

            if (dfirDisableStructure == null)
            {
                disableStructure.ReportMessage(new Message(disableStructure, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            disableStructure)
                    }));
                return;
            }

            // The index counts every nested diagram, including ones that are not disable diagrams,
            // so it stays aligned with dfirDisableStructure.Frames.
            int index = 0;
            foreach (NationalInstruments.SourceModel.NestedDiagram nestedDiagram in disableStructure.NestedDiagrams)
            {
                var sourceModelDisableDiagram = nestedDiagram as NationalInstruments.VI.SourceModel.DisableDiagram;
                if (sourceModelDisableDiagram != null)
                {
                    var dfirDiagram = ModelMap.GetDfirNode(sourceModelDisableDiagram) as Dfir.Diagram;

                    if (dfirDiagram == null)
                    {
                        sourceModelDisableDiagram.ReportMessage(new Message(sourceModelDisableDiagram,
                            MessageSeverity.Error, TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                            new[]
                            {
                                string.Format(CultureInfo.CurrentCulture,
                                    LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                                    sourceModelDisableDiagram)
                            }));
                    }
                    else if (sourceModelDisableDiagram.HasConditionsChanged(dfirDisableStructure.Frames[index].DisableCondition))
                    {
                        // Update source model disable frame disable conditions.

                        IEnumerable<Dfir.DisableCondition> conditions = dfirDisableStructure.Frames
                            .Where(frame => frame.FrameIndex == dfirDiagram.Index)
                            .Select(frame => frame.DisableCondition);

                        sourceModelDisableDiagram.Conditions = conditions;
                    }
                }

                index++;
            }

            // -1 stands for no default frame, and then the default diagram is left as it is.
            int defaultDiagramIndex = dfirDisableStructure.DefaultFrame == null ? -1 : dfirDisableStructure.DefaultFrame.FrameIndex;

            if (defaultDiagramIndex >= 0)
            {
                Dfir.Diagram defaultCase = dfirDisableStructure.Diagrams[defaultDiagramIndex];
                var sourceModelDefaultCase = ModelMap.GetModelElement(defaultCase) as NationalInstruments.VI.SourceModel.DisableDiagram;
                if (sourceModelDefaultCase != null &&
                    sourceModelDefaultCase != disableStructure.DefaultDiagram)
                {
                    disableStructure.DefaultDiagram = sourceModelDefaultCase;
                }
            }

            int activeDiagramIndex = dfirDisableStructure.ActiveFrame == null ? -1 : dfirDisableStructure.ActiveFrame.FrameIndex;

            // With no active frame the active diagram is cleared. The default diagram, by
            // contrast, is kept when there is no default.
            if (activeDiagramIndex >= 0)
            {
                Dfir.Diagram activeCase = dfirDisableStructure.Diagrams[activeDiagramIndex];
                var sourceModelDisableDiagram = ModelMap.GetModelElement(activeCase) as NationalInstruments.VI.SourceModel.DisableDiagram;
                if (sourceModelDisableDiagram != null)
                {
                    disableStructure.ActiveDiagram = sourceModelDisableDiagram;
                }
            }
            else
            {
                disableStructure.ActiveDiagram = null;
            }
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.Element">Element node</see>.
        /// </summary>
        public void VisitElement(NationalInstruments.SourceModel.Element element)
        {
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.SequenceStructure">SequenceStructure node</see>.
        /// </summary>
        public void VisitSequenceStructure(NationalInstruments.VI.SourceModel.SequenceStructure sequenceStructure)
        {
            VisitStructureComponents(sequenceStructure);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.FlatSequence">FlatSequence node</see>.
        /// </summary>
        public void VisitFlatSequence(NationalInstruments.VI.SourceModel.FlatSequence flatSequence)
        {
            VisitSequenceStructure(flatSequence);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.FlatSequenceTunnel">FlatSequenceTunnel node</see>.
        /// </summary>
        public void VisitFlatSequenceTunnel(NationalInstruments.VI.SourceModel.FlatSequenceTunnel tunnel)
        {
            VisitTunnel(tunnel);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.ForLoop">ForLoop node</see>.
        /// </summary>
        public void VisitForLoop(NationalInstruments.VI.SourceModel.ForLoop forLoop)
        {
            VisitLoop(forLoop);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.FormatIntoString">FormatIntoString node</see>.
        /// </summary>
        public void VisitFormatIntoString(FormatIntoString formatIntoString)
        {
            if (!(ModelMap.GetDfirNode(formatIntoString) is FormatIntoStringNode formatIntoStringNode))
            {
                formatIntoString.ReportMessage(new Message(formatIntoString, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            formatIntoString)
                    }));

                return;
            }

            var chunkCountInSourceModel = formatIntoString.VerticalChunkCount;
            var numberOfChunksInDfir = formatIntoStringNode.NumberOfChunks;
            if (chunkCountInSourceModel != numberOfChunksInDfir)
            {
                // The node is resized first so the new element terminals exist before they are
                // mapped. Extra chunks are removed from, or added to, the bottom.
                formatIntoString.SetVerticalChunkCount(numberOfChunksInDfir, GrowNodeResizeDirection.Down);
                if (chunkCountInSourceModel < numberOfChunksInDfir)
                {
                    // Chunks below the old count are already mapped, so both terminal lists skip
                    // them. For example, growing from 2 to 4 chunks maps terminals 2 and 3. Zip
                    // stops at the shorter list.
                    IEnumerable<SourceModel.Terminal> inputs =
                        formatIntoString.ElementInputTerminals.Skip(chunkCountInSourceModel);
                    IEnumerable<Terminal> dfirInputs =
                        formatIntoStringNode.ElementInputTerminals.Skip(chunkCountInSourceModel);

                    foreach (Tuple<SourceModel.Terminal, Terminal> mapping in inputs.Zip(dfirInputs,
                        Tuple.Create))
                    {
                        ModelMap.MapTerminal(mapping.Item1, mapping.Item2);
                    }
                }
            }

            VisitNode(formatIntoString);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.FormatIntoFile">FormatIntoFile node</see>.
        /// </summary>
        public void VisitFormatIntoFile(FormatIntoFile formatIntoFile)
        {
            if (!(ModelMap.GetDfirNode(formatIntoFile) is FormatIntoFileNode formatIntoFileNode))
            {
                formatIntoFile.ReportMessage(new Message(formatIntoFile, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            formatIntoFile)
                    }));

                return;
            }

            var chunkCountInSourceModel = formatIntoFile.VerticalChunkCount;
            var numberOfChunksInDfir = formatIntoFileNode.NumberOfChunks;
            if (chunkCountInSourceModel != numberOfChunksInDfir)
            {
                formatIntoFile.SetVerticalChunkCount(numberOfChunksInDfir, GrowNodeResizeDirection.Down);
                if (chunkCountInSourceModel < numberOfChunksInDfir)
                {
                    IEnumerable<SourceModel.Terminal> inputs =
                        formatIntoFile.ElementInputTerminals.Skip(chunkCountInSourceModel);
                    IEnumerable<Terminal> dfirInputs =
                        formatIntoFileNode.ElementInputTerminals.Skip(chunkCountInSourceModel);

                    foreach (Tuple<SourceModel.Terminal, Terminal> mapping in inputs.Zip(dfirInputs,
                        Tuple.Create))
                    {
                        ModelMap.MapTerminal(mapping.Item1, mapping.Item2);
                    }
                }
            }

            VisitNode(formatIntoFile);
        }

        /// <summary>
        /// Type Visitor callback for an <see cref="NationalInstruments.VI.SourceModel.Add">Add node</see>.
        /// </summary>
        public void VisitAdd(NationalInstruments.VI.SourceModel.Add add)
        {
            VisitNode(add);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.Multiply">Multiply node</see>.
        /// </summary>
        public void VisitMultiply(NationalInstruments.VI.SourceModel.Multiply multiply)
        {
            VisitNode(multiply);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.LogicalAnd">LogicalAnd node</see>.
        /// </summary>
        public void VisitLogicalAnd(NationalInstruments.VI.SourceModel.LogicalAnd logicalAnd)
        {
            VisitNode(logicalAnd);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.LogicalOr">LogicalOr node</see>.
        /// </summary>
        public void VisitLogicalOr(NationalInstruments.VI.SourceModel.LogicalOr logicalOr)
        {
            VisitNode(logicalOr);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.LogicalExclusiveOr">LogicalExclusiveOr node</see>.
        /// </summary>
        public void VisitLogicalExclusiveOr(NationalInstruments.VI.SourceModel.LogicalExclusiveOr logicalExclusiveOr)
        {
            VisitNode(logicalExclusiveOr);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.FrontPanel">FrontPanel node</see>.
        /// </summary>
        public void VisitFrontPanel(NationalInstruments.VI.SourceModel.FrontPanel frontPanel)
        {
            frontPanel.ReportMessage(new Message(frontPanel, MessageSeverity.Error,
                TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                new[] {LocalizedStrings.VITypeReflectionVisitor_TypePropagationNotSupportedError}));
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.Icon">Icon node</see>.
        /// </summary>
        public void VisitIcon(NationalInstruments.SourceModel.Icon icon)
        {
            icon.ReportMessage(new Message(icon, MessageSeverity.Error, TypeReflectionErrorsCategory,
                MessageDescriptor.Empty,
                new[] {LocalizedStrings.VITypeReflectionVisitor_TypePropagationNotSupportedError}));
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.InitializeArray">InitializeArray node</see>.
        /// </summary>
        public void VisitInitializeArray(NationalInstruments.VI.SourceModel.InitializeArray initializeArray)
        {
            VisitNode(initializeArray);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.InPlaceElementStructure">InPlaceElementStructure node</see>.
        /// </summary>
        public void VisitInPlaceElementStructure(
            NationalInstruments.VI.SourceModel.InPlaceElementStructure inPlaceElementStructure)
        {
            VisitStructure(inPlaceElementStructure);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.DataValueReferenceReadPoser">DataValueReferenceReadPoser node</see>.
        /// </summary>
        public void VisitDataValueReferenceReadPoser(
            NationalInstruments.VI.SourceModel.DataValueReferenceReadPoser dataValueReferenceReadPoser)
        {
            VisitBorderNode(dataValueReferenceReadPoser);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.DataValueReferenceWritePoser">DataValueReferenceWritePoser node</see>.
        /// </summary>
        public void VisitDataValueReferenceWritePoser(
            NationalInstruments.VI.SourceModel.DataValueReferenceWritePoser dataValueReferenceWritePoser)
        {
            VisitBorderNode(dataValueReferenceWritePoser);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.ArrayIndexReplaceReadPoser">ArrayIndexReplaceReadPoser node</see>.
        /// </summary>
        public void VisitArrayIndexReplaceReadPoser(
            NationalInstruments.VI.SourceModel.ArrayIndexReplaceReadPoser arrayIndexReplaceReadPoser)
        {
            var dfirArrayIndexReplaceReadPoserNode =
                ModelMap.GetDfirNode(arrayIndexReplaceReadPoser) as NationalInstruments.Dfir.ArrayIndexReplaceReadPoser;
            if (dfirArrayIndexReplaceReadPoserNode == null)
            {
                arrayIndexReplaceReadPoser.ReportMessage(new Message(arrayIndexReplaceReadPoser, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            arrayIndexReplaceReadPoser)
                    }));
            }
            else
            {
                var rankInSourceModel = arrayIndexReplaceReadPoser.Rank;
                var numberOfDimensionsInDfir = dfirArrayIndexReplaceReadPoserNode.NumberOfDimensions;
                if (rankInSourceModel != numberOfDimensionsInDfir)
                {
                    arrayIndexReplaceReadPoser.Rank = numberOfDimensionsInDfir;
                    if (rankInSourceModel < numberOfDimensionsInDfir)
                    {
                        // This follows the same per-chunk, per-new-dimension mapping as
                        // ArrayIndex. It runs before VisitBorderNode so the new terminals are
                        // reflected.
                        for (int verticalChunkIndex = 0;
                            verticalChunkIndex < arrayIndexReplaceReadPoser.VerticalChunkCount;
                            verticalChunkIndex++)
                        {
                            for (var dimension = rankInSourceModel; dimension < numberOfDimensionsInDfir; dimension++)
                            {
                                ModelMap.MapTerminal(
                                    arrayIndexReplaceReadPoser.GetIndexTerminal(verticalChunkIndex, dimension),
                                    dfirArrayIndexReplaceReadPoserNode.GetIndexTerminal(verticalChunkIndex, dimension));
                            }
                        }
                    }
                }
            }

            VisitBorderNode(arrayIndexReplaceReadPoser);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.UnbundleBundleReadPoser">UnbundleBundleReadPoser node</see>.
        /// </summary>
        public void VisitUnbundleBundleReadPoser(
            NationalInstruments.VI.SourceModel.UnbundleBundleReadPoser unbundleBundleReadPoser)
        {
            var dfirUnbundleBundleReadPoser =
                ModelMap.GetDfirNode(unbundleBundleReadPoser) as NationalInstruments.Dfir.UnbundleBundleReadPoser;
            if (dfirUnbundleBundleReadPoser == null)
            {
                unbundleBundleReadPoser.ReportMessage(new Message(unbundleBundleReadPoser, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            unbundleBundleReadPoser)
                    }));
            }
            else
            {
                // The instance type is copied before the base property visit, so that visit sees
                // the new type.
                unbundleBundleReadPoser.InstanceDataType = dfirUnbundleBundleReadPoser.InstanceDataType;
            }

            // The base property visit runs even after an error, and then reports the same missing
            // node again.
            VisitBasePropertyNode(unbundleBundleReadPoser);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.UnbundleBundleWritePoser">UnbundleBundleWritePoser node</see>.
        /// </summary>
        public void VisitUnbundleBundleWritePoser(
            NationalInstruments.VI.SourceModel.UnbundleBundleWritePoser unbundleBundleWritePoser)
        {
            var dfirUnbundleBundleWritePoser =
                ModelMap.GetDfirNode(unbundleBundleWritePoser) as NationalInstruments.Dfir.UnbundleBundleWritePoser;
            if (dfirUnbundleBundleWritePoser == null)
            {
                unbundleBundleWritePoser.ReportMessage(new Message(unbundleBundleWritePoser, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            unbundleBundleWritePoser)
                    }));
            }
            else
            {
                unbundleBundleWritePoser.InstanceDataType = dfirUnbundleBundleWritePoser.InstanceDataType;
            }

            VisitBasePropertyNode(unbundleBundleWritePoser);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.UnbundleBundleReadPoserOuterTunnel">UnbundleBundleReadPoserOuterTunnel node</see>.
        /// </summary>
        public void VisitUnbundleBundleReadPoserOuterTunnel(
            NationalInstruments.VI.SourceModel.UnbundleBundleReadPoserOuterTunnel unbundleBundleReadPoserOuterTunnel)
        {
            VisitBorderNode(unbundleBundleReadPoserOuterTunnel);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.UnbundleBundleWritePoserOuterTunnel">UnbundleBundleWritePoserOuterTunnel node</see>.
        /// </summary>
        public void VisitUnbundleBundleWritePoserOuterTunnel(
            NationalInstruments.VI.SourceModel.UnbundleBundleWritePoserOuterTunnel unbundleBundleWritePoserOuterTunnel)
        {
            VisitBorderNode(unbundleBundleWritePoserOuterTunnel);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.ArrayIndexReplaceWritePoser">ArrayIndexReplaceWritePoser node</see>.
        /// </summary>
        public void VisitArrayIndexReplaceWritePoser(
            NationalInstruments.VI.SourceModel.ArrayIndexReplaceWritePoser arrayIndexReplaceWritePoser)
        {
            var dfirArrayIndexReplaceWritePoserNode =
                ModelMap.GetDfirNode(arrayIndexReplaceWritePoser) as NationalInstruments.Dfir.ArrayIndexReplaceWritePoser;
            if (dfirArrayIndexReplaceWritePoserNode == null)
            {
                arrayIndexReplaceWritePoser.ReportMessage(new Message(arrayIndexReplaceWritePoser, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            arrayIndexReplaceWritePoser)
                    }));
            }
            else
            {
                var rankInSourceModel = arrayIndexReplaceWritePoser.Rank;
                var numberOfDimensionsInDfir = dfirArrayIndexReplaceWritePoserNode.NumberOfDimensions;
                if (rankInSourceModel != numberOfDimensionsInDfir)
                {
                    arrayIndexReplaceWritePoser.Rank = numberOfDimensionsInDfir;
                    if (rankInSourceModel < numberOfDimensionsInDfir)
                    {
                        for (int verticalChunkIndex = 0;
                            verticalChunkIndex < arrayIndexReplaceWritePoser.VerticalChunkCount;
                            verticalChunkIndex++)
                        {
                            for (var dimension = rankInSourceModel; dimension < numberOfDimensionsInDfir; dimension++)
                            {
                                ModelMap.MapTerminal(
                                    arrayIndexReplaceWritePoser.GetIndexTerminal(verticalChunkIndex, dimension),
                                    dfirArrayIndexReplaceWritePoserNode.GetIndexTerminal(verticalChunkIndex, dimension));
                            }
                        }
                    }
                }
            }

            VisitBorderNode(arrayIndexReplaceWritePoser);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.InPlaceTunnel">InPlaceTunnel node</see>.
        /// </summary>
        public void VisitInPlaceTunnel(NationalInstruments.VI.SourceModel.InPlaceTunnel inPlaceTunnel)
        {
            VisitTunnel(inPlaceTunnel);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.InRangeAndCoerce">InRangeAndCoerce node</see>.
        /// </summary>
        public void VisitInRangeAndCoerce(NationalInstruments.VI.SourceModel.InRangeAndCoerce inRangeAndCoerce)
        {
            VisitComparisonNode(inRangeAndCoerce);
        }

        /// <summary>
        /// Type Visitor callback for an <see cref="NationalInstruments.VI.SourceModel.ArrayToCluster">ArrayToCluster node</see>.
        /// </summary>
        public void VisitArrayToCluster(NationalInstruments.VI.SourceModel.ArrayToCluster arrayToCluster)
        {
            VisitPrimitive(arrayToCluster);
        }

        /// <summary>
        /// Type Visitor callback for an <see cref="NationalInstruments.VI.SourceModel.WriteToTextFile">WriteToTextFile node</see>.
        /// </summary>
        public void VisitWriteToTextFile(NationalInstruments.VI.SourceModel.WriteToTextFile writeToTextFile)
        {
            VisitNode(writeToTextFile);
        }

        /// <summary>
        /// Type Visitor callback for an <see cref="NationalInstruments.VI.SourceModel.ReadFromTextFile">ReadFromTextFile node</see>.
        /// </summary>
        public void VisitReadFromTextFile(NationalInstruments.VI.SourceModel.ReadFromTextFile readFromTextFile)
        {
            VisitNode(readFromTextFile);
        }

        /// <summary>
        /// Type Visitor callback for an <see cref="NationalInstruments.VI.SourceModel.InsertIntoArray">InsertIntoArray node</see>.
        /// </summary>
        public void VisitInsertIntoArray(NationalInstruments.VI.SourceModel.InsertIntoArray insertIntoArray)
        {
            var dfirInsertIntoArray = ModelMap.GetDfirNode(insertIntoArray) as Dfir.InsertIntoArrayNode;

            if (dfirInsertIntoArray == null)
            {
                insertIntoArray.ReportMessage(new Message(insertIntoArray, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            insertIntoArray)
                    }));
                return;
            }

            var rankInSourceModel = insertIntoArray.Rank;
            var numberOfDimensionsInDfir = dfirInsertIntoArray.NumberOfDimensions;

            if (rankInSourceModel != numberOfDimensionsInDfir)
            {
                insertIntoArray.Rank = numberOfDimensionsInDfir;

                if (rankInSourceModel < numberOfDimensionsInDfir)
                {
                    // InsertIntoArray has a single index terminal per dimension.
                    for (int dimension = rankInSourceModel; dimension < numberOfDimensionsInDfir; dimension++)
                    {
                        ModelMap.MapTerminal(insertIntoArray.GetIndexTerminal(dimension),
                            dfirInsertIntoArray.GetIndexTerminal(dimension));
                    }
                }
            }

            VisitNode(insertIntoArray);
        }

        /// <summary>
        /// Type Visitor callback for an <see cref="NationalInstruments.VI.SourceModel.InterleaveArray">InterleaveArray node</see>.
        /// </summary>
        public void VisitInterleaveArray(NationalInstruments.VI.SourceModel.InterleaveArray interleaveArray)
        {
            VisitNode(interleaveArray);
        }

        /// <summary>
        /// Type Visitor callback for an <see cref="NationalInstruments.VI.SourceModel.IsEqual">IsEqual node</see>.
        /// </summary>
        public void VisitIsEqual(NationalInstruments.VI.SourceModel.IsEqual isEqual)
        {
            VisitComparisonNode(isEqual);
        }

        /// <summary>
        /// Type Visitor callback for an <see cref="NationalInstruments.VI.SourceModel.IsGreater">IsGreater node</see>.
        /// </summary>
        public void VisitIsGreater(NationalInstruments.VI.SourceModel.IsGreater isGreater)
        {
            VisitComparisonNode(isGreater);
        }

        /// <summary>
        /// Type Visitor callback for an <see cref="NationalInstruments.VI.SourceModel.IsGreaterOrEqual">IsGreaterOrEqual node</see>.
        /// </summary>
        public void VisitIsGreaterOrEqual(NationalInstruments.VI.SourceModel.IsGreaterOrEqual isGreaterOrEqual)
        {
            VisitComparisonNode(isGreaterOrEqual);
        }

        /// <summary>
        /// Type Visitor callback for an <see cref="NationalInstruments.VI.SourceModel.IsLess">IsLess node</see>.
        /// </summary>
        public void VisitIsLess(NationalInstruments.VI.SourceModel.IsLess isLess)
        {
            VisitComparisonNode(isLess);
        }

        /// <summary>
        /// Type Visitor callback for an <see cref="NationalInstruments.VI.SourceModel.IsLessOrEqual">IsLessOrEqual node</see>.
        /// </summary>
        public void VisitIsLessOrEqual(NationalInstruments.VI.SourceModel.IsLessOrEqual isLessOrEqual)
        {
            VisitComparisonNode(isLessOrEqual);
        }

        /// <summary>
        /// Type Visitor callback for an <see cref="NationalInstruments.VI.SourceModel.IsNotEqual">IsNotEqual node</see>.
        /// </summary>
        public void VisitIsNotEqual(NationalInstruments.VI.SourceModel.IsNotEqual isNotEqual)
        {
            VisitComparisonNode(isNotEqual);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.LeftShiftRegister">LeftShiftRegister node</see>.
        /// </summary>
        public void VisitLeftShiftRegister(NationalInstruments.VI.SourceModel.LeftShiftRegister register)
        {
            VisitBorderNode(register);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.Literal">Literal node</see>.
        /// </summary>
        public void VisitLiteral(NationalInstruments.MocCommon.SourceModel.ILiteralModel literal)
        {
            // Literals go through plugin handling first. Usages are reflected in both paths, and
            // types only through the plugin or property path.
            if (!TryHandleNodeAsPluginNode(literal.LiteralModel))
            {
                // VisitPlugin should have already called VisitConnectable if it completed the visit.
                VisitConnectableProperties(literal.LiteralModel);
            }

            ReflectTerminalsUsages(literal.LiteralModel);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.Loop">Loop node</see>.
        /// </summary>
        public void VisitLoop(NationalInstruments.VI.SourceModel.Loop loop)
        {
            VisitStructure(loop);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.LoopCondition">LoopCondition node</see>.
        /// </summary>
        public void VisitLoopCondition(NationalInstruments.VI.SourceModel.LoopCondition loopCondition)
        {
            VisitNode(loopCondition);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.LoopCount">LoopCount node</see>.
        /// </summary>
        public void VisitLoopCount(NationalInstruments.VI.SourceModel.LoopCount loopCount)
        {
            VisitBorderNode(loopCount);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.LoopIteration">LoopIteration node</see>.
        /// </summary>
        public void VisitLoopIteration(NationalInstruments.VI.SourceModel.LoopIteration loopIteration)
        {
            VisitNode(loopIteration);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.LoopTunnel">LoopTunnel node</see>.
        /// </summary>
        public void VisitLoopTunnel(NationalInstruments.VI.SourceModel.LoopTunnel loopTunnel)
        {
            VisitTunnel(loopTunnel);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.MaxAndMin">MaxAndMin node</see>.
        /// </summary>
        public void VisitMaxAndMin(NationalInstruments.VI.SourceModel.MaxAndMin maxAndMin)
        {
            VisitNode(maxAndMin);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.MergeScript">MergeScript node</see>.
        /// </summary>
        public void VisitMergeScript(NationalInstruments.SourceModel.MergeScript mergeScript)
        {
            mergeScript.ReportMessage(new Message(mergeScript, MessageSeverity.Error,
                TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                new[] {LocalizedStrings.VITypeReflectionVisitor_TypePropagationNotSupportedError}));
        }

        /// <summary>
        /// Terminals are compared position by position on data type. Any difference in count also
        /// counts as a mismatch. For example, 3 source terminals against 2 DFIR terminals returns
        /// true on the third, and 2 against 3 returns true at the final count check.
        /// </summary>
        private static bool AreTerminalsMismatched(IEnumerable<NationalInstruments.SourceModel.Terminal> nodeTerminals,
            EnumerableView<Terminal> dfirTerminals)
        {
            int index = 0;
            foreach (var sourceModelTerminal in nodeTerminals)
            {
                if (index >= dfirTerminals.Count)
                {
                    return true;
                }

                if (!sourceModelTerminal.DataType.Equals(dfirTerminals[index].DataType))
                {
                    return true;
                }

                index++;
            }

            // This catches DFIR having more terminals than the source model, which the loop alone
            // cannot see.
            if (index != dfirTerminals.Count)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.MocCommon.SourceModel.MocCommonMethodCall">MocCommonMethodCall node</see>.
        /// </summary>
        public void VisitMethodCall(NationalInstruments.MocCommon.SourceModel.MocCommonMethodCall callStatic)
        {
            // Nodes that provide their own DFIR builder skip overload reconciliation and get plain
            // terminal reflection.
            if (callStatic is IDfirBuilderNodeProvider)
            {
                VisitConnectable(callStatic);
                return;
            }

            if (ModelMap.GetDfirNode(callStatic) is MethodCall dfirMethodCall)
            {
                // The first overload is used only for the signature comparison. If there are no
                // overloads this is null, and that case relies on ResolvedOverload being negative
                // so the condition stops early.
                var dfirNodeSignature = dfirMethodCall.Overloads.FirstOrDefault();

                // Terminals are rebuilt only when three things hold: an overload was resolved, the
                // terminal lists differ in count or type, and the first overload's signature
                // matches the selected target. A mismatch without an equivalent signature is left
                // to VisitMethodCallLikeNode to report as a count error.
                if (dfirMethodCall.ResolvedOverload >= 0 &&
                    AreTerminalsMismatched(callStatic.Terminals, dfirMethodCall.Terminals) &&
                    dfirNodeSignature.AreSignaturesEquivalent(GetSignatureFromMethodCall(callStatic)))
                {
                    // A MocCommonMethodCall has no fixed terminals, so both counts are 0. New
                    // output terminals are shown only while the node's layout has not completed.
                    VisitMethodCallTerminals(callStatic, dfirMethodCall, 0, 0,
                        methodCall => !methodCall.LayoutCompleted);
                }

                VisitMethodCallLikeNode(callStatic);
            }
            else
            {
                callStatic.ReportMessage(new Message(callStatic, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            callStatic)
                    }));
            }
        }

        /// <summary>
        /// Method to update the terminals on a MethodCall.
        /// </summary>
        /// <param name="methodCall">The method call model to update the terminals for.</param>
        /// <param name="dfirMethodCall">The matching Dfir MethodCall node.</param>
        /// <param name="fixedInputTerminalCount">The number of fixed input terminals for these methodCalls.</param>
        /// <param name="fixedOutputTerminalCount">The number of fixed output terminals for these methodCalls.</param>
        /// <param name="addTerminalForGeneric">Function designed to control whether new terminals should be visible.</param>
        public void VisitMethodCallTerminals(NationalInstruments.SourceModel.MethodCall methodCall,
            MethodCall dfirMethodCall, int fixedInputTerminalCount, int fixedOutputTerminalCount,
            Func<NationalInstruments.SourceModel.MethodCall, Boolean> addTerminalForGeneric)
        {
            // Update visibility for existing generic terminals
            var idx = fixedInputTerminalCount + fixedOutputTerminalCount;
            // Terminals.Count() is read again on every pass because the loop can remove terminals.
            // Removing one shifts later terminals down into the current idx, so idx must not
            // advance on that pass.
            while (idx < methodCall.Terminals.Count())
            {
                var sourceModelTerminal = methodCall.Terminals.ElementAt(idx);

                var dfirTerminal = ModelMap.GetDfirTerminal(sourceModelTerminal);
                if (dfirMethodCall.Terminals.Contains(dfirTerminal))
                {
                    // The name is taken from the DFIR terminal at the same index, so the source
                    // model terminal follows the resolved overload's parameter name.
                    var terminalName = dfirMethodCall.Terminals[dfirTerminal.Index].Name;
                    if (sourceModelTerminal.TerminalIdentifier != terminalName)
                    {
                        sourceModelTerminal.TerminalIdentifier = terminalName;
                    }
                }
                else if (sourceModelTerminal.Usage != TerminalUsage.UpdateControl)
                {
                    methodCall.RemoveWireableTerminal(methodCall.WireableTerminals.ElementAt(idx));
                    // The continue skips idx++ so the terminal that slid into this slot gets
                    // examined. For example, with idx 3 and five terminals, removing terminal 3
                    // moves the old terminal 4 into slot 3.
                    continue;
                }

                idx++;
            }

            // update bound counts and add new terminals
            var lastInputIndex = fixedInputTerminalCount - 1;
            var lastOutputIndex = fixedOutputTerminalCount - 1;
            // Every DFIR terminal advances its direction's counter, even terminals that are
            // already mapped. This keeps new terminals placed at their position among terminals of
            // the same direction.
            for (int i = 0; i < dfirMethodCall.Terminals.Count; i++)
            {
                NationalInstruments.Dfir.Terminal dfirTerminal = dfirMethodCall.Terminals[i];
                if (dfirTerminal.Direction == Direction.Input)
                {
                    lastInputIndex++;
                }

                if (dfirTerminal.Direction == Direction.Output)
                {
                    lastOutputIndex++;
                }

                // Only DFIR terminals with no source model counterpart get a new terminal. Running
                // this a second time therefore adds nothing.
                if (ModelMap.TryGetModelTerminal(dfirTerminal) == null)
                {
                    ValriTor parameterInfo = dfirMethodCall.GetParameterInfo(dfirTerminal);

                    // A new terminal needs parameter info. An unset parameter type means the DFIR
                    // terminal is not a method parameter, and that case is treated as an invalid
                    // state.
                    if (parameterInfo.IsUnset())
                    {
                        throw new InvalidOperationException("A generic MethodCall node should only get new terminals for parameters.");
                    }

                    NationalInstruments.SourceModel.Terminal newSourceModelTerminal = null;

                    if (dfirTerminal.Direction == Direction.Output)
                    {
                        // Only output terminals follow the visibility rule passed in as
                        // addTerminalForGeneric. New input terminals are always added with that
                        // flag false.
                        newSourceModelTerminal = methodCall.AddTerminal(i, dfirTerminal.DataType, parameterInfo,
                            NationalInstruments.SourceModel.Direction.Out, lastOutputIndex, addTerminalForGeneric(methodCall));
                    }
                    else if (dfirTerminal.Direction == Direction.Input)
                    {
                        newSourceModelTerminal = methodCall.AddTerminal(i, dfirTerminal.DataType, parameterInfo,
                            NationalInstruments.SourceModel.Direction.In, lastInputIndex, false);
                    }

                    // Neither direction branch runs for InOut or Unset terminals, so nothing is
                    // added or mapped for them.
                    if (newSourceModelTerminal != null)
                    {
                        ModelMap.MapTerminal(newSourceModelTerminal, dfirTerminal);
                    }
                }
            }
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.CallByReference">CallByReference node</see>.
        /// </summary>
        public void VisitCallByReference(NationalInstruments.VI.SourceModel.CallByReference callByReference)
        {
            if (ModelMap.GetDfirNode(callByReference) is CallByReferenceNode dfirCBRNode)
            {
                // An unset MethodType means the call target is not known yet, so terminals are
                // left unchanged. The model is updated only after its terminals have been
                // reconciled with the DFIR node.
                if (!dfirCBRNode.MethodType.IsUnset() &&
                    AreTerminalsMismatched(callByReference.Terminals, dfirCBRNode.Terminals))
                {
                    VisitMethodCallTerminals(callByReference, dfirCBRNode,
                        callByReference.FixedInputTerminalCount,
                        callByReference.FixedOutputTerminalCount,
                        methodCall => false);

                    callByReference.UpdateModel(dfirCBRNode.MethodType);
                }

                VisitMethodCallLikeNode(callByReference);
            }
            else
            {
                callByReference.ReportMessage(new Message(callByReference, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            callByReference)
                    }));
            }
        }

        private ValriTor GetSignatureFromMethodCall(MocCommonMethodCall callStatic)
        {
            var targetSignature = callStatic.SelectedMethodCallTarget.Signature;
            // A target signature that is not a function type becomes Unset, which is then compared
            // against the DFIR overload.
            return !targetSignature.IsFunction() ? ValriTor.Unset : targetSignature;
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.Node">method call-like node</see>.
        /// </summary>
        public void VisitMethodCallLikeNode(NationalInstruments.SourceModel.Node callStatic)
        {
            if (ModelMap.GetDfirNode(callStatic) is MethodCall dfirNode)
            {
                // UpdateControl terminals exist only in the source model, so they are left out of
                // the count. For example, 4 source terminals with 1 UpdateControl terminal match 3
                // DFIR terminals.
                if (dfirNode.Terminals.Count != callStatic.Terminals.Count(t => !(t.Usage == TerminalUsage.UpdateControl)))
                {
                    string message =
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "Error in MethodCall.  The node appears to have an incorrect number of terminals ({0}) for the method selected ({1}).",
                            callStatic.Terminals.Count(t => !(t.Usage == TerminalUsage.UpdateControl)),
                            dfirNode.Terminals.Count);

                    callStatic.ReportMessage(new Message(callStatic, MessageSeverity.Error,
                        TypeReflectionErrorsCategory, MessageDescriptor.Empty, new[] {message}));
                }

                // Terminal reflection still runs after a count error is reported, so types on the
                // terminals that do map are still updated.
                VisitNode(callStatic);
            }
            else
            {
                callStatic.ReportMessage(new Message(callStatic, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            callStatic)
                    }));
            }
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.Node">Node node</see>.
        /// </summary>
        public virtual void VisitNode(Node node)
        {
            if (!TryHandleNodeAsPluginNode(node))
            {
                // VisitPlugin should have already called VisitConnectable if it completed the visit.
                VisitConnectable(node);
            }
        }

        private bool TryHandleNodeAsPluginNode(Node node)
        {
            bool pluginNodeProcessed = false;
            // Determine if we're dealing with a model that supports our legacy IDfirPluginProviderObsolete interface or
            // with the newer and preferred IDfirBuilderNodeProvider.  If we don't have one of these types then this node
            // isn't something we need to handle in this method. If we have either of these types then we need to go
            // investigate the DFIR counterpart.  If that DFIR model is actually still on the graph then all we need to
            // do is call it's Reflect method.  If it has disappeared from the graph, i.e. it has decomposed
            // such as in the case of inline VIs, then we need to handle this section specially here.
            if (node is IDfirPluginProviderObsolete || node is IDfirBuilderNodeProvider)
            {
                var dfirNode = ModelMap.TryGetDfirNode(node);
                // SolutionModel code has been written so that the Decompose method is ONLY
                // available in that specific platform.
                var dfirNodeDecompose = dfirNode as IDecomposeImplementation;

                var sourceModelNode = node as IDfirVISourceModelReflector;
                // A DFIR node still on the graph reflects itself. The result stays false so that
                // VisitNode still runs VisitConnectable.
                if (dfirNode.IsOnGraph())
                {

                    // If the Dfir model is on the graph then we just need to call its refelct model
                    // and do nothing else here.
                    if (sourceModelNode != null)
                    {
                        sourceModelNode.ReflectDfirToSourceModel(dfirNode);
                    }
                }
                else
                {
                    // If the Dfir model has disappeared from the graph we need to handle this case here specially.
                    // This standard path is typically taken by inline VIs which get copied entirely into the Dfir graph
                    // so they cannot be reflected back the same way as all other plugin nodes.
                    // FB 526400 Platforms that cannot support decompositions should not get this type.
                    if (sourceModelNode != null)
                    {
                        // A reflector node whose DFIR node left the graph is not supported, and
                        // this throws instead of reflecting partially.
                        throw new System.NotSupportedException(
                            "Plugin node reflection requires node not to have decomposed or disappear during semantic analysis (node is not found).");
                    }

                    // Only decomposable DFIR nodes are handled here. Any other node that left the
                    // graph falls back to plain terminal reflection.
                    if (dfirNodeDecompose != null)
                    {
                        pluginNodeProcessed = true;
                        VisitDecomposedPluginNode(node);
                    }
                }
            }

            return pluginNodeProcessed;
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.ConfigurableNode">ConfigurableNode node</see>.
        /// </summary>
        public void VisitConfigurableNode(NationalInstruments.SourceModel.ConfigurableNode configurableNode)
        {
            VisitNode(configurableNode);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.Primitive">Primitive node</see>.
        /// </summary>
        public void VisitPrimitive(NationalInstruments.VI.SourceModel.Primitive primitive)
        {
            VisitNode(primitive);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.ReplaceArraySubset">ReplaceArraySubset node</see>.
        /// </summary>
        public void VisitReplaceArraySubset(
            NationalInstruments.VI.SourceModel.ReplaceArraySubset replaceArraySubset)
        {
            var dfirReplaceArraySubset =
                ModelMap.GetDfirNode(replaceArraySubset) as NationalInstruments.Dfir.ReplaceArraySubsetNode;

            if (dfirReplaceArraySubset == null)
            {
                replaceArraySubset.ReportMessage(new Message(replaceArraySubset, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            replaceArraySubset)
                    }));

                return;
            }

            var rankInSourceModel = replaceArraySubset.Rank;
            var numberOfDimensionsInDfir = dfirReplaceArraySubset.NumberOfDimensions;
            if (rankInSourceModel != numberOfDimensionsInDfir)
            {
                replaceArraySubset.Rank = numberOfDimensionsInDfir;
                if (rankInSourceModel < numberOfDimensionsInDfir)
                {
                    for (int verticalChunkIndex = 0;
                        verticalChunkIndex < replaceArraySubset.VerticalChunkCount;
                        verticalChunkIndex++)
                    {
                        for (var dimension = rankInSourceModel; dimension < numberOfDimensionsInDfir; dimension++)
                        {
                            ModelMap.MapTerminal(replaceArraySubset.GetIndexTerminal(verticalChunkIndex, dimension),
                                dfirReplaceArraySubset.GetIndexTerminal(verticalChunkIndex, dimension));
                        }

                        // Every chunk's element terminal gets its source model id refreshed
                        // whenever the rank grows, whether or not that element terminal is new.
                        dfirReplaceArraySubset.GetElementTerminal(verticalChunkIndex).SetSourceModelId(new SourceModelIdCollection(
                            ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(replaceArraySubset.GetElementTerminal(verticalChunkIndex))));
                    }
                }
            }

            VisitNode(replaceArraySubset);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.ReshapeArray">ReshapeArray node</see>.
        /// </summary>
        public void VisitReshapeArray(NationalInstruments.VI.SourceModel.ReshapeArray reshapeArray)
        {
            VisitNode(reshapeArray);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.RightShiftRegister">RightShiftRegister node</see>.
        /// </summary>
        public void VisitRightShiftRegister(NationalInstruments.VI.SourceModel.RightShiftRegister register)
        {
            VisitBorderNode(register);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.SourceFileBase">SourceFileBase node</see>.
        /// </summary>
        public void VisitSourceFile(NationalInstruments.SourceModel.SourceFileBase sourceFile)
        {
            sourceFile.ReportMessage(new Message(sourceFile, MessageSeverity.Error,
                TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                new[] {LocalizedStrings.VITypeReflectionVisitor_TypePropagationNotSupportedError}));
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.Structure">Structure node</see>.
        /// </summary>
        public void VisitStructure(NationalInstruments.SourceModel.Structure structure)
        {
            VisitStructureComponents(structure);
        }

        private void VisitStructureComponents(NationalInstruments.SourceModel.Structure structure)
        {
            // Border nodes are visited before nested diagrams, so tunnel types are set before the
            // nodes inside are reflected.
            foreach (NationalInstruments.SourceModel.BorderNode borderNode in structure.BorderNodes)
            {
                borderNode.AcceptVisitor(this);
            }

            foreach (NationalInstruments.SourceModel.NestedDiagram nestedDiagram in structure.NestedDiagrams)
            {
                nestedDiagram.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.Tunnel">Tunnel node</see>.
        /// </summary>
        public void VisitTunnel(NationalInstruments.SourceModel.Tunnel tunnel)
        {
            VisitBorderNode(tunnel);
            foreach (NationalInstruments.SourceModel.Terminal terminal in tunnel.Terminals)
            {
                Terminal dfirTerminal = ModelMap.TryGetDfirTerminal(terminal);
                if (dfirTerminal != null)
                {
                    // The tunnel's terminal direction follows DFIR, which can differ from what the
                    // user drew. It is written only when it changed.
                    var tunnelDirection = TranslateDirection(dfirTerminal.Direction);
                    if (tunnelDirection != terminal.Direction)
                    {
                        terminal.Direction = tunnelDirection;
                    }
                }
            }
        }

        /// <summary>
        /// Type Visitor callback for an <see cref="NationalInstruments.VI.SourceModel.Unbundle">Unbundle node</see>.
        /// </summary>
        public void VisitUnbundle(NationalInstruments.VI.SourceModel.Unbundle unbundle)
        {
            unbundle.ReportMessage(new Message(unbundle, MessageSeverity.Error,
                TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                new[] {LocalizedStrings.VITypeReflectionVisitor_TypePropagationNotSupportedError}));
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.VirtualInstrument">VirtualInstrument node</see>.
        /// </summary>
        public virtual void VisitVirtualInstrument(NationalInstruments.VI.SourceModel.VirtualInstrument vi)
        {
            // Messages left by a previous reflection run are cleared first. Otherwise fixed errors
            // would stay on the diagram.
            vi.MessageScope.AllMessages.ClearByCategory(TypeReflectionErrorsCategory, null);
            
            // Data items are reflected before the diagram, and the thrall map is refreshed on
            // every visit.
            foreach (NationalInstruments.MocCommon.SourceModel.DataItem dataItem in vi.DataItems)
            {
                VisitDataItem(dataItem);
            }

            // Thrall maps are updated every time VirtualInstrument is visited.
            var dfirRoot = ModelMap.GetDfirNode(vi) as DfirRoot;
            // The map must hold a DfirRoot for the VI, because the as cast is used without a null
            // check.
            vi.ThrallMap = dfirRoot.GetThrallMap();

            vi.BlockDiagram.AcceptVisitor(this);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.WhileLoop">WhileLoop node</see>.
        /// </summary>
        public void VisitWhileLoop(NationalInstruments.VI.SourceModel.WhileLoop whileLoop)
        {
            VisitStructure(whileLoop);
        }

        #endregion IVirtualInstrumentVisitor interface

        #region IEDMTimedLoopVisitor interface

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.TimedLoop">TimedLoop node</see>.
        /// </summary>
        public void VisitTimedLoop(NationalInstruments.VI.SourceModel.TimedLoop timedLoop)
        {
            VisitStructure(timedLoop);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.LeftTimingErrorBorderNode">LeftTimingErrorBorderNode node</see>.
        /// </summary>
        public void VisitLeftTimingErrorBorderNode(
            NationalInstruments.VI.SourceModel.LeftTimingErrorBorderNode leftTimingErrorBorderNode)
        {
            VisitTunnel(leftTimingErrorBorderNode);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.LeftTimingSourceBorderNode">LeftTimingSourceBorderNode node</see>.
        /// </summary>
        public void VisitLeftTimingSourceBorderNode(
            NationalInstruments.VI.SourceModel.LeftTimingSourceBorderNode leftTimingSourceBorderNode)
        {
            VisitTunnel(leftTimingSourceBorderNode);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.LeftTimingStatisticsBorderNode">LeftTimingStatisticsBorderNode node</see>.
        /// </summary>
        public void VisitLeftTimingStatisticsBorderNode(
            NationalInstruments.VI.SourceModel.LeftTimingStatisticsBorderNode leftTimingStatisticsBorderNode)
        {
            VisitTunnel(leftTimingStatisticsBorderNode);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.LeftExecutionSystemBorderNode">LeftExecutionSystemBorderNode node</see>.
        /// </summary>
        public void VisitLeftExecutionSystemBorderNode(
            NationalInstruments.VI.SourceModel.LeftExecutionSystemBorderNode leftExecutionSystemBorderNode)
        {
            VisitTunnel(leftExecutionSystemBorderNode);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.RightTimingErrorBorderNode">RightTimingErrorBorderNode node</see>.
        /// </summary>
        public void VisitRightTimingErrorBorderNode(
            NationalInstruments.VI.SourceModel.RightTimingErrorBorderNode rightTimingErrorBorderNode)
        {
            VisitTunnel(rightTimingErrorBorderNode);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.RightTimingSourceBorderNode">RightTimingSourceBorderNode node</see>.
        /// </summary>
        public void VisitRightTimingSourceBorderNode(
            NationalInstruments.VI.SourceModel.RightTimingSourceBorderNode rightTimingSourceBorderNode)
        {
            VisitTunnel(rightTimingSourceBorderNode);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.RightExecutionSystemBorderNode">RightExecutionSystemBorderNode node</see>.
        /// </summary>
        public void VisitRightExecutionSystemBorderNode(
            NationalInstruments.VI.SourceModel.RightExecutionSystemBorderNode rightExecutionSystemBorderNode)
        {
            VisitTunnel(rightExecutionSystemBorderNode);
        }

        #endregion IEDMTimedLoopVisitor interface

        #region ISourceModelVisitor interface

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.Wire">Wire node</see>.
        /// </summary>
        public void VisitWire(NationalInstruments.SourceModel.Wire wire)
        {
            VisitElement(wire);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.DiagramDecoration">DiagramDecoration node</see>.
        /// </summary>
        public void VisitDiagramDecoration(NationalInstruments.SourceModel.DiagramDecoration decoration)
        {
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.BorderNodeTerminal">BorderNodeTerminal node</see>.
        /// </summary>
        public void VisitBorderNodeTerminal(NationalInstruments.SourceModel.BorderNodeTerminal borderNodeTerminal)
        {
            // Terminals, wire parts and other non-node elements are never visited directly by this
            // walk. Reaching one throws.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.Content">Content node</see>.
        /// </summary>
        public void VisitContent(NationalInstruments.SourceModel.Content content)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.Definition">Definition node</see>.
        /// </summary>
        public void VisitDefinition(NationalInstruments.SourceModel.Definition definition)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.NestedDiagram">NestedDiagram node</see>.
        /// </summary>
        public void VisitNestedDiagram(NationalInstruments.SourceModel.NestedDiagram nestedDiagram)
        {
            VisitDiagram(nestedDiagram);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.NodeTerminal">NodeTerminal node</see>.
        /// </summary>
        public void VisitNodeTerminal(NationalInstruments.SourceModel.NodeTerminal nodeTerminal)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.RootDiagram">RootDiagram node</see>.
        /// </summary>
        public void VisitRootDiagram(NationalInstruments.SourceModel.RootDiagram rootDiagram)
        {
            VisitDiagram(rootDiagram);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.ITargetScope">TargetScope node</see>.
        /// </summary>
        public void VisitTargetScope(NationalInstruments.SourceModel.ITargetScope scope)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.ScanFromString">ScanFromString node</see>.
        /// </summary>
        public void VisitScanFromString(ScanFromString scanFromString)
        {
            if (!(ModelMap.GetDfirNode(scanFromString) is ScanFromStringNode scanFromStringNode))
            {
                scanFromString.ReportMessage(new Message(scanFromString, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            scanFromString)
                    }));

                return;
            }

            var chunkCountInSourceModel = scanFromString.VerticalChunkCount;
            var numberOfChunksInDfir = scanFromStringNode.NumberOfChunks;

            if (chunkCountInSourceModel != numberOfChunksInDfir)
            {
                // Scan nodes grow a default terminal and an output terminal per chunk, and both
                // sets are mapped past the old chunk count.
                scanFromString.SetVerticalChunkCount(numberOfChunksInDfir, GrowNodeResizeDirection.Down);

                if (chunkCountInSourceModel < numberOfChunksInDfir)
                {
                    // Map defaults.
                    IEnumerable<SourceModel.Terminal> defaults = scanFromString.ElementDefaultTerminals.Skip(chunkCountInSourceModel);
                    IEnumerable<Terminal> dfirDefaults = scanFromStringNode.ElementDefaultTerminals.Skip(chunkCountInSourceModel);

                    foreach (Tuple<SourceModel.Terminal, Terminal> mapping in defaults.Zip(dfirDefaults, Tuple.Create))
                    {
                        ModelMap.MapTerminal(mapping.Item1, mapping.Item2);
                    }

                    // Map outputs.
                    IEnumerable<SourceModel.Terminal> outputs = scanFromString.ElementOutputTerminals.Skip(chunkCountInSourceModel);
                    IEnumerable<Terminal> dfirOutputs = scanFromStringNode.ElementOutputTerminals.Skip(chunkCountInSourceModel);

                    foreach (Tuple<SourceModel.Terminal, Terminal> mapping in outputs.Zip(dfirOutputs, Tuple.Create))
                    {
                        ModelMap.MapTerminal(mapping.Item1, mapping.Item2);
                    }
                }
            }

            VisitNode(scanFromString);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.ScanFromFile">ScanFromFile node</see>.
        /// </summary>
        public void VisitScanFromFile(ScanFromFile scanFromFile)
        {
            if (!(ModelMap.GetDfirNode(scanFromFile) is ScanFromFileNode scanFromFileNode))
            {
                scanFromFile.ReportMessage(new Message(scanFromFile, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            scanFromFile)
                    }));

                return;
            }

            var chunkCountInSourceModel = scanFromFile.VerticalChunkCount;
            var numberOfChunksInDfir = scanFromFileNode.NumberOfChunks;

            if (chunkCountInSourceModel != numberOfChunksInDfir)
            {
                scanFromFile.SetVerticalChunkCount(numberOfChunksInDfir, GrowNodeResizeDirection.Down);

                if (chunkCountInSourceModel < numberOfChunksInDfir)
                {
                    // Map defaults.
                    IEnumerable<SourceModel.Terminal> defaults = scanFromFile.ElementDefaultTerminals.Skip(chunkCountInSourceModel);
                    IEnumerable<Terminal> dfirDefaults = scanFromFileNode.ElementDefaultTerminals.Skip(chunkCountInSourceModel);

                    foreach (Tuple<SourceModel.Terminal, Terminal> mapping in defaults.Zip(dfirDefaults, Tuple.Create))
                    {
                        ModelMap.MapTerminal(mapping.Item1, mapping.Item2);
                    }

                    // Map outputs.
                    IEnumerable<SourceModel.Terminal> outputs = scanFromFile.ElementOutputTerminals.Skip(chunkCountInSourceModel);
                    IEnumerable<Terminal> dfirOutputs = scanFromFileNode.ElementOutputTerminals.Skip(chunkCountInSourceModel);

                    foreach (Tuple<SourceModel.Terminal, Terminal> mapping in outputs.Zip(dfirOutputs, Tuple.Create))
                    {
                        ModelMap.MapTerminal(mapping.Item1, mapping.Item2);
                    }
                }
            }

            VisitNode(scanFromFile);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.ScanStringForTokens">ScanStringForTokens node</see>.
        /// </summary>
        public void VisitScanStringForTokens(ScanStringForTokens scanStringForTokens)
        {
            VisitNode(scanStringForTokens);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.SearchAndReplaceString">SearchAndReplaceString node</see>.
        /// </summary>
        public void VisitSearchAndReplaceString(SearchAndReplaceString searchAndReplaceString)
        {
            VisitPrimitive(searchAndReplaceString);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.ScanValue">ScanValue node</see>.
        /// </summary>
        public void VisitScanValue(ScanValue scanValue)
        {
            VisitNode(scanValue);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.SimpleStructure">SimpleStructure node</see>.
        /// </summary>
        public void VisitSimpleStructure(NationalInstruments.SourceModel.SimpleStructure simpleStructure)
        {
            VisitStructure(simpleStructure);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.SimpleTunnel">SimpleTunnel node</see>.
        /// </summary>
        public void VisitSimpleTunnel(NationalInstruments.SourceModel.SimpleTunnel simpleTunnel)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.Terminal">Terminal node</see>.
        /// </summary>
        public void VisitTerminal(NationalInstruments.SourceModel.Terminal terminal)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.WireJoint">WireJoint node</see>.
        /// </summary>
        public void VisitWireJoint(NationalInstruments.SourceModel.WireJoint wireJoint)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.WireSegment">WireSegment node</see>.
        /// </summary>
        public void VisitWireSegment(NationalInstruments.SourceModel.WireSegment wireSegment)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.WireTerminal">WireTerminal node</see>.
        /// </summary>
        public void VisitWireTerminal(NationalInstruments.SourceModel.WireTerminal wireTerminal)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.Wireable">Wireable node</see>.
        /// </summary>
        public void VisitWireable(NationalInstruments.SourceModel.Wireable wireable)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.WireableTerminal">WireableTerminal node</see>.
        /// </summary>
        public void VisitWireableTerminal(NationalInstruments.SourceModel.WireableTerminal wireableTerminal)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.ElementVisitorBaseCalling">BaseCalling</see>.
        /// </summary>
        public NationalInstruments.SourceModel.ElementVisitorBaseCalling BaseCalling
        {
            // Root sets how far visits are passed up the chain of base visit methods.
            get { return NationalInstruments.SourceModel.ElementVisitorBaseCalling.Root; }
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.JoinNumbers">JoinNumbers node</see>.
        /// </summary>
        public void VisitJoinNumbers(NationalInstruments.VI.SourceModel.JoinNumbers joinNumbers)
        {
            VisitNode(joinNumbers);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.SplitNumber">SplitNumber node</see>.
        /// </summary>
        public void VisitSplitNumber(NationalInstruments.VI.SourceModel.SplitNumber splitNumber)
        {
            VisitNode(splitNumber);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.ToFixedPoint">ToFixedPoint node</see>.
        /// </summary>
        public void VisitToFixedPoint(NationalInstruments.VI.SourceModel.ToFixedPoint toFixedPoint)
        {
            VisitNode(toFixedPoint);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.ToComplexFixedPoint">ToComplexFixedPoint node</see>.
        /// </summary>
        public void VisitToComplexFixedPoint(NationalInstruments.VI.SourceModel.ToComplexFixedPoint toComplexFixedPoint)
        {
            VisitNode(toComplexFixedPoint);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.StaticVIReference">StaticVIReference node</see>.
        /// </summary>
        public void VisitStaticVIReference(NationalInstruments.VI.SourceModel.StaticVIReference staticVIReference)
        {
            // The output hotspot is recomputed when its X no longer equals the node width. This
            // keeps the terminal on the node's edge.
            if (staticVIReference.Width != staticVIReference.VIReferenceOutputTerminal.Hotspot.X)
            {
                staticVIReference.VIReferenceOutputTerminal.Hotspot =
                    staticVIReference.GetVIReferenceOutputTerminalHotspot();
            }

            VisitNode(staticVIReference);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.NativeMethodCall">NativeMethodCall node</see>.
        /// </summary>
        public void VisitNativeMethodCall(NationalInstruments.VI.SourceModel.NativeMethodCall nativeMethodCall)
        {
            // A native call without a selected target reports a configuration error and skips
            // reflection.
            if (nativeMethodCall.SelectedMethodCallTarget != null)
            {
                VisitMethodCallLikeNode(nativeMethodCall);
            }
            else
            {
                nativeMethodCall.ReportError(TypeReflectionErrorsCategory, null, MessageDescriptor.Empty,
                    LocalizedStrings.VITypeReflectionVisitor_NativeMethodNotConfiguredError);
            }
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.MocCommon.SourceModel.PropertyNode">PropertyNode node</see>.
        /// </summary>
        public void VisitPropertyNode(NationalInstruments.MocCommon.SourceModel.PropertyNode propertyNode)
        {
            VisitBasePropertyNode(propertyNode);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.MocCommon.SourceModel.BasePropertyNode">BasePropertyNode node</see>.
        /// </summary>
        public void VisitBasePropertyNode(NationalInstruments.MocCommon.SourceModel.BasePropertyNode propertyNode)
        {
            if (!(ModelMap.GetDfirNode(propertyNode) is IPropertyNode dfirNode))
            {
                propertyNode.ReportMessage(new Message(propertyNode, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                    new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            propertyNode)
                    }));
            }
            else
            {
                propertyNode.Instance = dfirNode.Instance;
                propertyNode.HasErrorTerminals = dfirNode.HasErrorTerminals;
                propertyNode.HasSubItemTerminal = dfirNode.HasSubItemTerminal;
                // Each property item terminal gets its property from DFIR. Items whose terminal
                // does not map to a PropertyItemTerminal are reported, and the rest are still
                // processed.
                foreach (PropertyItemTerminalWrapper propertyItem in dfirNode.PropertyItems)
                {
                    var sourceModelPropItemTerm =
                        ModelMap.GetModelTerminal(propertyItem.Terminal) as MocCommon.SourceModel.PropertyItemTerminal;

                    if (sourceModelPropItemTerm == null)
                    {
                        propertyNode.ReportMessage(new Message(propertyNode, MessageSeverity.Error,
                            TypeReflectionErrorsCategory, MessageDescriptor.Empty,
                            new[]
                            {
                                string.Format(CultureInfo.CurrentCulture,
                                    LocalizedStrings
                                        .VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsForTerminalFormat,
                                    propertyNode)
                            }));
                    }
                    else
                    {
                        sourceModelPropItemTerm.Property = propertyItem.Property;
                    }
                }
            }

            // Node reflection runs even when the DFIR node is not a property node, so terminals
            // still reflect.
            VisitNode(propertyNode);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.MergeErrors">MergeErrors node</see>.
        /// </summary>
        public void VisitMergeErrors(NationalInstruments.VI.SourceModel.MergeErrors mergeErrors)
        {
            VisitNode(mergeErrors);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.BooleanArrayToNumber">BooleanArrayToNumber node</see>.
        /// </summary>
        public void VisitBooleanArrayToNumber(
            NationalInstruments.VI.SourceModel.BooleanArrayToNumber booleanArrayToNumber)
        {
            VisitNode(booleanArrayToNumber);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.StackedStructureTunnel">StackedStructureTunnel node</see>.
        /// </summary>
        public void VisitStackedStructureTunnel(
            NationalInstruments.VI.SourceModel.StackedStructureTunnel stackedStructureTunnel)
        {
            VisitTunnel(stackedStructureTunnel);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.StackedStructure">StackedStructure node</see>.
        /// </summary>
        public void VisitStackedStructure(NationalInstruments.VI.SourceModel.StackedStructure stackedStructure)
        {
            VisitStructure(stackedStructure);
        }

        #endregion ISourceModelVisitor interface

        #region IEDMVIVisitor interface

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.GetVariantAttribute">GetVariantAttribute node</see>.
        /// </summary>
        public void VisitGetVariantAttribute(
            NationalInstruments.VI.SourceModel.GetVariantAttribute getVariantAttribute)
        {
            VisitNode(getVariantAttribute);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.GetWaveformAttribute">GetWaveformAttribute node</see>.
        /// </summary>
        public void VisitGetWaveformAttribute(
            NationalInstruments.VI.SourceModel.GetWaveformAttribute getWaveformAttribute)
        {
            VisitNode(getWaveformAttribute);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.ConfigurableTerminal">ConfigurableTerminal node</see>.
        /// </summary>
        public void VisitConfigurableTerminal(NationalInstruments.SourceModel.ConfigurableTerminal configurableTerminal)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.ManhattanWire">ManhattanWire node</see>.
        /// </summary>
        public void VisitManhattanWire(NationalInstruments.SourceModel.ManhattanWire manhattanWire)
        {
            VisitWire(manhattanWire);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.SourceModel.ManhattanWireJoint">ManhattanWireJoint node</see>.
        /// </summary>
        public void VisitManhattanWireJoint(NationalInstruments.SourceModel.ManhattanWireJoint manhattanWireJoint)
        {
            VisitWireJoint(manhattanWireJoint);
        }

        #endregion IEDMVIVisitor interface

        #region ITimingNodeVisitor interface

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.TimingNodeBase">TimingNodeBase node</see>.
        /// </summary>
        public void VisitTimingNodeBase(NationalInstruments.VI.SourceModel.TimingNodeBase timingNodeBase)
        {
            VisitNode(timingNodeBase);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.TickCount">TickCount node</see>.
        /// </summary>
        public void VisitTickCount(NationalInstruments.VI.SourceModel.TickCount tickCount)
        {
            VisitTimingNodeBase(tickCount);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.Wait">Wait node</see>.
        /// </summary>
        public void VisitWait(NationalInstruments.VI.SourceModel.Wait wait)
        {
            VisitTimingNodeBase(wait);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.WaitUntilNextMultiple">WaitUntilNextMultiple node</see>.
        /// </summary>
        public void VisitWaitUntilNextMultiple(
            NationalInstruments.VI.SourceModel.WaitUntilNextMultiple waitUntilNextMultiple)
        {
            VisitTimingNodeBase(waitUntilNextMultiple);
        }

        #endregion ITimingNodeVisitor interface

        #region ILoopTimerVisitor Members

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.LoopTimer">LoopTimer node</see>.
        /// </summary>
        public void VisitLoopTimer(NationalInstruments.VI.SourceModel.LoopTimer loopTimer)
        {
            VisitTimingNodeBase(loopTimer);
        }

        #endregion ILoopTimerVisitor Members

        #region IEDMVIVisitor members

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.LabVIEW.VI.SourceModel.DotNetMethodCall">DotNetMethodCall node</see>.
        /// </summary>
        public void VisitDotNetMethodCall(NationalInstruments.LabVIEW.VI.SourceModel.DotNetMethodCall dotNetMethodCall)
        {
            VisitNode(dotNetMethodCall);
        }

        #endregion

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.ControlReferenceNode">ControlReferenceNode node</see>.
        /// </summary>
        public void VisitControlReferenceNode(
            NationalInstruments.VI.SourceModel.ControlReferenceNode controlReferenceNode)
        {
            VisitNode(controlReferenceNode);
        }

        #region IEDMVIVisitor Members

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.EventDiagram">EventDiagram node</see>.
        /// </summary>
        public void VisitEventDiagram(NationalInstruments.VI.SourceModel.EventDiagram eventDiagram)
        {
            VisitDiagram(eventDiagram);
            // Each attached event is checked against reflected state. User events are then matched
            // to the DFIR dynamic event spec with the same index.
            foreach (var spec in eventDiagram.AttachedEvents)
            {
                spec.ValidateStateFromReflection();
                if (spec.EventSourceType == EventSourceType.User)
                {
                    // The missing case might be a type, but it's most likely an issue with
                    // having an attached event that didn't get derived from its event struct counterpart.
                    var eventSpec = ((ModelMap.GetDfirNode(eventDiagram.Structure) as Dfir.EventStructure)
                            .EventSpecs
                            .FirstOrDefault(s => s.EventSourceKind == Dfir.EventSourceKind.Dynamic &&
                                                 s.DynamicEventIndex == spec.EventIndex));
                    // The event is adapted only when a matching spec exists and its data type
                    // differs, so a missing spec leaves the event unchanged.
                    if (eventSpec != null && spec.EventType != eventSpec.EventDataType)
                    {
                        spec.AdaptToEventType(eventSpec.EventDataType);
                    }
                }
            }

            SetEventDiagramValidity(eventDiagram);
        }

        private void SetEventDiagramValidity(NationalInstruments.VI.SourceModel.EventDiagram eventDiagram)
        {
            // The flag stored in HasInvalidEvents is true when the diagram has no attached events
            // or any attached event is invalid. Only when every attached event is valid does the
            // DFIR diagram decide it, through GetIncompatibleEventsInDiagram.
            var noErrors = !eventDiagram.AttachedEvents.Any() || eventDiagram.AttachedEvents.Any(e => !e.IsValid);

            if (!noErrors)
            {
                // A direct cast is used, so the event diagram must map to a DFIR Diagram.
                noErrors = Dfir.EventStructure.GetIncompatibleEventsInDiagram((Dfir.Diagram)ModelMap.GetDfirNode(eventDiagram));
            }

            eventDiagram.HasInvalidEvents = noErrors;
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.EventStructure">EventStructure node</see>.
        /// </summary>
        public void VisitEventStructure(NationalInstruments.VI.SourceModel.EventStructure eventStructure)
        {
            VisitStackedStructure(eventStructure);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.LeftDynamicEventRegistrationNode">LeftDynamicEventRegistrationNode node</see>.
        /// </summary>
        public void VisitLeftDynamicEventRegistration(
            NationalInstruments.VI.SourceModel.LeftDynamicEventRegistrationNode node)
        {
            VisitEventTunnel(node);
            // A direct cast is used here, so the DFIR node for this registration node must be a
            // LeftDynamicEventRegistrationNode.
            var dynamicEventRegNode = (Dfir.LeftDynamicEventRegistrationNode)ModelMap.GetDfirNode(node);
            node.DynamicEventType = dynamicEventRegNode.DynamicEventType;
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.RightDynamicEventRegistrationNode">RightDynamicEventRegistrationNode node</see>.
        /// </summary>
        public void VisitRightDynamicEventRegistration(
            NationalInstruments.VI.SourceModel.RightDynamicEventRegistrationNode node)
        {
            VisitEventTunnel(node);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.EventTunnel">EventTunnel node</see>.
        /// </summary>
        public void VisitEventTunnel(NationalInstruments.VI.SourceModel.EventTunnel eventTunnel)
        {
            VisitStackedStructureTunnel(eventTunnel);
        }

        #endregion

        #region IEDMEventModelVisitor Members

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.CreateUserEventNode">CreateUserEventNode node</see>.
        /// </summary>
        public void VisitCreateUserEvent(NationalInstruments.VI.SourceModel.CreateUserEventNode node)
        {
            VisitNode(node);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.DestroyUserEventNode">DestroyUserEventNode node</see>.
        /// </summary>
        public void VisitDestroyUserEvent(NationalInstruments.VI.SourceModel.DestroyUserEventNode node)
        {
            VisitNode(node);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.EventDataNode">EventDataNode node</see>.
        /// </summary>
        public void VisitEventDataNode(NationalInstruments.VI.SourceModel.EventDataNode node)
        {
            // get the event structure border node to then get the event type
            int eventIndex = ((NationalInstruments.VI.SourceModel.EventDiagram)node.Diagram).Index;
            var dataType = ((Dfir.EventStructure)ModelMap.GetDfirNode(((NationalInstruments.VI.SourceModel.EventDiagram)node.Diagram).Structure))
                .EventDataBorderNode.OutputTerminals[eventIndex].DataType;
            node.UpdateInstanceDataType(dataType);
            // The instance type is updated before the property node is reflected, so its property
            // items resolve against the new type.
            VisitBasePropertyNode(node);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.EventFilterNode">EventFilterNode node</see>.
        /// </summary>
        public void VisitEventFilterNode(NationalInstruments.VI.SourceModel.EventFilterNode node)
        {
            // get the event structure border node to then get the event type
            int eventIndex = ((NationalInstruments.VI.SourceModel.EventDiagram)node.Diagram).Index;
            var dataType = ((Dfir.EventStructure)ModelMap.GetDfirNode(((NationalInstruments.VI.SourceModel.EventDiagram)node.Diagram).Structure))
                .EventFilterBorderNode.InputTerminals[eventIndex].DataType;
            node.UpdateInstanceDataType(dataType);
            VisitBasePropertyNode(node);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.EventTimeoutNode">EventTimeoutNode node</see>.
        /// </summary>
        public void VisitEventTimeout(NationalInstruments.VI.SourceModel.EventTimeoutNode node)
        {
            VisitTunnel(node);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.FlushEventQueueNode">FlushEventQueueNode node</see>.
        /// </summary>
        public void VisitFlushEventQueue(NationalInstruments.VI.SourceModel.FlushEventQueueNode node)
        {
            VisitNode(node);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.GenerateUserEventNode">GenerateUserEventNode node</see>.
        /// </summary>
        public void VisitGenerateUserEvent(NationalInstruments.VI.SourceModel.GenerateUserEventNode node)
        {
            VisitNode(node);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.RegisterForEventsNode">RegisterForEventsNode node</see>.
        /// </summary>
        public void VisitRegisterForEvents(NationalInstruments.VI.SourceModel.RegisterForEventsNode node)
        {
            if (!(ModelMap.GetDfirNode(node) is RegisterForEvents dfirNode))
            {
                node.ReportMessage(new Message(node, MessageSeverity.Error,
                    TypeReflectionErrorsCategory, MessageDescriptor.Empty, new[]
                    {
                        string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.VITypeReflectionVisitor_ErrorReportingTypePropagationErrorsFormat,
                            node)
                    }));

                return;
            }

            // The order matters. The chunk count is set first so the growable terminals exist.
            // Their types are set next, then the fixed terminals, and the remap comes last so the
            // map points at the final terminals.
            ReflectChunkCount(node, dfirNode);
            ReflectDataTypesOfGrowableTerminals(node, dfirNode);
            ReflectDataTypesOfNonGrowableTerminals(node, dfirNode);
            RemapGrowableTerminals(node, dfirNode);

            VisitConnectableProperties(node);
            // Only usages are reflected here, because the types were already set above.
            ReflectTerminalsUsages(node);
        }

        private static void ReflectChunkCount(NationalInstruments.VI.SourceModel.RegisterForEventsNode node,
            RegisterForEvents dfirNode)
        {
            // One vertical chunk is made for each DFIR event source. The coerced chunk count is 0
            // when the event registration input is unconnected, and otherwise equals the chunks
            // needed.
            int chunksNeeded = dfirNode.EventSources.Count();
            node.SetCoercedVerticalChunkCount(node.EventRegistrationInTerminal.Connected ? chunksNeeded : 0);
            node.SetVerticalChunkCount(chunksNeeded, GrowNodeResizeDirection.Down);
        }

        private static void ReflectDataTypesOfGrowableTerminals(
            NationalInstruments.VI.SourceModel.RegisterForEventsNode node, RegisterForEvents dfirNode)
        {
            // Each event source is paired with a chunk index. Zip stops at the shorter list, so
            // surplus sources or chunks are skipped.
            foreach (var sourceEventPair in dfirNode.EventSources.Zip(Enumerable.Range(0, node.VerticalChunkCount)))
            {
                int verticalChunkIndex = sourceEventPair.Value;
                EventSourceWrapper eventSource = sourceEventPair.Key;
                ReflectTerminalTypeFromEventSource(node.GetEventSourceTerminalInVerticalChunk(verticalChunkIndex),
                    eventSource);
            }
        }

        private static void ReflectTerminalTypeFromEventSource(EventSourceTerminal eventSourceTerminal,
            EventSourceWrapper eventSource)
        {
            eventSourceTerminal.DataType = eventSource.EventSource.DataType;
            eventSourceTerminal.SelectedEventName = eventSource.SelectedEventName;
        }

        private void ReflectDataTypesOfNonGrowableTerminals(
            NationalInstruments.VI.SourceModel.RegisterForEventsNode node, RegisterForEvents dfirNode)
        {
            // The first FixedTerminalCount terminals are the fixed ones. Only their types are
            // reflected here, because growable types come from the event sources.
            foreach (SourceModel.Terminal sourceModelTerminal in node.Terminals.Take(node.FixedTerminalCount))
            {
                var dfirTerminal = ModelMap.TryGetDfirTerminal(sourceModelTerminal);
                if (dfirTerminal != null)
                {
                    ReflectTerminalType(dfirTerminal, sourceModelTerminal);
                }
            }
        }

        private void RemapGrowableTerminals(NationalInstruments.VI.SourceModel.RegisterForEventsNode node, RegisterForEvents dfirNode)
        {
            // DFIR growable terminals are paired with source terminals in visual order.
            // RemapTerminal replaces any earlier mapping, because chunk changes can leave stale
            // pairs.
            foreach (var dfirSourceModelTerminalPair in
                dfirNode.GrowableTerminals.Zip(node.GrowableTerminalsInVisualOrder()))
            {
                var dfirTerminal = dfirSourceModelTerminalPair.Key;
                var sourceModelTerminal = dfirSourceModelTerminalPair.Value;

                ModelMap.RemapTerminal(sourceModelTerminal, dfirTerminal);
            }
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.UnregisterForEventsNode">UnregisterForEventsNode node</see>.
        /// </summary>
        public void VisitUnregisterForEvents(NationalInstruments.VI.SourceModel.UnregisterForEventsNode node)
        {
            VisitNode(node);
        }

        /// <summary>
        /// Type Visitor callback for a <see cref="NationalInstruments.VI.SourceModel.RegisterEventCallback">RegisterEventCallback node</see>.
        /// </summary>
        public void VisitRegisterEventCallback(NationalInstruments.VI.SourceModel.RegisterEventCallback node)
        {
            VisitNode(node);
        }

        #endregion
    }
}
