using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler.Resources;
using NationalInstruments.CommonModel;
using AllModelsOfComputationErrorMessages=NationalInstruments.Compiler.SemanticAnalysis.AllModelsOfComputationErrorMessages;
using NationalInstruments.DataTypes;
using DataAccessorAndDataItemSpecificUserMessages = NationalInstruments.Compiler.SemanticAnalysis.DataAccessorAndDataItemSpecificUserMessages;
using BuiltInMessageCategory = NationalInstruments.Compiler.SemanticAnalysis.BuiltInMessageCategory;
using PFTypes = NationalInstruments.DataTypes.PFTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler.ErrorStrings;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Visitor that does the actual type propagation
    /// </summary>
    public partial class InternalTypePropagationVisitor : NodeVisitor
    {
        #region Class Members/Constants
        /// <summary>
        /// The highest allowable rank that can be pushed on the type stack at compile time
        /// This is a restriction to our implementation not the user.
        /// </summary>
        private const int MaxArrayRank = 32;

        #region inferred size of fixed-size arrays

        /// <summary>
        /// The typical largest allowed inferred size for a fixed-size array
        /// </summary>
        public const int TypicalMaximumInferredFixedSizeArraySize = 32768;

        /// <summary>
        /// The largest allowed complexity of a cluster type.
        /// </summary>
        public const int MaximumClusterComplexity = 1024;

        #endregion // inferred size of fixed-size arrays

        /// <summary>
        /// The max number of parameters of a dynamic dispatch call VI
        /// The max number of parameters of a dynamic dispatch call VI = 46 - 8 (for SubVI Icon Adornment) - 8 (for Error Pane) - 2 (for Dynamic Control Terminals) =28;
        /// </summary>
        public const int MaximumConnectorPaneElementsForDynamicCallVIs = 28;

        #endregion

        #region Instance Members Section
        private readonly CompileCancellationToken _cancellationToken;

        private readonly SparseAttributeToken<bool> _cycleBackEdgeToken;

        /// <summary>
        /// Special support for primitive types for performance because of the high volume of wires with primitive types.
        /// </summary>
        private readonly PrimitiveTypePropagation _primitiveTypePropagation;

        private Dictionary<DataItem, List<DataAccessor>> _dataItemToAccessorMap;

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalTypePropagationVisitor"/> class.
        /// </summary>
        public InternalTypePropagationVisitor(SemanticAnalyzer semanticAnalyzer, CompileCancellationToken cancellationToken)
        {
            // A null token is replaced with a new one, so CancellationToken is never null.
            _cancellationToken = cancellationToken ?? new CompileCancellationToken();

            CallingSemanticAnalyzer = semanticAnalyzer;

            DfirRoot root = semanticAnalyzer.DfirRoot;

            // create our own tokens to keep track of state data for VB type prop design
            TypePropPhaseAttributeToken = root.CreateSparseAttributeToken<TypePropPhase>();
            FeedbackNodeFinalTypeAttributeToken = root.CreateSparseAttributeToken<ValriTor>();
            SomeBorderNodeChangedAttributeToken = root.CreateSparseAttributeToken<bool>();
            RemovedEphemeralTypesToken = root.CreateSparseAttributeToken<bool>();

            Target = semanticAnalyzer.Target;

            // Looked up by name so this reads the marks left by CycleMarkingVisitor rather than a
            // private token of its own.
            _cycleBackEdgeToken = root.GetOrCreateNamedSparseAttributeToken<bool>(CycleMarkingVisitor.CycleBackEdgeTokenName);

            // Copied once here; MaximumInferredFixedSizeArraySize can later change only through
            // the protected setter.
            MaximumInferredFixedSizeArraySize = Target.MaximumInferredFixedSizeArraySize;

            _primitiveTypePropagation = new PrimitiveTypePropagation(this);
        }

        /// <summary>
        /// A node counts as a back edge only if cycle marking stored true for it; a node with no
        /// stored value is not a back edge.
        /// </summary>
        private bool IsBackEdge(Node node)
        {
            return _cycleBackEdgeToken.HasAttributeStorage(node) && _cycleBackEdgeToken.GetAttribute(node);
        }
        #endregion // Class Members


        #region Public Properties

        /// <summary>
        /// Get the Semantic Analysis Target 
        /// </summary>
        public ISemanticAnalysisTargetInfo Target
        {
            get;
            private set;
        }

        /// <summary>
        /// SemanticAnalyzer that constructed this visitor
        /// </summary>
        public SemanticAnalyzer CallingSemanticAnalyzer
        {
            get;
            private set;
        }

        /// <summary>
        /// The cancellation token associated with the semantic analyzer that created this visitor.
        /// </summary>
        public CompileCancellationToken CancellationToken
        {
            get { return _cancellationToken; }
        }

        /// <summary>
        /// The Target may restrict the maximum inferred size; also apply a global maximum.
        /// </summary>
        public int MaximumInferredFixedSizeArraySize { get; protected set; }

        /// <summary>
        /// Maps from DataItems to DataAccessors that refer to them.
        /// Doesn't contain DataAccessors with no DataItem (such as an implicit for loop DataItem).
        /// </summary>
        internal Dictionary<DataItem, List<DataAccessor>> DataItemToAccessorMap
        {
            // Built lazily on first use by visiting the whole root once, then cached for the
            // visitor's life.
            get
            {
                if (_dataItemToAccessorMap == null)
                {
                    DfirRoot root = CallingSemanticAnalyzer.DfirRoot;

                    DataItemToAccessorMapBuilder builder = new DataItemToAccessorMapBuilder(root);

                    root.AcceptVisitor(builder);

                    _dataItemToAccessorMap = builder.DataItemToAccessorMap;
                }

                return _dataItemToAccessorMap;
            }
        }
        #endregion // Public Properties


        #region Private Properties

        /// <summary>
        /// An ephemeral token flag for use by types of nodes that are immersed in a phase on NI-Graph's type propagation to indicate their state.
        /// </summary>
        private SparseAttributeToken<bool> RemovedEphemeralTypesToken { get; set; }

        /// <summary>
        /// A mutable variable flag for use by types of nodes that are immersed in a phase on NI-Graph's type propagation to indicate their state.
        /// </summary>
        private bool RepeatTypePropagation { get; set; }

        /// <summary>
        /// An ephemeral token flag for use by types of nodes that are immersed in a phase on NI-Graph's type propagation to indicate their state.
        /// </summary>
        private SparseAttributeToken<bool> SomeBorderNodeChangedAttributeToken { get; set; }

        /// <summary>
        /// An ephemeral token flag for use by types of nodes that are immersed in multiple phases on NI-Graph's type propagation to indicate the current phase.
        /// </summary>
        private SparseAttributeToken<TypePropPhase> TypePropPhaseAttributeToken { get; set; }

        /// <summary>
        /// Holds the final type of feedback input and output nodes.
        /// </summary>
        private SparseAttributeToken<ValriTor> FeedbackNodeFinalTypeAttributeToken { get; set; }

        #endregion // Private Properties


        #region Public Methods

        /// <summary>
        /// Get the TypePropPhase value (relevant to structures only) for the diagram containing this node.
        /// </summary>
        public TypePropPhase GetDiagramTypePropPhase(Node childNode)
        {
            // Walks up to the nearest enclosing Diagram and returns its phase; throws if no
            // ancestor is a Diagram.
            for (Node current = childNode.ParentNode; current != null; current = current.ParentNode)
            {
                if (current is Diagram)
                {
                    return current.GetAttribute(TypePropPhaseAttributeToken);
                }
            }
            throw new ArgumentException("Child node has no parent");
        }

        /// <summary>
        /// Gets the final type of a FB/FO
        /// </summary>
        /// <param name="node">The FB/FO to query</param>
        /// <returns>The final type of the FB/FO</returns>
        private ValriTor GetFeedbackNodeFinalType(Node node)
        {
            if (!(node is FeedbackInputNode || node is FeedbackOutputNode))
            {
                throw new ArgumentException("Getting final type for non-feedback node");
            }
            return node.GetAttribute(FeedbackNodeFinalTypeAttributeToken);
        }

        /// <summary>
        /// Sets the final type of a FB/FO
        /// </summary>
        /// <param name="node">The FB/FO to set the final type of</param>
        /// <param name="type">The type to set</param>
        private void SetFeedbackNodeFinalType(Node node, ValriTor type)
        {
            if (!(node is FeedbackInputNode || node is FeedbackOutputNode))
            {
                throw new ArgumentException("Setting final type for non-feedback node");
            }
            node.SetAttribute(FeedbackNodeFinalTypeAttributeToken, type);
        }

        /// <summary>
        /// Get's the state of the change indication for the mutable loop type propagation flag for the structure.
        /// </summary>
        public bool GetSomeShiftRegisterChanged(Structure structure)
        {
            return structure.GetAttribute(SomeBorderNodeChangedAttributeToken);
        }

        /// <summary>
        /// Sets the mutable loop type propagation flag for the structure.
        /// </summary>
        private void SetRepeatStructureFlag(BorderNode borderNode)
        {
            borderNode.ParentStructure.SetAttribute(SomeBorderNodeChangedAttributeToken, true);
        }

        /// <summary>
        /// Sets the change indication for the mutable loop type propagation flag for the structure.
        /// </summary>
        internal void ClearSomeShiftRegisterChangedFlag(Structure structure)
        {
            structure.SetAttribute(SomeBorderNodeChangedAttributeToken, false);
        }

        /// <summary>
        /// Get the TypePropPhase value (relevant to structures only) for the structure in which the border node resides.
        /// </summary>
        internal TypePropPhase GetStructureTypePropPhase(BorderNode borderNode)
        {
            return borderNode.ParentStructure.GetAttribute(TypePropPhaseAttributeToken);
        }

        /// <summary>
        /// Sets the TypePropPhase value for a structure in which the border node resides.
        /// </summary>
        internal void SetTypePropPhase(Node node, TypePropPhase phase)
        {
            node.SetAttribute(TypePropPhaseAttributeToken, phase);
        }

        /// <summary>
        /// Remove type propagation error messages on output terminals of outgoing terminals.
        /// Extraneous out terminals have their type propagated as Never, which could lead to error messages.
        /// </summary>
        /// <param name="methodCallNode">MethodCall node</param>
        private static void RemoveTerminalErrorsOnExtraneousTerminals(MethodCall methodCallNode)
        {
            // get additional error info
            AttributeDescriptor additionalInfoDescriptor = new AttributeDescriptor("AdditionalErrorInfo", true);

            AttributeToken<AdditionalErrorInfo> AdditionalInfoToken = methodCallNode.DfirRoot.GetOrCreateNamedAttributeToken<AdditionalErrorInfo>(additionalInfoDescriptor);
            AdditionalErrorInfo info = methodCallNode.DfirRoot.GetAttribute(AdditionalInfoToken);

            // check each terminal - is it an extraneous terminal with a message
            int terminalIndex = 0;

            foreach (Terminal terminal in methodCallNode.Terminals)
            {
                // Clears errors only on Void terminals whose index is listed as extraneous, and
                // only when the root's extra info is MethodCallErrorInfo.
                if (info is MethodCallErrorInfo
                    && terminal.DataType.IsVoid()
                    && ((MethodCallErrorInfo)info).TerminalIndexesForExtraneousTerminal.Contains(terminalIndex))
                {
                    terminal.ClearDfirMessages(BuiltInMessageCategory.CompileTarget);
                }
                // The index counts every terminal, so it must advance even for terminals that are
                // skipped.
                ++terminalIndex;
            }
        }

        private void ValidateClassMethod(DfirRoot graph)
        {
            ValriTor class_dT = DeclaringTypeHelper.GetDeclaringType(graph);
            // Only real classes are checked; a typedef of a class, or a non-class owner, skips all
            // dispatch checks.
            if (!class_dT.IsClass() || class_dT.IsTypedef())
            {
                return;
            }

            ValidateDynamicDispatchMethods(graph, class_dT);
        }

        /// <summary>
        /// Validate dynamic dispatch diagrams which are methods in classes. Set error on this diagram if there exists 
        /// override mistakes which are detected according to the following rules.
        /// 1. override, signature matching based on function name & inputs & outputs
        /// 2. override, restriction of accessors
        /// 3. dynamic method parameter restrictions
        /// </summary>
        /// <param name="graph"></param>
        /// <param name="class_dT"></param>
        private void ValidateDynamicDispatchMethods(DfirRoot graph, ValriTor class_dT)
        {
            string fn_name =  graph.Name.GetFunctionNameEncoding();
            var base_class = TargetCommonTypes.GetDynamicDispatchMethodBaseClass(class_dT, fn_name);

            List<CompileSignatureParameter> dyn_call_inputs = CompileSignatureParameterHelper.GetParameters(graph).Where(p => p.IsDynamicDispatchInput).ToList();
            List<CompileSignatureParameter> dyn_call_outputs = CompileSignatureParameterHelper.GetParameters(graph).Where(p => p.IsDynamicDispatchOutput).ToList();

            this.ValidateOverrideOfDynamicDispatchMethods(graph, fn_name, class_dT, base_class, dyn_call_inputs);
            this.ValidateParametersOfDynamicDispatchMethods(graph, dyn_call_inputs, dyn_call_outputs);
            this.ValidateAccessScopeOfDynamicDispatchMethods(graph, fn_name, class_dT, dyn_call_inputs, dyn_call_outputs);
        }


        private void ValidateOverrideOfDynamicDispatchMethods(DfirRoot graph, string methodName, ValriTor owningClass, ValriTor baseMostClass, List<CompileSignatureParameter> dynamicInputParameters )
        {
            // An unset base class means no dispatch method by this name exists above, so there is
            // nothing to override.
            if (baseMostClass.IsUnset())
            {
                return;
            }


            if (dynamicInputParameters.Any())
            {
                // override for dynamically dispatched method
                if (dynamicInputParameters.HasExactly(1))
                {
                    ValidateOverride(graph, methodName, owningClass, baseMostClass);
                }
            }
            else
            {
                // override for non-dynamically dispatched method
                graph.SetDfirMessage(DataAccessorAndDataItemSpecificUserMessages.OverrideWithNoDynamicDispatchTerminal);
            }
        }

        private void ValidateParametersOfDynamicDispatchMethods(DfirRoot graph, List<CompileSignatureParameter> dynamicInputParameters, List<CompileSignatureParameter> dynamicOutputParameters)
        {
            if (dynamicInputParameters.Any())
            {
                if (graph.Reentrancy == Reentrancy.Stateful)
                {
                    graph.SetDfirMessage(DataAccessorAndDataItemSpecificUserMessages.DynamicDispatchCannotBeStateful);
                }
                // Exactly one dispatch input is allowed; two or more raise this error.
                if (!dynamicInputParameters.HasExactly(1))
                {
                    graph.SetDfirMessage(DataAccessorAndDataItemSpecificUserMessages.DynamicDispatchOnlyOneInput);
                }
            }
            else if (dynamicOutputParameters.Any())
            {
                // If dynamic dispatch input terminal is not specified, dynamic dispatch output cannot be wired, should thrall to its type which is void.
                graph.SetDfirMessage(DataAccessorAndDataItemSpecificUserMessages.DynamicDispatchOutputMustThrallToDynamicDispatchInput);
            }

            // check Maximum Connector Pane Elements for Dynamic Call VIs
            if (dynamicInputParameters.Any() || dynamicOutputParameters.Any())
            {   
                // Counts all parameters, not only dispatch ones, against the limit of 28.
                if (CompileSignatureParameterHelper.GetParameters(graph).Count > MaximumConnectorPaneElementsForDynamicCallVIs)
                {
                    graph.SetDfirMessage(DataAccessorAndDataItemSpecificUserMessages.DynamicCallVIHasTooManyParameters);
                }
            }
        }

        private void ValidateAccessScopeOfDynamicDispatchMethods(DfirRoot graph, string thisMethodName, ValriTor owningClass, List<CompileSignatureParameter> dynamicInputParameters, List<CompileSignatureParameter> dynamicOutputParameters)
        {
            // Early out for non-dynamic methods.
            if (!dynamicInputParameters.Any() && !dynamicOutputParameters.Any())
            {
                return;
            }

            // Scope is checked only when the class lists this method by name; otherwise no scope
            // error is set.
            if (owningClass.GetFunctionNames().Contains(thisMethodName))
            {
                NIAccessScope access_scope = owningClass.GetMemberAccessScopeByName(thisMethodName);

                if (access_scope.IsPrivate())
                {
                    graph.SetDfirMessage(DataAccessorAndDataItemSpecificUserMessages.DynamicDispatchVICannotBePrivate);
                }
                else if (access_scope.IsCommunity())
                {
                    graph.SetDfirMessage(DataAccessorAndDataItemSpecificUserMessages.DynamicDispatchVICannotBeCommunity);
                }
            }
        }

        private void ValidateOverride(DfirRoot graph, string methodName, ValriTor owningClass, ValriTor baseMostClass)
        {
            //if base class is ghost type the general logic below will throw. No point in doing semantic checks in a class that is missing
            if (!baseMostClass.IsClass())
            {
                return;
            }

            // validate override in access scope
            NIAccessScope currentClassAccessScope = owningClass.GetMemberAccessScopeByName(methodName);
            NIAccessScope baseClassAccessScope = baseMostClass.GetMemberAccessScopeByName(methodName);

            // Any difference in scope between this method and the base method is an error; the
            // message shows both scopes.
            if (currentClassAccessScope != baseClassAccessScope)
            {
                Dictionary<string, object> tokenSubstitutions = new Dictionary<string, object>
                    {
                        { ErrorStrings.AllModelsOfComputationAttributeTitles.CurrentAccessScope, currentClassAccessScope.GetLocalizedString() },
                        { ErrorStrings.AllModelsOfComputationAttributeTitles.BaseAccessScope, baseClassAccessScope.GetLocalizedString() },                       
                    };

                graph.SetDfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic
                                        , AllModelsOfComputationErrorMessages.OverrideScopeDoesNotMatchBaseMethod, tokenSubstitutions);
            }
        }

        /// <summary>
        /// Checks for conversion errors on data flow into the input terminals of the node by calling
        /// <see cref="SemanticAnalysisTools.CompareTypesOfTerminalAndConnectedTerminal"/>.
        /// For any types that are not assignable, we set the message category to <see cref="BuiltInMessageCategory.Semantic"/> or
        /// <see cref="BuiltInMessageCategory.WireBreaking"/> both at <see cref="MessageSeverity.Error"/> level.
        /// </summary>
        public void MarkTerminalConversionErrors(Node node)
        {
            if (node is Wire)
            {
                return;
            }

            foreach (Terminal t in node.Terminals)
            {
                // Only terminals this node owns are checked; terminals listed here but owned by
                // other nodes are skipped.
                if (t.ParentNode == node)
                {
                    if (t.IsInput && t.IsConnected)
                    {
                        if (!t.DataType.Equals(t.ConnectedTerminal.DataType))
                        {
                            // A terminal already showing a coercion warning gets no conversion
                            // error.
                            if (!t.IsMessageSet(m => m.Descriptor == AllModelsOfComputationErrorMessages.TypeCoercionWarning))
                            {
                                CopyCompareResult copyResult = ComputeTerminalConversionResult(t);
                                DfirMessage newTerminalError = null;
                                // When the source is Void and the result is a type class or
                                // scalar-to-array conflict, no error is made.
                                if (!t.ConnectedTerminal.DataType.IsVoid() || !copyResult.IsTypeClassOrScalarToArrayConflict())
                                {
                                    newTerminalError = copyResult.CopyCompareResultToTerminalError(t.ConnectedTerminal.DataType, t.DataType);
                                }

                                if (newTerminalError != null)
                                {
                                    bool useError = true;
                                    // For this coercion, the error names the data item behind the
                                    // wire when its ultimate source is a DataAccessor.
                                    if (copyResult == CopyCompareResult.RequiresCoercionSCCToAssignableType)
                                    {
                                        DataAccessor source = (t.ConnectedTerminal.ParentNode as Wire)
                                            .GetUltimateSourceThroughWhileLoopAndFlatSequenceStructure() as DataAccessor;

                                        if (source != null)
                                        {
                                            // Append the data item name to the error message.
                                            newTerminalError.AddAttribute(LocalizedStrings.InternalTypePropagationVisitor_ConflictingWireSourceNodeMessage, source.DataItem.Name);
                                        }
                                    }
                                    else if (copyResult == CopyCompareResult.TypeConflictRequiredTypeVoid)
                                    {
                                        // no error when the source type is void as well
                                        if (t.ConnectedTerminal.DataType.IsVoid())
                                        {
                                            useError = false;
                                        }
                                    }

                                    if (useError)
                                    {
                                        ConsiderSettingError(t, newTerminalError);
                                    }
                                }
                            }
                        }
                    }
                    // Runs for every owned terminal, wired or not, and even when its types match.
                    SemanticAnalysisTools.CheckAsCandidateAndSetErrorForImproperlyFormedTypes(node, t);
                }
            }
        }

        /// <summary>
        /// Computes the result of the <see cref="SemanticAnalysisTools.CompareTypesOfTerminalAndConnectedTerminal"/> on the given terminal. <paramref name="terminal"/> 
        /// must be connected.
        /// </summary>
        private CopyCompareResult ComputeTerminalConversionResult(Terminal terminal)
        {
            return SemanticAnalysisTools.CompareTypesOfTerminalAndConnectedTerminal(Target, terminal);
        }

        /// <summary>
        /// If there was no Semantic error or Wire-Breaking error set on the input terminal, then set the new error.
        /// <para/>
        /// Otherwise, check to see if there is already a Semantic error or Wire-Breaking error and set the new error if and only if there is a TypeConflict error that is enhanced.
        /// </summary>
        private static void ConsiderSettingError(Terminal terminal, DfirMessage newTerminalError)
        {
            // A new error is set directly only when no Semantic or WireBreaking message exists
            // yet.
            bool noSemanticErrorSet = !terminal.IsMessageSet(
                m => m.TransformCategory == BuiltInMessageCategory.Semantic || m.TransformCategory == BuiltInMessageCategory.WireBreaking);

            if (noSemanticErrorSet)
            {
                terminal.SetDfirMessage(newTerminalError);
            }
            else
            {
                // True when every existing Semantic or WireBreaking error is a plain TypeConflict;
                // only then is it replaced by the new error, and only if the new one is an error
                // too.
                bool onlyEnhancedErrorIsSet = !terminal.IsMessageSet(m =>
                {
                    if (m.TransformCategory == BuiltInMessageCategory.Semantic || m.TransformCategory == BuiltInMessageCategory.WireBreaking)
                    {
                        if (m.Severity == MessageSeverity.Error)
                        {
                            return m.Descriptor != AllModelsOfComputationErrorMessages.TypeConflict;
                        }
                    }

                    return false;
                });

                if (onlyEnhancedErrorIsSet && newTerminalError.Severity == MessageSeverity.Error)
                {
                    terminal.ClearDfirMessages(BuiltInMessageCategory.Semantic, BuiltInMessageCategory.WireBreaking);
                    terminal.SetDfirMessage(newTerminalError);
                }
            }
        }

        /// <summary>
        /// This method is called for nodes that need their type to be set on their own, not based on pulling from their
        /// predecesor nodes.
        /// </summary>
        /// <param name="node">the node to be type propagated</param>
        internal async Task TypePropJustThisNodeAsync(Node node)
        {
            // Diagrams are skipped; everything else is marked and propagated alone.
            if (node is Diagram)
            {
                // skip diagrams since they are not wire boundaries
                return;
            }

            CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(node);
            await TypePropNodeAsync(node, false);
        }

        public bool TypePropNodeByNodeDiagramSetup(Diagram diagram, TypePropPhase phase)
        {
            SetTypePropPhase(diagram, phase);

            switch (phase)
            {
                case TypePropPhase.FirstIteration:
                    // Resets the flag at the first iteration so removals from earlier runs are not
                    // counted.
                    RemovedEphemeralTypesToken[diagram] = false;
                    return false;

                case TypePropPhase.IterationEnd:
                    // The flag is read, updated by reference, and stored back so later calls see
                    // the result.
                    bool eRemove = RemovedEphemeralTypesToken[diagram];
                    bool iterationEnd = CheckForRestartAndChangeCountEphemeralTypes(diagram, ref eRemove);
                    RemovedEphemeralTypesToken[diagram] = eRemove;
                    return iterationEnd;

                default:
                    return false;
            }
        }

        public bool TypePropNodeByNodeStructureSetup(Structure structure, TypePropPhase phase)
        {
            SetTypePropPhase(structure, phase);

            switch (phase)
            {
                case TypePropPhase.FirstIteration:
                    RemovedEphemeralTypesToken[structure] = false;
                    // Clears the structure's own mark and border change flag so a new iteration
                    // starts clean.
                    CallingSemanticAnalyzer.ClearThisNodeNeedsTypeProp(structure);
                    ClearSomeShiftRegisterChangedFlag(structure);
                    return false;

                case TypePropPhase.NextIterationStart:
                    CallingSemanticAnalyzer.ClearThisNodeNeedsTypeProp(structure);
                    ClearSomeShiftRegisterChangedFlag(structure);
                    return false;

                case TypePropPhase.IterationEnd:
                    return false;

                case TypePropPhase.StructureDone:
                    // The updated flag is not stored back here, unlike the diagram case.
                    bool eRemove = RemovedEphemeralTypesToken[structure];
                    return CheckForRestartAndChangeCountEphemeralTypes(structure, ref eRemove);

                default:
                    // Throws for any phase not listed above; the diagram version returns false
                    // instead.
                    throw new InvalidOperationException("We do not support this phase.");
            }
        }
        #endregion // Public Methods


        #region Visitor Methods

        internal void MarkDownstreamNodes(Node node)
        {
            foreach (Terminal terminal in node.OutputTerminals)
            {
                if (terminal.IsConnected)
                {
                    // Marks only the direct downstream nodes; they mark their own successors when
                    // they run.
                    this.CallingSemanticAnalyzer.MarkOnlyThisNodeNeedsTypeProp(terminal.ConnectedTerminal.ParentNode);
                }
            }
        }

        /// <summary>
        /// Verifies that the given input terminal has a valid array type; if it is not an array, it is made into one.
        /// </summary>
        /// <param name="arrayInTerminal">the input terminal to check</param>
        /// <param name="requestedDimension">the dimension of the array type if the replacement is needed</param>
        /// <returns>True if the given type was valid in the context.</returns>
        private static bool ArrayInputCheck(Terminal arrayInTerminal, int requestedDimension)
        {
            // Returns false when the required input is unwired, when its wire has no source, or
            // when its type is or holds Void; a caller then replaces the terminal type with a
            // default numeric array.
            if (!arrayInTerminal.TestRequiredTerminalConnected())
            {
                return false;
            }

            if (!arrayInTerminal.IsWiredWithSourcedWire())
            {
                return false;
            }

            arrayInTerminal.PullInputType();

            ValriTor tempType = arrayInTerminal.DataType;

            // Escape if there are errors
            if (tempType.IsOrContainsVoid())
            {
                return false;
            }

            // first attempt to make the size and rank coherent
            if (!tempType.IsArray())
            {
                tempType = SemanticAnalysisExtensions.MakeArrayUsingEphemeral(tempType, requestedDimension);

                arrayInTerminal.DataType = tempType;
            }
            return true;
        }

        /// <summary>
        /// Infer the dimension needed and type
        /// </summary>
        /// <param name="arrayIndexNode">the node to visit</param>
        protected override void VisitArrayIndexNode(ArrayIndexNode arrayIndexNode)
        {
            Terminal arrayInTerminal = arrayIndexNode.ArrayInTerminal;

            // NOTE: We don't really want to do this here, because we are pulling non-dynamically.
            arrayInTerminal.PullInputType();

            ValriTor indexType = SolvaNia.Int32;

            int numberOfDimensions = arrayIndexNode.NumberOfDimensions;

            // check the node and the chunk
            if (!ArrayInputCheck(arrayInTerminal, numberOfDimensions))
            {
                // default element for indexing is lv scalar number
                ValriTor elementType = Target.GetDefaultNumericType(arrayInTerminal, _DefaultArrayNodeBaseType);
                // preserve ephemeral bit
                if (arrayInTerminal.DataType.IsEphemeral())
                {
                    elementType = elementType.MakeEphemeral();
                }
                // Keeps the rank of an already wired array, and falls back to the node's own
                // dimension count when the input is unconnected or not an array.
                ValriTor arrayType = SemanticAnalysisExtensions.MakeArrayUsingEphemeral(elementType, arrayInTerminal.IsConnected && arrayInTerminal.DataType.IsArray()
                                    ? arrayInTerminal.DataType.GetRank()
                                    : numberOfDimensions);

                // UpdateFromArrayTerminal reads this type, so it must be set first.
                arrayInTerminal.DataType = arrayType; // needs to be done before calling UpdateFromArrayTerminal
            }

            // Intentionally do this even if the array rank did not get bigger so we clear out the old info
            arrayIndexNode.UpdateFromArrayTerminal();

            if (arrayIndexNode.NumberOfDimensions != arrayIndexNode.NumberOfValidDimensions)
            {
                // Display Error
                arrayIndexNode.SetDfirMessage(ArrayNodeSpecificUserMessages.InvalidIndexWired);
            }

            // get default element type (scalar)
            ValriTor defaultElementType = arrayInTerminal.DataType.GetElementTypeUsingEphemeral();

            // setup of remaining outputs                
            ValriTor prevOutType = SolvaNia.Void; // in case we don't hit the loop below at all

            // chunking: handle for each chunk
            int numberOfChunks = arrayIndexNode.NumberOfChunks;
            // Reread after UpdateFromArrayTerminal, since that call can change the dimension count
            // from the value read before.
            numberOfDimensions = arrayIndexNode.NumberOfDimensions;

            // set array out on every chunk
            for (int chunk = 0; chunk < numberOfChunks; chunk++)
            {
                int connectedTerminalCnt = 0;

                for (int j = 0; j < numberOfDimensions; j++)
                {
                    Terminal indexTerminal = arrayIndexNode.GetIndexTerminal(chunk, j);

                    if (indexTerminal.IsConnected)
                    {
                        connectedTerminalCnt++;
                    }

                    // Every index terminal is typed Int32, whether wired or not, so unwired
                    // terminals still get a valid type.
                    indexTerminal.DataType = indexType;
                }

                // set the output
                ValriTor outElementType;
                // A later chunk with no index wired reuses the previous chunk's output type
                // instead of reindexing; the first chunk always computes its own type.
                if (connectedTerminalCnt == 0 && chunk != 0)
                {
                    // don't reindex if no index terminals connected
                    outElementType = prevOutType;
                }
                else
                {
                    /* if we have some indices connected then the output rank is reduced by their number.
                     * If nothing connected in the first chunk then the rank is 1 less than in.
                     */
                    int outRank = connectedTerminalCnt != 0
                        ? numberOfDimensions - connectedTerminalCnt
                        : numberOfDimensions - 1;
                    outElementType = SemanticAnalysisExtensions.MakeArrayUsingEphemeral(defaultElementType, outRank);
                }

                arrayIndexNode.GetElementOutTerminal(chunk).DataType = outElementType;

                prevOutType = outElementType;
            }

            // Set the size of the output array
            // Data is sitting on the element out, which is what we want to size off of
            if (arrayInTerminal.DataType.IsMultiDimensional())
            {
                ArraySizeInferenceHelper.InferSizeAndFinalizeType(arrayIndexNode, CallingSemanticAnalyzer.TerminalConstraintProvider);
            }
        }

        /// <summary>
        /// Infer the dimension needed and type
        /// </summary>
        /// <param name="arraySubsetNode">the node to visit</param>
        protected override void VisitArraySubsetNode(ArraySubsetNode arraySubsetNode)
        {
            Terminal arrayInTerminal = arraySubsetNode.ArrayInTerminal;

            // NOTE: We don't really want to do this here, because we are pulling non-dynamically.
            arrayInTerminal.PullInputType();

            ValriTor indexesType = SolvaNia.Int32;

            int numberOfDimensions = arraySubsetNode.NumberOfDimensions;

            // check the node and the chunk
            if (!ArrayInputCheck(arrayInTerminal, numberOfDimensions))
            {
                // default element for indexing is lv scalar number
                ValriTor elementType = Target.GetDefaultNumericType(arrayInTerminal, _DefaultArrayNodeBaseType);
                // preserve ephemeral bit
                if (arrayInTerminal.DataType.IsEphemeral())
                {
                    elementType = elementType.MakeEphemeral();
                }
                ValriTor arrayType = SemanticAnalysisExtensions.MakeArrayUsingEphemeral(elementType, arrayInTerminal.IsConnected && arrayInTerminal.DataType.IsArray()
                                    ? arrayInTerminal.DataType.GetRank()
                                    : numberOfDimensions);

                // UpdateFromArrayTerminal reads this type, so it must be set first.
                arrayInTerminal.DataType = arrayType;// needs to be done before calling UpdateFromArrayTerminal
            }

            // Intentionally do this even if the array rank did not get bigger so we clear out the old info
            arraySubsetNode.UpdateFromArrayTerminal();

            if (arraySubsetNode.NumberOfDimensions != arraySubsetNode.NumberOfValidDimensions)
            {
                // Display Error
                arraySubsetNode.SetDfirMessage(ArrayNodeSpecificUserMessages.InvalidIndexWired);
            }

            // Index and length terminals are always typed Int32, whether wired or not.
            for (int j = 0; j < arraySubsetNode.NumberOfDimensions; j++)
            {
                arraySubsetNode.GetIndexTerminal(j).DataType = indexesType;
                arraySubsetNode.GetLengthTerminal(j).DataType = indexesType;
            }

            // Set the size of the output array
            if (arrayInTerminal.DataType.IsFixedSizeArray())
            {
                ArraySizeInferenceHelper.InferSizeAndFinalizeType(arraySubsetNode, MaximumInferredFixedSizeArraySize, CallingSemanticAnalyzer.TerminalConstraintProvider);
            }
            else
            {
                arraySubsetNode.ArrayOutTerminal.DataType = arrayInTerminal.DataType;
            }
        }

        /// <summary>
        /// BorderNode visit handler, handles the type propagation for
        /// border nodes that implement their own type propagation.
        /// </summary>
        /// <param name="borderNode">BorderNode to visit.</param>
        protected override void VisitBorderNode(BorderNode borderNode)
        {
            var borderNodeTypePropagator = borderNode as IBorderNodeTypePropagationImplementation;

            if (borderNodeTypePropagator != null)
            {
                // Only border nodes that do their own propagation are handled here; all others are
                // left unchanged.
                ITypePropagationAccessor accessor = new TypePropagationAccessor(this);
                borderNodeTypePropagator.DoTypePropagation(accessor);
            }
        }

        internal async Task TypePropBorderNodeAsync(BorderNode borderNode)
        {
            // Unmarked border nodes are skipped; the mark is cleared before visiting so nothing
            // done during the visit is lost.
            if (!CallingSemanticAnalyzer.IsThisNodeMarkedNeedsTypeProp(borderNode))
            {
                return;
            }

            CallingSemanticAnalyzer.ClearThisNodeNeedsTypeProp(borderNode);
            ClearTypePropRelatedNodeAndTerminalErrors(borderNode);
            await borderNode.AcceptVisitorAsync(this);
            // Flag unbounded fixed-point word length growth on case structure outputs and on shift registers.
            if ((borderNode.ParentNode is CaseStructure && borderNode.Direction == Direction.Output)
                || (borderNode is LeftShiftRegister || borderNode is RightShiftRegister))
            {
                TypeCycleElement.FlagUnboundedWordLengthGrowth(borderNode, borderNode.GetFixedPointParameters());
            }
            // The target checks each border node after its types are set.
            await CallingSemanticAnalyzer.Target.TargetCheckNodeAsync(borderNode);
        }

        /// <summary>
        /// Counts one per cluster plus all nested clusters; arrays are looked through and add
        /// nothing, and any other type counts 0. Example: a cluster holding an array of a cluster
        /// with two scalar fields gives 1 + 1 = 2.
        /// </summary>
        private int CalculateClusterComplexity(ValriTor dataType)
        {
            // Going to increase counter for each array dimension
            if (dataType.IsArray())
                return CalculateClusterComplexity(dataType.GetDereferenceType());

            if (dataType.IsCluster())
            {
                // The cluster itself counts as 1 before its fields are added, so an empty cluster
                // has complexity 1.
                int complexity = 1;
                // Loop over each field in the cluster, doing a recursive call to pick up nested clusters' complexities
                foreach (ValriTor field in dataType.GetFields())
                {
                    complexity += CalculateClusterComplexity(field.GetDataType());
                }
                return complexity;
            }
            return 0;
        }

        #endregion // Visitor Methods
    }
}
