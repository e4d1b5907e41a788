using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.Compiler.Interfaces;
using NationalInstruments.LabVIEW.SemanticAnalysis;
using NationalInstruments.LabVIEW.VI.Modeling;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation
{
    /// <summary>
    /// Naming convention for type properagion error messages string category: "/Type Propagation/"
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
    public class SemanticAnalysisReflectionVisitor : IVirtualInstrumentVisitor, IElementVisitor
    {
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        VirtualInstrument ModelVI { get; set; }
        DFIRVIModelMap ModelMap { get; set; }
        SemanticAnalyzer TypePropVisitor { get; set; }

        public static readonly string TypePropCategoryString = "Type Propagation";

        #region Constructors

        public SemanticAnalysisReflectionVisitor(VirtualInstrument modelVI, DFIRVIModelMap map, SemanticAnalyzer typePropVisitor)
        {
            Verifier.VerifyArgumentIsNotNull(modelVI, "modelVI");
            // The name passed for map does not match the parameter name.
            Verifier.VerifyArgumentIsNotNull(map, "dfirBuilder");
            Verifier.VerifyArgumentIsNotNull(typePropVisitor, "typePropVisitor");
            ModelVI = modelVI;
            ModelMap = map;
            TypePropVisitor = typePropVisitor;
            // Old messages of this category are cleared once, at construction, so each run
            // replaces the last one's messages; a second visitor on the same VI clears the first
            // one's messages.
            modelVI.MessageScope.AllMessages.ClearByCategory(TypePropCategoryString);
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Translates the severity of the DFIR message into the equivalent source model enum.
        /// </summary>
        /// <param name="messageSeverity"></param>
        /// <returns></returns>
        public static MessageSeverity TranslateMessageSeverity(SemanticUserMessageSeverity messageSeverity)
        {
            switch (messageSeverity)
            {
                case SemanticUserMessageSeverity.Error:
                    return MessageSeverity.Error;

                case SemanticUserMessageSeverity.Information:
                    return MessageSeverity.Information;

                case SemanticUserMessageSeverity.Warning:
                    return MessageSeverity.Warning;

                default:
                    // Unknown severities throw instead of being mapped to a default.
                    throw new ArgumentOutOfRangeException("messageSeverity", "MessageSeverity has an invalid enum value, " + messageSeverity);
            }
        }

        /// <summary>
        /// Copies the node errors from the corresponding DFIR node over to the element, making each error index 0
        /// </summary>
        /// <param name="element">the element from the front panel </param>
        internal void CopyNodeErrors(Element element)
        {
            NationalInstruments.LabVIEW.DFIR.Node dfirNode = ModelMap.GetDFIRNode(element);
            SemanticUserMessageCollection messages = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(dfirNode, TypePropVisitor);
            foreach (SemanticUserMessage message in messages.Messages)
            {
                // This message is only for wires.
                if (message == CommonNodeUserMessages.MemberOfDataCycle && !(element is Wire))
                    continue;

                // This message is defensively specified on wires
                if (message == WireSpecificUserMessages.CycleBackedge)
                    continue;

                element.Messages.Add(new Message(element, TranslateMessageSeverity(message.Severity), TypePropCategoryString, 0, message.ToString()));
            }
        }

        /// <summary>
        /// Copies the data item errors from the corresponding DFTIR data items over to the element
        /// </summary>
        internal void CopyDataItemErrors(DataItem dataItem)
        {
            NationalInstruments.LabVIEW.DFIR.DataItem dfirDataItem = ModelMap.GetDFIRDataItem(dataItem);
            SemanticUserMessageCollection messages = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(dfirDataItem, TypePropVisitor);
            foreach (SemanticUserMessage message in messages.Messages)
            {
                dataItem.Messages.Add(new Message(dataItem, TranslateMessageSeverity(message.Severity), TypePropCategoryString, 0, message.ToString()));
            }
        }

        /// <summary>
        /// Copies the terminal errors from the corresponding DFTIR terminals over to the element
        /// </summary>
        internal void CopyTerminalsTypesAndErrors(Connectable node)
        {
            // Sequence-wire terminals have no DFIR terminal and are skipped.
            foreach (Terminal terminal in node.Terminals.Where(t => t.DataType != X3SequenceWireDataType.DataType))
            {
                NationalInstruments.LabVIEW.DFIR.Terminal dfirTerminal = ModelMap.GetDFIRTerminal(terminal);
                CopyTerminalTypeAndErrors(terminal, dfirTerminal);
            }
        }

        /// <summary>
        /// Copies the types and errors from the DFIR terminal to the source model terminal
        /// </summary>
        /// <param name="sourceTerminal"></param>
        /// <param name="dfirTerminal"></param>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        void CopyTerminalTypeAndErrors(Terminal sourceTerminal, NationalInstruments.LabVIEW.DFIR.Terminal dfirTerminal)
        {
            // MethodCall types are handled differently, because error clusters need to be manually updated
            if (!(sourceTerminal is ConfigurableMethodTerminal))
            {
                if (sourceTerminal.DataType != dfirTerminal.DataType)
                {
                    sourceTerminal.DataType = dfirTerminal.DataType;
                }
            }

            SemanticUserMessageCollection messages = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(dfirTerminal, TypePropVisitor);
            foreach (SemanticUserMessage message in messages.Messages)
            {
                // TypeConversion messages are never copied to the diagram.
                if (message == TerminalUserMessages.TypeConversion)
                    continue;
                IDataType conflictDataType;
                string messageStringWithLocation;
                if (message is TerminalTypeConflictUserMessage)
                {
                    // A type conflict message names the type on the connected end next to this
                    // terminal's type, which was already updated above.
                    conflictDataType = dfirTerminal.ConnectedTerminal.DataType;
                    var typeMismatchMessage = message as TerminalTypeConflictUserMessage;
                    sourceTerminal.Messages.Add(new TypeMismatchMessage(sourceTerminal, TranslateMessageSeverity(message.Severity), TypePropCategoryString, 0, typeMismatchMessage.GetErrorString(conflictDataType, sourceTerminal.DataType)));
                }
                else
                {
                    if (message is TerminalConnectionUserMessage)
                    {
                        var connectionMessage = message as TerminalConnectionUserMessage;
                        messageStringWithLocation = connectionMessage.GetErrorString(dfirTerminal.Direction);
                    }
                    else
                    {
                        messageStringWithLocation = message.ToString();
                    }
                    sourceTerminal.Messages.Add(new Message(sourceTerminal, TranslateMessageSeverity(message.Severity), TypePropCategoryString, 0, messageStringWithLocation));
                }
            }
        }

        /// <summary>
        /// Copies some number of DFIR nodes onto one source model element (useful for configurable while loops)
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "dfir", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DFIR", Justification = "TODO")]
        protected void CopyNodeErrorsForMultipleDFIRNodes(Element modelElement, IEnumerable<NationalInstruments.LabVIEW.DFIR.Node> dfirNodes)
        {
            // dfirNodes must not be empty, or First throws. Messages from later nodes are added to
            // the first node's collection, so that collection itself grows.
            SemanticUserMessageCollection consolidatedMessages = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(dfirNodes.First(), TypePropVisitor);
            foreach (NationalInstruments.LabVIEW.DFIR.Node dfirNode in dfirNodes.Skip(1))
            {
                SemanticUserMessageCollection retrievedMessages = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(dfirNode, TypePropVisitor);
                foreach (var message in retrievedMessages.Messages)
                {
                    consolidatedMessages.AddMessage(message);
                }
            }
            foreach (SemanticUserMessage message in consolidatedMessages.Messages)
            {
                modelElement.Messages.Add(new Message(modelElement, TranslateMessageSeverity(message.Severity), TypePropCategoryString, 0, message.ToString()));
            }
        }

        internal static bool TypeContainsVoid(IDataType type)
        {
            // Visit the array element
            if (type.IsArray)
            {
                // Arrays are unwrapped one level at a time, so an array of arrays of Void also
                // counts as containing Void.
                return TypeContainsVoid(type.GetElementType());
            }
            else
            {
                return type.Equals(BuiltinDataType.Void);
            }

        }
        #endregion

        #region Matchers

        public static bool MatchInput(Terminal terminal)
        {
            return (terminal.Direction == Direction.Input);
        }

        public static bool MatchOutput(Terminal terminal)
        {
            return (terminal.Direction == Direction.Output);
        }

        #endregion

        #region Helpers


        /// <summary>
        /// Translates a DFIR direction into the equivalent source model direction
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        internal static Direction TranslateDirection(NationalInstruments.LabVIEW.DFIR.Direction direction)
        {
            switch (direction)
            {
                case NationalInstruments.LabVIEW.DFIR.Direction.Input:
                    return Direction.Input;
                case NationalInstruments.LabVIEW.DFIR.Direction.Output:
                    return Direction.Output;
                // Any other DFIR direction becomes Unknown.
                default:
                    return Direction.Unknown;
            }
        }

        #endregion

        #region IElementVisitor Members

        public void VisitArrayIndex(ArrayIndex arrayIndex)
        {
            NationalInstruments.LabVIEW.DFIR.ArrayIndexNode arrayIndexFrame = ModelMap.GetDFIRNode(arrayIndex) as NationalInstruments.LabVIEW.DFIR.ArrayIndexNode;
            // This can happen if the above diagram has broken wires or if it has errors.  When in doubt, mark it with an error.
            if (arrayIndexFrame == null)
            {
                arrayIndex.Messages.Add(new Message(arrayIndex, MessageSeverity.Error, TypePropCategoryString, 0, "Error in reporting type propagation errors.  Cannot find DFIR equivalent of " + arrayIndex));
                return;
            }

            // VIModel updating
            int unstubbedRank = arrayIndex.Rank;
            int numStubbedDimensions = arrayIndexFrame.NumberOfDimensions;
            // If the rank is greater than the dimensions visit, then we need to visit the extra dimensions in DFIR
            if (unstubbedRank != numStubbedDimensions)
            {
                arrayIndex.Rank = numStubbedDimensions;
                // On shrinking, the removed terminals need no mapping, so only growth adds
                // entries.
                if (unstubbedRank < numStubbedDimensions)
                {
                    for (int i = 0; i < arrayIndex.VerticalChunkCount; i++)
                    {
                        for (int j = unstubbedRank; j < numStubbedDimensions; j++)
                        {
                            ModelMap.MapTerminal(arrayIndex.GetIndexTerminal(i, j), arrayIndexFrame.GetIndexTerminal(i, j));
                        }
                    }
                }
            }

            // Need to be carefull to do this after resizing.
            VisitNode(arrayIndex);
        }

        public void VisitArraySubset(ArraySubset arraySubset)
        {
            NationalInstruments.LabVIEW.DFIR.ArraySubsetNode arraySubsetFrame = ModelMap.GetDFIRNode(arraySubset) as NationalInstruments.LabVIEW.DFIR.ArraySubsetNode;
            // This can happen if the above diagram has broken wires or if it has errors.  When in doubt, mark it with an error.
            if (arraySubsetFrame == null)
            {
                arraySubset.Messages.Add(new Message(arraySubset, MessageSeverity.Error, TypePropCategoryString, 0, "Error in reporting type propagation errors.  Cannot find DFIR equivalent of " + arraySubset));
                return;
            }

            // VIModel updating
            int unstubbedRank = arraySubset.Rank;
            int numStubbedDimensions = arraySubsetFrame.NumberOfDimensions;
            // If the rank is greater than the dimensions visit, then we need to visit the extra dimensions in DFIR
            if (unstubbedRank != numStubbedDimensions)
            {
                arraySubset.Rank = numStubbedDimensions;
                if (unstubbedRank < numStubbedDimensions)
                {
                    // Each added dimension brings an index and a length terminal, and both are
                    // mapped.
                    for (int i = unstubbedRank; i < numStubbedDimensions; i++)
                    {
                        ModelMap.MapTerminal(arraySubset.GetIndexTerminal(i), arraySubsetFrame.GetIndexTerminal(i));
                        ModelMap.MapTerminal(arraySubset.GetLengthTerminal(i), arraySubsetFrame.GetLengthTerminal(i));
                    }
                }
            }

            // Need to be carefull to do this after resizing.
            VisitNode(arraySubset);
        }

        public void VisitBlockDiagram(BlockDiagram blockDiagram)
        {
            VisitDiagram(blockDiagram);
        }

        public void VisitBorderNode(BorderNode borderNode)
        {
            VisitConnectable(borderNode);
        }

        public void VisitBuildArray(BuildArray buildArray)
        {
            VisitNode(buildArray);
        }

        public void VisitBundle(Bundle bundle)
        {
            bundle.Messages.Add(new Message(bundle, MessageSeverity.Error, TypePropCategoryString, 0, "Type Propagation on this node is not supported ."));
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitCaseDiagram(CaseDiagram diagram)
        {
            VisitDiagram(diagram);
        }

        public void VisitCaseSelector(CaseSelector caseSelector)
        {
            VisitCaseTunnel(caseSelector);
        }

        public void VisitCaseStructure(CaseStructure caseStructure)
        {
            VisitCaseStructureCore(caseStructure, caseStructure.SelectorType);
        }

        void VisitCaseStructureCore(CaseStructure caseStructure, IDataType oldSelectorType)
        {
            // Structure errors, border nodes and nested diagrams are visited before the ranges are
            // updated.
            VisitStructure(caseStructure);

            // Update each diagram's selector values. No need to link the terminals in the mapping
            // table since we don't change the number of diagrams ever.
            IDataType newSelectorType = caseStructure.SelectorType;
            // Ranges and the default case are copied only when the selector type changed; with the
            // same type the diagram's ranges are taken as already matching.
            if (!oldSelectorType.Equals(newSelectorType))
            {
                // Old model probably has errors in it, don't continue processing
                NationalInstruments.LabVIEW.DFIR.CaseStructure dfirCaseStructure = ModelMap.GetDFIRNode(caseStructure) as NationalInstruments.LabVIEW.DFIR.CaseStructure;

                if (dfirCaseStructure == null)
                {
                    caseStructure.Messages.Add(new Message(caseStructure, MessageSeverity.Error, TypePropCategoryString, 0, "Error in reporting type propagation errors.  Cannot find DFIR equivalent of " + caseStructure));
                    return;
                }

                foreach (CaseDiagram caseDiagram in caseStructure.NestedDiagrams)
                {
                    NationalInstruments.LabVIEW.DFIR.Diagram dfirDiagram = ModelMap.GetDFIRNode(caseDiagram) as NationalInstruments.LabVIEW.DFIR.Diagram;

                    if (dfirDiagram == null)
                    {
                        caseDiagram.Messages.Add(new Message(caseDiagram, MessageSeverity.Error, TypePropCategoryString, 0, "Error in reporting type propagation errors.  Cannot find DFIR equivalent of " + caseDiagram));
                        continue;
                    }

                    // Each case diagram keeps only the ranges whose DiagramIndex matches its own
                    // DFIR diagram index; the query is lazy and runs against the selector whenever
                    // it is enumerated.
                    caseDiagram.Ranges = from range in dfirCaseStructure.Selector.Ranges where range.DiagramIndex == dfirDiagram.Index select range.Range;
                }

                int defaultIndex = dfirCaseStructure.Selector.DefaultDiagramIndex;
                // A negative DefaultDiagramIndex means there is no default case, and the current
                // default is left alone.
                if (defaultIndex >= 0)
                {
                    NationalInstruments.LabVIEW.DFIR.Diagram selectorDefaultDiagram = dfirCaseStructure.Diagrams[defaultIndex];

                    NationalInstruments.LabVIEW.VI.SourceModel.CaseDiagram vimodelDefaultCase = ModelMap.GetModelElement(selectorDefaultDiagram) as CaseDiagram;
                    // May be null if the structure form has changed uhm, or not
                    if (vimodelDefaultCase != null)
                    {
                        // Update the VIModel only if it wasn't already set. This is useful for Configurable Case Structures.
                        // See VisitConfigurableCaseStructure
                        if (vimodelDefaultCase != caseStructure.DefaultCase)
                        {
                            // the case statement is the default then set it
                            caseStructure.DefaultCase = vimodelDefaultCase;
                        }
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitConfigurableCaseStructure(ConfigurableCaseStructure configurableCaseStructure)
        {
            // The old selector type must be read before it is overwritten, or
            // VisitCaseStructureCore would never see a change.
            IDataType oldSelectorType = configurableCaseStructure.SelectorType;
            // A direct cast: a missing or different DFIR node throws here, unlike the null checks
            // the plain case structure uses.
            NationalInstruments.LabVIEW.DFIR.CaseStructure dfirCase = (NationalInstruments.LabVIEW.DFIR.CaseStructure)ModelMap.GetDFIRNode(configurableCaseStructure);
            // The selector type is taken from the outer terminal 0 of the DFIR selector.
            configurableCaseStructure.SelectorType = dfirCase.Selector.GetOuterTerminal(0).DataType;
            VisitCaseStructureCore(configurableCaseStructure, oldSelectorType);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitConfigurableFlatCaseStructure(ConfigurableFlatCaseStructure configurableFlatCaseStructure)
        {
            VisitConfigurableCaseStructure(configurableFlatCaseStructure);
        }

        public void VisitCaseTunnel(CaseTunnel caseTunnel)
        {
            VisitTunnel(caseTunnel);
        }

        public void VisitComparisonNode(ComparisonNode comparisonNode)
        {
            VisitNode(comparisonNode);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitConnectable(Connectable node)
        {
            VisitElement(node);
            CopyTerminalsTypesAndErrors(node);
        }

        public void VisitConcatenateStrings(ConcatenateStrings concatenateStrings)
        {
            VisitNode(concatenateStrings);
        }

        public void VisitDataAccessor(DataAccessor dataAccessor)
        {
            VisitNode(dataAccessor);
        }

        public void VisitDataItem(DataItem dataItem)
        {
            NationalInstruments.LabVIEW.DFIR.DataItem dfirDataItem = ModelMap.GetDFIRDataItem(dataItem);

            // The type is copied before the Void check, so a data item flagged as undefined still
            // shows the analysed type.
            if (!dataItem.DataType.Equals(dfirDataItem.DataType))
            {
                dataItem.DataType = dfirDataItem.DataType;
            }

            if (TypeContainsVoid(dfirDataItem.DataType))
            {
                dataItem.Messages.Add(new Message(dataItem, MessageSeverity.Error, TypePropCategoryString, 0, "Data type is undefined."));
            }

            if (dataItem.CompiledName != dfirDataItem.CompiledName)
            {
                dataItem.CompiledName = dfirDataItem.CompiledName;
            }

            CopyDataItemErrors(dataItem);
        }

        public void VisitDecimateArray(DecimateArray decimateArray)
        {
            VisitNode(decimateArray);
        }

        /// <summary>
        /// These nodes are pluginNodes that didn't have a complete measure compile, these require
        /// a special set of handeling because typically we will want to high-level terminals to 
        /// show the types computed by copying the types off of the primitive terminals they map to.
        /// </summary>
        /// <param name="pluginNode"></param>
        public void VisitDecomposedPluginNode(Node pluginNode)
        {
            // just dispatch to the pluginterminal hander
            NationalInstruments.LabVIEW.DFIR.PluginNodeTerminalAssociator plugInNodeTerminalAssociator = ModelMap.GetPlugInNodeTerminalAssociator(pluginNode);

            // Copy the terminal types on input terminal and their errors (with special logic)
            bool nodeProblem, terminalProblem;
            // Input terminals are handled first because outputs without primitives copy their type
            // from an input terminal, which must already be updated.
            CopyPlugInNodeInputTerminalTypesAndErrors(pluginNode, plugInNodeTerminalAssociator, out nodeProblem, out terminalProblem);

            // Set appropriate warnings
            if (nodeProblem)
            {
                // Severity of message should not be info!
                var message = PluginNodeUserMessages.ScriptedNodeHasErrors;
                pluginNode.Messages.Add(new Message(pluginNode, TranslateMessageSeverity(message.Severity), TypePropCategoryString, 0, message.ToString()));
            }
            if (terminalProblem)
            {
                // Severity of message should not be info!
                var message = PluginNodeUserMessages.ScriptedTypeError;
                pluginNode.Messages.Add(new Message(pluginNode, TranslateMessageSeverity(message.Severity), TypePropCategoryString, 0, message.ToString()));
            }

            // Now copy the Output terminal types by copying from the corresponding primitive terminals
            CopyPlugInNodeOutputTypes(pluginNode, plugInNodeTerminalAssociator);
        }

        void CopyPlugInNodeInputTerminalTypesAndErrors(Node plugInNode, NationalInstruments.LabVIEW.DFIR.PluginNodeTerminalAssociator associator, out bool nodeProblem, out bool terminalProblem)
        {
            // Hash up all of the output terminals of the primitives
            HashSet<NationalInstruments.LabVIEW.DFIR.Terminal> allPrimitiveOutputTerminals = new HashSet<NationalInstruments.LabVIEW.DFIR.Terminal>();
            // Gather every primitive terminal behind the node's outputs first;
            // SearchDownstreamForErrors treats this set as the boundary it must not cross.
            foreach (Terminal outputTerminal in plugInNode.OutputTerminals)
            {
                var associatedTerminals = associator.GetAssociatedTerminalsByName(outputTerminal.Name);
                allPrimitiveOutputTerminals.AddRange(associatedTerminals);
            }

            nodeProblem = false;
            terminalProblem = false;
            // Set errors and copy types for the input terminals
            foreach (Terminal inputTerminal in plugInNode.InputTerminals)
            {
                var primitiveTerminals = associator.GetAssociatedTerminalsByName(inputTerminal.Name);

                // For normal input terminals only), check to see the errors of a 
                if (primitiveTerminals.Count > 0)
                {
                    SearchDownstreamForErrors(primitiveTerminals, allPrimitiveOutputTerminals, ref terminalProblem, ref nodeProblem);
                    // just choose the first one that has an error, or if none have an error choose
                    // the first one.
                    var primaryTerminal = primitiveTerminals.FirstOrDefault(t => NodeSemanticUserMessagesHelper.GetSemanticUserMessages(t, TypePropVisitor).AreAnyMessagesSet(SemanticUserMessageSeverity.Error))
                                          ?? primitiveTerminals.First();
                    CopyTerminalTypeAndErrors(inputTerminal, primaryTerminal);
                }
                else
                {
                    // These terminals are purely connectors to other nodes, inherit types from whatever it's connected to
                    if (inputTerminal.ConnectedTerminal != null)
                    {
                        Element connectedNode = inputTerminal.ConnectedTerminal.Parent;
                        // The cast assumes the connected parent maps to a DFIR wire; any other
                        // mapping throws InvalidCastException here.
                        NationalInstruments.LabVIEW.DFIR.Wire connectedWire = (NationalInstruments.LabVIEW.DFIR.Wire)ModelMap.GetDFIRNode(connectedNode);
                        // Just choose the first input terminal because the wire should only have one input
                        var connectedInputDfirTerminal = connectedWire.Terminals.FirstOrDefault(NationalInstruments.LabVIEW.DFIR.Terminal.IsInput);
                        if (connectedInputDfirTerminal != null)
                        {
                            var connectedDataType = connectedInputDfirTerminal.DataType;
                            if (inputTerminal.DataType != connectedDataType)
                            {
                                inputTerminal.DataType = connectedDataType;
                            }
                        }

                    }
                    else
                    {
                        // Should be an error for required terminals that are unconnected
                        var message = TerminalUserMessages.RequiredTerminalUnconnected;
                        inputTerminal.Messages.Add(new Message(inputTerminal, TranslateMessageSeverity(message.Severity), TypePropCategoryString, 0, message.ToString()));
                    }
                }
            }
        }

        static void CopyPlugInNodeOutputTypes(Node plugInNode, NationalInstruments.LabVIEW.DFIR.PluginNodeTerminalAssociator associator)
        {
            // Now consolidate the errors and find the right type
            foreach (Terminal outputTerminal in plugInNode.OutputTerminals)
            {
                var primitiveTerminals = associator.GetAssociatedTerminalsByName(outputTerminal.Name);

                // Void stays as the type when no primitive terminal and no named input supplies
                // one, so the output shows as undefined rather than keeping a stale type.
                IDataType newDataType = BuiltinDataType.Void;

                // All input & output terminals directly associated
                // with a primitive node
                if (primitiveTerminals.Count > 0)
                {
                    newDataType = primitiveTerminals.First().DataType;
                }
                else
                {
                    // Pure output terminal, find a corresponding input terminal
                    // by name and use that data type.
                    var associatedInputName = associator.GetAssociatedInputFromOutputTerminalName(outputTerminal.Name);

                    // There are still up-stream errors here, 
                    // can this happen at this point in the process?
                    Terminal correspondingInput;
                    // Both the associated name and the terminal lookup can fail; in either case
                    // the output keeps Void.
                    if (associatedInputName != null && (correspondingInput = plugInNode.FindTerminal(associatedInputName)) != null)
                    {
                        newDataType = correspondingInput.DataType;
                    }
                }
                if (outputTerminal.DataType != newDataType)
                {
                    outputTerminal.DataType = newDataType;
                }
            }
        }

        /// <summary>
        /// Search downstream for errors and mark the node error as being true
        /// also stop and mark the typeError as being true if you hit an error
        /// starting at any of the provided starting terminals.
        /// </summary>
        /// <param name="startingPlugInNodeTerminals"></param>
        /// <param name="endTerminals"></param>
        /// <param name="typeError"></param>
        /// <param name="nodeError"></param>
        void SearchDownstreamForErrors(List<NationalInstruments.LabVIEW.DFIR.Terminal> startingPlugInNodeTerminals, HashSet<NationalInstruments.LabVIEW.DFIR.Terminal> endTerminals, ref bool typeError, ref bool nodeError)
        {
            List<NationalInstruments.LabVIEW.DFIR.Terminal> terminalsToSearch = new List<NationalInstruments.LabVIEW.DFIR.Terminal>();
            HashSet<NationalInstruments.LabVIEW.DFIR.Terminal> terminalsSearched = new HashSet<NationalInstruments.LabVIEW.DFIR.Terminal>();
            int startingTerminalCount = 0;
            bool typeErrorOnStartingTerminal = false;
            foreach (var inputTerminal in startingPlugInNodeTerminals)
            {
                typeErrorOnStartingTerminal |= NodeSemanticUserMessagesHelper.GetSemanticUserMessages(inputTerminal, TypePropVisitor).AreAnyMessagesSet(SemanticUserMessageSeverity.Error);
                terminalsSearched.Add(inputTerminal);
                terminalsToSearch.Add(inputTerminal);
                startingTerminalCount++;
            }
            // The loop runs breadth-first over a list that grows while it is walked, and stops
            // early only once both a starting-side type error and a node error are known.
            // terminalsSearched keeps each terminal queued at most once, so cycles end the search.
            for (int j = 0; j < terminalsToSearch.Count && ((!typeErrorOnStartingTerminal) || !nodeError); j++)
            {
                var nextTerm = terminalsToSearch[j];
                var node = nextTerm.ParentNode;

                if (!nodeError && NodeSemanticUserMessagesHelper.GetSemanticUserMessages(node, TypePropVisitor).AreAnyMessagesSet(SemanticUserMessageSeverity.Error))
                {
                    nodeError = true;
                }

                // The second output terminal can have a type error on it, and it should be ignored to allow for type
                // resolution further down the line
                if (j >= startingTerminalCount && !typeErrorOnStartingTerminal)
                {
                    var terminal = terminalsToSearch[j];
                    if (NodeSemanticUserMessagesHelper.GetSemanticUserMessages(terminal, TypePropVisitor).AreAnyMessagesSet(SemanticUserMessageSeverity.Error))
                    {
                        typeErrorOnStartingTerminal = true;
                        // The PossibleTypeConflict message goes on the first starting terminal
                        // only, so the caller sees it when that terminal is copied back; an empty
                        // starting list would throw here, but the caller passes only non-empty
                        // lists.
                        NodeSemanticUserMessagesHelper.GetSemanticUserMessages(startingPlugInNodeTerminals[0], TypePropVisitor).AddMessage(TerminalUserMessages.PossibleTypeConflict);
                        typeError = true;
                    }
                }

                foreach (var connectedOutputTerminal in node.Terminals.Where(NationalInstruments.LabVIEW.DFIR.Terminal.IsConnectedOutput))
                {
                    // The terminal acts as an opaque node, this terminal is a boundary for this search
                    if (endTerminals.Contains(connectedOutputTerminal))
                        continue;

                    var connectedTerminal = connectedOutputTerminal.ConnectedTerminal;
                    if (!terminalsSearched.Contains(connectedTerminal))
                    {
                        terminalsSearched.Add(connectedTerminal);
                        terminalsToSearch.Add(connectedTerminal);
                    }
                }
            }
        }

        public void VisitDeleteFromArray(DeleteFromArray deleteFromArray)
        {
            NationalInstruments.LabVIEW.DFIR.DeleteFromArrayNode deleteArrayFrame = ModelMap.GetDFIRNode(deleteFromArray) as NationalInstruments.LabVIEW.DFIR.DeleteFromArrayNode;
            // This can happen if the above diagram has broken wires or if it has errors.  When in doubt, mark it with an error.
            if (deleteArrayFrame == null)
            {
                deleteFromArray.Messages.Add(new Message(deleteFromArray, MessageSeverity.Error, TypePropCategoryString, 0, "Error in reporting type propagation errors.  Cannot find DFIR equivalent of " + deleteFromArray));
                return;
            }

            // VIModel updating
            int unstubbedRank = deleteFromArray.Rank;
            int numStubbedDimensions = deleteArrayFrame.NumberOfDimensions;
            // If the rank is greater than the dimensions visit, then we need to visit the extra dimensions in DFIR
            if (unstubbedRank != numStubbedDimensions)
            {
                deleteFromArray.Rank = numStubbedDimensions;
                if (unstubbedRank < numStubbedDimensions)
                {
                    for (int i = unstubbedRank; i < numStubbedDimensions; i++)
                    {
                        ModelMap.MapTerminal(deleteFromArray.GetIndexTerminal(i), deleteArrayFrame.GetIndexTerminal(i));
                    }
                }
            }

            // Need to be carefull to do this after resizing.
            VisitNode(deleteFromArray);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitXamlElement(XamlElement proxy)
        {
            proxy.Messages.Add(new Message(proxy, MessageSeverity.Error, TypePropCategoryString, 0, "Type Propagation on this node is not supported ."));
        }

        public void VisitDiagram(Diagram diagram)
        {
            // Nodes come before wires, so every terminal type is set before wire errors are
            // copied.
            foreach (Node node in diagram.Nodes)
            {
                node.AcceptVisitor(this);
            }

            foreach (Wire wire in diagram.Wires)
            {
                wire.AcceptVisitor(this);
            }
        }

        public void VisitElement(Element element)
        {
            CopyNodeErrors(element);
        }

        public void VisitFlatSequence(FlatSequence flatSequence)
        {
            NationalInstruments.LabVIEW.DFIR.FlatSequenceFrame flatSequenceFrame = ModelMap.GetDFIRNode(flatSequence) as NationalInstruments.LabVIEW.DFIR.FlatSequenceFrame;
            if (flatSequenceFrame == null)
            {
                flatSequence.Messages.Add(new Message(flatSequence, MessageSeverity.Error, TypePropCategoryString, 0, "Error in reporting type propagation errors.  Cannot find DFIR equivalent of " + flatSequence));
            }
            else
            {
                List<NationalInstruments.LabVIEW.DFIR.Node> dfirNodes = new List<NationalInstruments.LabVIEW.DFIR.Node>(flatSequence.NestedDiagrams.Count);
                // A flat sequence maps to a chain of DFIR frames linked by NextFrame; all of them
                // are gathered so their messages reach the one source element.
                for (; flatSequenceFrame != null; flatSequenceFrame = flatSequenceFrame.NextFrame)
                {
                    dfirNodes.Add(flatSequenceFrame);
                }
                CopyNodeErrorsForMultipleDFIRNodes(flatSequence, dfirNodes);
            }
            VisitStructureComponents(flatSequence);
        }

        public void VisitFlatSequenceTunnel(FlatSequenceTunnel tunnel)
        {
            // Sibling tunnels, they don't generate their own frames in DFIR
            if (tunnel.Relationship == BorderNodeRelationship.Sibling)
            {
                // In this case, the information we need is on the child tunnel first...
                NationalInstruments.LabVIEW.DFIR.SiblingTunnel sibling = ModelMap.GetDFIRNode(tunnel) as NationalInstruments.LabVIEW.DFIR.SiblingTunnel;
                if (sibling == null)
                {
                    tunnel.Messages.Add(new Message(tunnel, MessageSeverity.Error, TypePropCategoryString, 0, "Error in reporting type propagation errors.  Cannot find DFIR equivalent of " + tunnel));
                }
                else
                {
                    // and the source terminal on the sibling
                    SemanticUserMessageCollection messages = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(sibling, TypePropVisitor);
                    // Merge the warnings from the sibling with the messages for the parent
                    SemanticUserMessageCollection siblingMessages = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(sibling.Sibling, TypePropVisitor);
                    foreach (var message in siblingMessages.Messages)
                    {
                        messages.AddMessage(message);
                    }
                }
            }
            VisitTunnel(tunnel);
        }

        public void VisitForLoop(ForLoop forLoop)
        {
            VisitLoop(forLoop);
        }

        public void VisitFormatIntoString(FormatIntoString formatIntoString)
        {
            VisitNode(formatIntoString);
        }

        public void VisitFrontPanel(FrontPanel frontPanel)
        {
            frontPanel.Messages.Add(new Message(frontPanel, MessageSeverity.Error, TypePropCategoryString, 0, "Type Propagation on this node is not supported ."));
        }

        public void VisitIcon(Icon icon)
        {
            icon.Messages.Add(new Message(icon, MessageSeverity.Error, TypePropCategoryString, 0, "Type Propagation on this node is not supported ."));
        }

        public void VisitInitializeArray(InitializeArray initializeArray)
        {
            VisitNode(initializeArray);
        }

        public void VisitInRangeAndCoerce(InRangeAndCoerce inRangeAndCoerce)
        {
            VisitComparisonNode(inRangeAndCoerce);
        }

        public void VisitInsertIntoArray(InsertIntoArray insertIntoArray)
        {
            NationalInstruments.LabVIEW.DFIR.InsertIntoArrayNode arrayIntoFrame = ModelMap.GetDFIRNode(insertIntoArray) as NationalInstruments.LabVIEW.DFIR.InsertIntoArrayNode;
            // This can happen if the above diagram has broken wires or if it has errors.  When in doubt, mark it with an error.
            if (arrayIntoFrame == null)
            {
                insertIntoArray.Messages.Add(new Message(insertIntoArray, MessageSeverity.Error, TypePropCategoryString, 0, "Error in reporting type propagation errors.  Cannot find DFIR equivalent of " + insertIntoArray));
                return;
            }

            // VIModel updating
            int unstubbedRank = insertIntoArray.Rank;
            int numStubbedDimensions = arrayIntoFrame.NumberOfDimensions;
            // If the rank is greater than the dimensions visit, then we need to visit the extra dimensions in DFIR
            if (unstubbedRank != numStubbedDimensions)
            {
                insertIntoArray.Rank = numStubbedDimensions;
                if (unstubbedRank < numStubbedDimensions)
                {
                    for (int i = unstubbedRank; i < numStubbedDimensions; i++)
                    {
                        ModelMap.MapTerminal(insertIntoArray.GetIndexTerminal(i), arrayIntoFrame.GetIndexTerminal(i));
                    }
                }
            }

            // Need to be carefull to do this after resizing.
            VisitNode(insertIntoArray);
        }

        public void VisitInterleaveArray(InterleaveArray interleaveArray)
        {
            VisitNode(interleaveArray);
        }

        public void VisitIsEqual(IsEqual isEqual)
        {
            VisitComparisonNode(isEqual);
        }

        public void VisitIsGreater(IsGreater isGreater)
        {
            VisitComparisonNode(isGreater);
        }

        public void VisitIsGreaterOrEqual(IsGreaterOrEqual isGreaterOrEqual)
        {
            VisitComparisonNode(isGreaterOrEqual);
        }

        public void VisitIsLess(IsLess isLess)
        {
            VisitComparisonNode(isLess);
        }

        public void VisitIsLessOrEqual(IsLessOrEqual isLessOrEqual)
        {
            VisitComparisonNode(isLessOrEqual);
        }

        public void VisitIsNotEqual(IsNotEqual isNotEqual)
        {
            VisitComparisonNode(isNotEqual);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitLeftShiftRegister(LeftShiftRegister leftRegister)
        {
            VisitBorderNode(leftRegister);
        }

        public void VisitLiteral(Literal literal)
        {
            VisitNode(literal);
        }

        public void VisitLoop(Loop loop)
        {
            VisitStructure(loop);
        }

        public void VisitLoopCondition(LoopCondition loopCondition)
        {
            VisitNode(loopCondition);
        }

        public void VisitLoopCount(LoopCount loopCount)
        {
            VisitBorderNode(loopCount);
        }

        public void VisitLoopIteration(LoopIteration loopIteration)
        {
            VisitNode(loopIteration);
        }

        public void VisitLoopTunnel(LoopTunnel loopTunnel)
        {
            VisitTunnel(loopTunnel);
        }

        public void VisitConfigurableLoopTunnel(ConfigurableLoopTunnel configurableLoopTunnel)
        {
            VisitLoopTunnel(configurableLoopTunnel);
        }

        public void VisitConfigurableCaseTunnel(ConfigurableCaseTunnel configurableCaseTunnel)
        {
            VisitCaseTunnel(configurableCaseTunnel);
        }

        public void VisitMaxAndMin(MaxAndMin maxAndMin)
        {
            VisitNode(maxAndMin);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitMergeScript(MergeScript script)
        {
            script.Messages.Add(new Message(script, MessageSeverity.Error, TypePropCategoryString, 0, "Type Propagation on this node is not supported ."));
        }

        public void VisitMethodCall(MethodCall callStatic)
        {
            var methodNode = ModelMap.GetDFIRNode(callStatic) as NationalInstruments.LabVIEW.DFIR.MethodCall;
            // This can happen if the above diagram has broken wires or if it has errors.  When in doubt, mark it with an error.
            if (methodNode == null)
            {
                callStatic.Messages.Add(new Message(callStatic, MessageSeverity.Error, TypePropCategoryString, 0, "Error in reporting type propagation errors.  Cannot find DFIR equivalent of " + callStatic));
                return;
            }
            // A terminal-count mismatch is reported, but the terminals are still visited.
            if (methodNode.Terminals.Count != callStatic.Terminals.Count)
            {
                callStatic.Messages.Add(new Message(callStatic, MessageSeverity.Error, TypePropCategoryString, 0, "Error in MethodCall.  The node appears to have an incorrect number of terminals for the method selected."));
            }
            VisitNode(callStatic);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitConfigurableMethodCall(ConfigurableMethodCall configurableMethodCall)
        {
            // A configurable method call with no DFIR node is skipped without any message.
            if (ModelMap.TryGetDFIRNode(configurableMethodCall) != null)
            {
                // These kinds get only node-level messages; their terminals are not copied.
                if (configurableMethodCall.IsGlobal || configurableMethodCall.IsMathEquation || configurableMethodCall.IsDatalog || configurableMethodCall.IsDatalogStop)
                {
                    VisitElement(configurableMethodCall);
                }
                else
                {
                    VisitMethodCall(configurableMethodCall);
                }
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitPairedConfigurableMethodCall(PairedConfigurableMethodCall pairedConfigurableMethodCall)
        {
            VisitConfigurableMethodCall(pairedConfigurableMethodCall);
        }

        public void VisitSequenceNode(SequenceNode sequenceNode)
        {
        }

        public void VisitConfigurableWaitFor(ConfigurableWaitFor callStatic)
        {
            VisitMethodCall(callStatic);
        }

        public void VisitConfigurableMegaAccessor(ConfigurableMegaAccessor configurableMegaAccessor)
        {
            // Only terminals are copied; node-level messages are not.
            CopyTerminalsTypesAndErrors(configurableMegaAccessor);
        }

        public void VisitInterruptsToListenForDataItem(InterruptsToListenForDataItem interruptsToListenForDataItem)
        {
            VisitDataItem(interruptsToListenForDataItem);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitBuiltInConfigurableMethodCall(BuiltInConfigurableMethodCall builtInConfigurableMethodCall)
        {
            VisitConfigurableMethodCall(builtInConfigurableMethodCall);
        }

        public void VisitNamespace(NationalInstruments.SourceModel.Modeling.Namespace n)
        {
            n.Messages.Add(new Message(n, MessageSeverity.Error, TypePropCategoryString, 0, "Type Propagation on this node is not supported ."));
        }

        public void VisitNode(Node node)
        {
            // Catch the case felt here, where we have PDA decomposition turned on and we encounter
            // a pda
            // for now, please don't set types or copy errors at the node level, but let the 
            // lower level terminal state be translated into the top-level VIModel
            if (node is IDFIRPlugInProvider && ModelMap.TryGetDFIRNode(node) == null)
            {
                VisitDecomposedPluginNode(node);
            }
            else
            {
                VisitConnectable(node);
            }
        }

        public void VisitPrimitive(Primitive primitive)
        {
            VisitNode(primitive);
        }

        public void VisitReplaceArraySubset(ReplaceArraySubset replaceArraySubset)
        {
            NationalInstruments.LabVIEW.DFIR.ReplaceArraySubsetNode replaceFrame = ModelMap.GetDFIRNode(replaceArraySubset) as NationalInstruments.LabVIEW.DFIR.ReplaceArraySubsetNode;
            // This can happen if the above diagram has broken wires or if it has errors.  When in doubt, mark it with an error.
            if (replaceFrame == null)
            {
                replaceArraySubset.Messages.Add(new Message(replaceArraySubset, MessageSeverity.Error, TypePropCategoryString, 0, "Error in reporting type propagation errors.  Cannot find DFIR equivalent of " + replaceArraySubset));
                return;
            }

            // VIModel updating
            int unstubbedRank = replaceArraySubset.Rank;
            int numStubbedDimensions = replaceFrame.NumberOfDimensions;
            // If the rank is greater than the dimensions visit, then we need to visit the extra dimensions in DFIR
            if (unstubbedRank != numStubbedDimensions)
            {
                replaceArraySubset.Rank = numStubbedDimensions;

                if (unstubbedRank < numStubbedDimensions)
                {
                    for (int i = 0; i < replaceArraySubset.VerticalChunkCount; i++)
                    {
                        for (int j = unstubbedRank; j < numStubbedDimensions; j++)
                        {
                            ModelMap.MapTerminal(replaceArraySubset.GetIndexTerminal(i, j), replaceFrame.GetIndexTerminal(i, j));
                        }
                    }
                }
            }

            // Need to be carefull to do this after resizing.
            VisitNode(replaceArraySubset);
        }

        public void VisitReshapeArray(ReshapeArray reshapeArray)
        {
            VisitNode(reshapeArray);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitRightShiftRegister(RightShiftRegister rightRegister)
        {
            VisitBorderNode(rightRegister);
        }

        public void VisitSourceFile(SourceFile sourceFile)
        {
            sourceFile.Messages.Add(new Message(sourceFile, MessageSeverity.Error, TypePropCategoryString, 0, "Type Propagation on this node is not supported ."));
        }

        public void VisitStructure(Structure structure)
        {
            CopyNodeErrors(structure);
            VisitStructureComponents(structure);
        }

        void VisitStructureComponents(Structure structure)
        {
            // Border nodes come before nested diagrams, so tunnel types and directions are in
            // place before the inner nodes are visited.
            foreach (BorderNode borderNode in structure.BorderNodes)
            {
                borderNode.AcceptVisitor(this);
            }

            foreach (Diagram diagram in structure.NestedDiagrams)
            {
                diagram.AcceptVisitor(this);
            }
        }

        public void VisitToMoreSpecificClass(ToMoreSpecificClass toMoreSpecificClass)
        {
            VisitNode(toMoreSpecificClass);
        }

        /// <summary>
        /// Tunnel types are updated here.  This method just updates the terminal directions.
        /// </summary>
        /// <param name="tunnel"></param>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO - I don't know why this can't be the base type")]
        public void VisitTunnel(Tunnel tunnel)
        {
            // Special logic for sequence wires as they don't transform to DFIR, but they still have an association to their parent structure
            // so they get in here.
            if (tunnel.Terminals.Any(t => t.DataType == X3SequenceWireDataType.DataType))
                return;

            VisitBorderNode(tunnel);

            foreach (Terminal terminal in tunnel.Terminals)
            {
                NationalInstruments.LabVIEW.DFIR.Terminal dfirTerminal = ModelMap.GetDFIRTerminal(terminal);

                // Should be no need to worry about copying the data type, only the tunnel direction
                if (dfirTerminal != null)
                {
                    Direction newDirection = TranslateDirection(dfirTerminal.Direction);
                    if (newDirection != terminal.Direction)
                    {
                        terminal.Direction = newDirection;
                    }
                }
            }
        }

        public void VisitUnbundle(Unbundle unbundle)
        {
            unbundle.Messages.Add(new Message(unbundle, MessageSeverity.Error, TypePropCategoryString, 0, "Type Propagation on this node is not supported ."));
        }

        public void VisitVINode(VINode viNode)
        {
            viNode.Messages.Add(new Message(viNode, MessageSeverity.Error, TypePropCategoryString, 0, "Type Propagation on this node is not supported ."));
        }

        public void VisitVirtualInstrument(VirtualInstrument vi)
        {
            // VI-level errors, then data items, then the block diagram, so data item types are set
            // before nodes that use them are visited.
            CopyNodeErrors(vi);

            foreach (DataItem dataItem in vi.DataItems)
            {
                VisitDataItem(dataItem);
            }

            vi.BlockDiagram.AcceptVisitor(this);
        }

        public void VisitWaitMs(WaitMs waitMs)
        {
            VisitNode(waitMs);
        }

        public void VisitWhileLoop(WhileLoop whileLoop)
        {
            VisitStructure(whileLoop);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitConfigurableWhileLoop(ConfigurableWhileLoop configurableWhileLoop)
        {
            VisitStructure(configurableWhileLoop);
        }

        public void VisitWire(Wire wire)
        {
            // Special logic for sequence wires as they don't transform to DFIR
            if (wire.Terminals.Any(t => t.DataType == X3SequenceWireDataType.DataType))
            {
                return;
            }

            VisitElement(wire);
        }

        public void VisitComment(Comment comment)
        {
            
        }

        #endregion

        #region IVirtualInstrumentVisitor Members

        public void VisitBorderNodeTerminal(BorderNodeTerminal borderNodeTerminal)
        {
            throw new NotSupportedException();
        }

        public void VisitContent(Content content)
        {
            throw new NotSupportedException();
        }

        public void VisitDefinition(Definition definition)
        {
            throw new NotSupportedException();
        }

        public void VisitNestedDiagram(NestedDiagram nestedDiagram)
        {
            VisitDiagram(nestedDiagram);
        }

        public void VisitNodeTerminal(NodeTerminal nodeTerminal)
        {
            throw new NotSupportedException();
        }

        public void VisitRootDiagram(RootDiagram rootDiagram)
        {
            VisitDiagram(rootDiagram);
        }

        public void VisitRootScope(NationalInstruments.SourceModel.RootScope rootScope)
        {
            throw new NotSupportedException();
        }

        public void VisitScanFromString(ScanFromString scanFromString)
        {
            NationalInstruments.LabVIEW.DFIR.ScanFromStringNode scanFromStringFrame = ModelMap.GetDFIRNode(scanFromString) as NationalInstruments.LabVIEW.DFIR.ScanFromStringNode;

            // This can happen if the above diagram has broken wires or if it has errors.  When in doubt, mark it with an error.
            if (scanFromStringFrame == null)
            {
                scanFromString.Messages.Add(new Message(scanFromString, MessageSeverity.Error, TypePropCategoryString, 0, "Error in reporting type propagation errors.  Cannot find DFIR equivalent of " + scanFromString));
                return;
            }

            // VIModel updating
            int unstubbedChunkCount = scanFromString.VerticalChunkCount;
            int numberOfChunks = scanFromStringFrame.NumberOfChunks;
            // If the stubbed chunks is greater then the unstubbed ones, then we need to visit the terminals
            if (unstubbedChunkCount != numberOfChunks)
            {

                // The resize must happen before the mapping loop so that GetDefaultTerminal and
                // GetOutputTerminal for the new indices exist.
                scanFromString.SetVerticalChunkCount(numberOfChunks, GrowNodeResizeDirection.Bottom);

                if (unstubbedChunkCount < numberOfChunks)
                {
                    for (int i = unstubbedChunkCount; i < numberOfChunks; i++)
                    {
                        ModelMap.MapTerminal(scanFromString.GetDefaultTerminal(i), scanFromStringFrame.GetElementDefaultValueTerminal(i));
                        ModelMap.MapTerminal(scanFromString.GetOutputTerminal(i), scanFromStringFrame.GetElementOutputTerminal(i));
                    }
                }
            }

            // Need to be carefull to do this after resizing.
            VisitNode(scanFromString);
        }

        public void VisitScanValue(ScanValue scanValue)
        {
            VisitNode(scanValue);
        }

        public void VisitSimpleStructure(SimpleStructure simpleStructure)
        {
            VisitStructure(simpleStructure);
        }

        public void VisitSimpleTunnel(SimpleTunnel simpleTunnel)
        {
            throw new NotSupportedException();
        }

        public void VisitTerminal(Terminal terminal)
        {
            throw new NotSupportedException();
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitConfigurableMethodTerminal(ConfigurableMethodTerminal configurableMethodTerminal)
        {
            VisitTerminal(configurableMethodTerminal);
        }

        public void VisitWireJoint(WireJoint wireJoint)
        {
            throw new NotSupportedException();
        }

        public void VisitWireSegment(WireSegment wireSegment)
        {
            throw new NotSupportedException();
        }

        public void VisitWireTerminal(WireTerminal wireTerminal)
        {
            throw new NotSupportedException();
        }

        public void VisitWireable(Wireable wireable)
        {
            throw new NotSupportedException();
        }

        public void VisitWireableTerminal(WireableTerminal wireableTerminal)
        {
            throw new NotSupportedException();

        }

        public ElementVisitorBaseCalling BaseCalling
        {
            get
            {
                // Each visit calls the visits of the base classes it needs itself.
                return ElementVisitorBaseCalling.None;
            }
        }

        public void VisitJoinNumbers(JoinNumbers joinNumbers)
        {
            VisitNode(joinNumbers);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitSplitNumber(SplitNumber splitNumbers)
        {
            VisitNode(splitNumbers);
        }

        public void VisitStartBlock(StartBlock startBlock)
        {
            VisitMethodCall(startBlock);
        }
        #endregion
    }
}
