using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;
using Wire = NationalInstruments.Dfir.Wire;
using Structure = NationalInstruments.Dfir.Structure;
using MethodCall = NationalInstruments.Dfir.MethodCall;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// This is the most common visitor to use when creating a new semantic analyzer.  It provides a common
    /// framework for handling primitives and structures that most semantic analyzers will need.  It is mainly 
    /// useful as a base class to subclass from.
    /// </summary>
    public partial class InternalTypePropagationVisitor : NodeVisitor
    {
        /// <summary>
        /// Attempts to resolve all typedefs in a TypeDefinition that has been wired to a method call. If no resolver is found,
        /// then no signatures are updated.
        /// </summary>
        private async Task<Dictionary<QualifiedName, ValriTor>> AttemptToResolveTypedefsAsync(MethodCall methodCall)
        {
            // The resolver comes from the parent diagram. Every distinct typedef name on the
            // outputs is resolved once and shared by all terminals.
            ICompileResolver resolver = ResolveUtilities.FindResolver(methodCall.ParentDiagram);
            Dictionary<QualifiedName, ValriTor> nameToResolvedType = new Dictionary<QualifiedName, ValriTor>();
            if (resolver == null)
            {
                return nameToResolvedType;
            }

            // Only output terminal types are scanned. Distinct() keeps a typedef that appears on
            // several terminals from being resolved more than once.
            var names = methodCall.OutputTerminals.SelectMany(t => FindAllTypeDefinitions(t.DataType))
                .Select(td => td.GetTypeDefinitionQualifiedName())
                .Distinct();

            foreach (var name in names)
            {
                // Only the first candidate the resolver returns is used. Its signature is stored
                // even when unset, and SanitizeTypedefsAsync skips unset signatures.
                var possibleReference = (await resolver.ResolveDependencyAsync(name)).FirstOrDefault();
                nameToResolvedType[name] = possibleReference.Signature;
            }

            return nameToResolvedType;
        }

        /// <summary>
        /// Gets every type definition <paramref name="type"/> uses: those at its top level and, inside each of them, the
        /// ones its underlying type uses.
        /// </summary>
        private static IEnumerable<ValriTor> FindAllTypeDefinitions(ValriTor type)
        {
            foreach (var typeDefinition in type.FindAllTopLevelTypeDefinitions())
            {
                yield return typeDefinition;
                foreach (var inner in FindAllTypeDefinitions(typeDefinition.GetUnderlyingTypeIfTypeDefinition()))
                {
                    yield return inner;
                }
            }
        }

        private async Task<ValriTor> SanitizeTypedefsAsync(ValriTor terminalType, Dictionary<QualifiedName, ValriTor> nameToResolvedType)
        {
            // An unset type holds no typedef layers, so it goes back as is without walking it.
            if (terminalType.IsUnset())
            {
                return terminalType;
            }

            // Only typedef layers that pass ShouldUpdateType are swapped. A name missing from the
            // map, or one that resolved to an unset signature, leaves the original layer in place.
            return terminalType.ReplaceTypeDefinitionType(t =>
            {
                if (ShouldUpdateType(t))
                {
                    var qualifiedName = t.GetTypeDefinitionQualifiedName();
                    ValriTor resolvedSignature;
                    nameToResolvedType.TryGetValue(qualifiedName, out resolvedSignature);
                    if (!resolvedSignature.IsUnset())
                    {
                        return resolvedSignature;
                    }
                }

                return t;
            });
        }

        /// <summary>
        /// When the method call is configured for dynamic dispatch,
        /// 1. If the terminal is a typedef that's not a refnum, then we'll update its signature
        /// 2. If the terminal is a class, update the signature. This is for ClassPrivateMethod. (Not typedef'd)
        /// </summary>
        private bool ShouldUpdateType(ValriTor type)
        {
            // Refnum and generic typedefs keep their declared signature. Only plain typedefs and
            // user-defined classes are rewritten.
            if (type.IsTypedef() && !type.HasRefnumAttribute() && !type.IsGeneric())
            {
                return true;
            }

            return type.IsUserDefinedClass();
        }

        public static MethodCallConfigurationErrors CheckAndUpdateTerminalsIncludingThralling(MethodCall methodCall)
        {
            // Output types are updated from the thrall map only when the terminal check reports no
            // configuration error at all. Any error leaves the outputs as CheckAndUpdateTerminals
            // set them.
            var configurationError = methodCall.CheckAndUpdateTerminals(null);
            if (configurationError == MethodCallConfigurationErrors.None)
            {
                methodCall.UpdateOutputDataTypesBasedOnThrallMap();
            }

            return configurationError;
        }

        protected override void VisitStaticVIReferenceNode(StaticVIReferenceNode staticVIReferenceNode)
        {
            var referencedVIType = staticVIReferenceNode.ReferencedVIConnectorPaneType;
            // An unset connector pane type means the reference could not be used. An empty target
            // name tells "not linked" apart from "linked but unresolved".
            if (referencedVIType.IsUnset())
            {
                // check for not-linked (literal node created and configured in DFIR but but
                // not associate with a VI). or not-resolved (VI associated with the literal node cannot
                // be resolved to something in the compiler db).
                if (staticVIReferenceNode.TargetName.IsEmpty)
                {
                    staticVIReferenceNode.SetDfirMessage(VIServerUserMessages.StaticVIReferenceNotLinked);
                }
                else
                {
                    DfirMessage errorMessage =
                        VIServerUserMessages.CreateStaticVIReferenceUnresolvedTargetError(staticVIReferenceNode.TargetName.SourceName.ToUserVisibleString());
                    staticVIReferenceNode.SetDfirMessage(errorMessage);
                }
            }
            else
            {
                // The caller's name is made relative to its target scope before the access check,
                // so class-method access is judged from the calling VI's scope.
                QualifiedName parentQualifiedName = staticVIReferenceNode.DfirRoot.Name.SourceName;
                QualifiedName qualifiedNameRelativeToClass = QualifiedName.MakeRelativeQualifiedName(staticVIReferenceNode.DfirRoot.GetTargetScopeName(), parentQualifiedName);
                VerifyAccessToClassMethods(
                    staticVIReferenceNode,
                    referencedVIType.GetDeclaringType(),
                    staticVIReferenceNode.TargetName.SourceName,
                    staticVIReferenceNode.DfirRoot.GetDeclaringType(),
                    qualifiedNameRelativeToClass);
            }

            // A strict reference is produced only when it is requested and the connector pane type
            // is known. Every other case falls back to the generic VI reference type.
            ValriTor outputType = staticVIReferenceNode.StrictlyTypedVIReference && !referencedVIType.IsUnset()
                                    ? referencedVIType.MakeStrictVIReference()
                                    : DfirTypes.VIReference;

            staticVIReferenceNode.OutputTerminal.DataType = outputType;
        }

        protected override Task VisitCallByReferenceNodeAsync(CallByReferenceNode callByReferenceNode)
        {
            // The reference input is required. The other three terminals only get a recommendation
            // message when they are left unwired.
            SemanticAnalysisTools.TestRequiredTerminalConnected(callByReferenceNode.ReferenceInTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(callByReferenceNode.ReferenceOutTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(callByReferenceNode.ErrorInTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(callByReferenceNode.ErrorOutTerminal);

            SemanticAnalysisTools.PullInputType(callByReferenceNode.ReferenceInTerminal);
            callByReferenceNode.ErrorInTerminal.DataType = SolvaNia.Error;
            callByReferenceNode.ErrorOutTerminal.DataType = SolvaNia.Error;

            ValriTor referenceInTerminalDataType = callByReferenceNode.ReferenceInTerminal.DataType;

            if (callByReferenceNode.ReferenceInTerminal.IsConnected)
            {
                // Only a strict VI refnum carries a method signature. Any other wired type gets a
                // conflict message, is reset to the generic VI reference, and loses its parameter
                // terminals.
                if (!referenceInTerminalDataType.IsStrictVIRefnum())
                {
                    // If the reference to the VI has a class as its data type, or is not
                    // In a strict refnum, the failure to call the VI will be reported as
                    // a simple conflict.  Otherwise, the failure to even find the VI will
                    // be treated as a bug.
                    if (referenceInTerminalDataType.IsReferenceType())
                    {
                        // we are calling by reference to something as the Ref In to something that
                        // is a reference type but that is not a strict refnum (i.e. we probably passed
                        // a wire in that is not a VI Ref).
                        callByReferenceNode.ReferenceInTerminal.SetDfirMessage(VIServerUserMessages.CallByReferenceRefnumInputConflict);
                    }
                    else if (!referenceInTerminalDataType.IsVoid())
                    {
                        callByReferenceNode.ReferenceInTerminal.SetDfirMessage(
                            TerminalUserMessages.CreateClassConflictMessage(referenceInTerminalDataType,
                                DfirTypes.VIReference));
                    }

                    // change the data type to the default, but do not mark this as an error so as
                    // to not overwrite a previous error (e.g. on an invalid wiring).
                    callByReferenceNode.ReferenceInTerminal.DataType = DfirTypes.VIReference;

                    // Parameter terminals cannot be typed without a signature, so wired ones turn
                    // Void and unwired ones are removed.
                    HandleUnwantedTerminal(callByReferenceNode);
                }
                else
                {
                    // The first generic parameter of a strict VI refnum is taken as the method
                    // signature. When it is unset, the terminals are left untouched.
                    ValriTor methodSignature = referenceInTerminalDataType.GetGenericParameters().First();
                    if (!methodSignature.IsUnset())
                    {
                        if (methodSignature.IsDynamicDispatchMethod())
                        {
                            callByReferenceNode.SetDfirMessage(
                                VIServerUserMessages.CallByReferenceConfiguredForDynamicDispatchMethod);
                        }

                        // A signature with more parameters than
                        // MaximumConnectorPaneElementsForDynamicCallVIs is flagged. Propagation
                        // still goes on so the rest of the node gets types.
                        if (methodSignature.GetParameters().Count() > MaximumConnectorPaneElementsForDynamicCallVIs)
                        {
                            callByReferenceNode.SetDfirMessage(
                                DataAccessorAndDataItemSpecificUserMessages.DynamicCallVIHasTooManyParameters);
                        }

                        callByReferenceNode.MethodSignature = methodSignature;
                        MethodCallErrorInfo info = new MethodCallErrorInfo(callByReferenceNode);
                        // Only the ExtraneousTerminalWired flag is acted on here. Each terminal
                        // index it reports gets a "nonexistent terminal" message.
                        if ((callByReferenceNode.CheckAndUpdateTerminals(info) &
                             MethodCallConfigurationErrors.ExtraneousTerminalWired) != 0)
                        {
                            foreach (int index in info.TerminalIndexesForExtraneousTerminal)
                            {
                                callByReferenceNode.Terminals
                                    .ElementAt(index)
                                    .SetDfirMessage(
                                        MethodCallSpecificUserMessages.NonexistentMethodCallTerminal);
                            }
                        }

                        SemanticAnalysisTools.SetMessagesOnUnconnectedTerminalsIfNecessary(callByReferenceNode);
                    }
                }
            }
            else
            {
                callByReferenceNode.ReferenceInTerminal.DataType = DfirTypes.VIReference;
                HandleUnwantedTerminal(callByReferenceNode);
            }

            // The reference passes through unchanged, so the output always mirrors the input type
            // that was finally settled above.
            callByReferenceNode.ReferenceOutTerminal.DataType = callByReferenceNode.ReferenceInTerminal.DataType;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Remove or unwire terminals not needed because the call by reference node is called by VI Ref.
        /// </summary>
        /// <remarks>This cannot be handled in the generic MethodCall type propagation code
        /// because the node might run one or the other, depending on which wires are present.</remarks>
        /// <param name="callByReferenceNode">The callByReferenceNode.</param>
        private static void HandleUnwantedTerminal(CallByReferenceNode callByReferenceNode)
        {
            // The fixed terminals come first and are kept. ToList() takes a snapshot because
            // RemoveFromNode changes the terminal collection during the loop.
            foreach (Terminal terminal in callByReferenceNode.Terminals
                                                             .Skip(callByReferenceNode.FixedTerminalCount)
                                                             .ToList())
            {
                if (terminal.IsConnected)
                {
                    terminal.DataType = SolvaNia.Void;
                }
                else
                {
                    terminal.RemoveFromNode();
                }
            }
        }
        
        private static void TestRequiredTerminalsOnNativeMethodCall(MethodCall methodCall, ValriTor nativeTarget)
        {
            // A diagram-specified path adds a leading path input, and that input must be wired.
            if (nativeTarget.GetSpecifyPathOnDiagram())
            {
                SemanticAnalysisTools.TestRequiredTerminalConnected(methodCall.Terminals[0]);
            }

            ValriTor nativeMethodType = nativeTarget;
            foreach (ValriTor parameter in nativeMethodType.GetParameters())
            {
                TerminalInfo terminalInfo = methodCall.GetTerminalInfo(parameter);
                Terminal input = terminalInfo.Input;
                Terminal output = terminalInfo.Output;

                // This is used to figure out which terminals have a required input for a
                // Native Method call.  The rules (for output parameters) are simple:
                //   1.) If the parameter has no input terminal, then required applies
                // to the output terminal.
                //   2.) If the parameter has an input terminal, then required applies
                // to the input terminal.
                ValriTor datatype = parameter.GetDataType();
                // The call-library attribute layer is peeled off first, so the comparison below
                // sees the underlying parameter type.
                if (datatype.IsCallLibraryAttributedLayerCreated())
                {
                    datatype = datatype.GetAttributedType();
                }

                // An instance-data pointer parameter is supplied internally and has no terminals.
                // Every other parameter must map to at least one terminal.
                if (!datatype.EqualsWithoutModifiers(NativeMethodParameterType.InstanceDataPointer))
                {
                    Log.Assert(2096404378u, input != null || output != null,
                               "Native parameter neither has an input nor an output.");

                    if ((input != null
                         && input.Usage == TerminalUsage.Required
                         && !input.IsConnected))
                    {
                        input.SetDfirMessage(TerminalUserMessages.RequiredTerminalUnconnected);
                    }
                }
                else
                {
                    Log.Assert(1164838219u, input == null && output == null,
                               "InstanceDataPointer should have no terminals");
                }
            }
        }

        private static void ExtraTypePropForNativeMethodCalls(MethodCall methodCall, ValriTor nativeTarget)
        {
            // If it doesn't have a name, it's invalid.  We don't want to allow Native Method
            // calls to have hidden Native Methods with no name.  Given this node does not
            // resolve and will implicitly generate an error down the road, we just go and
            // set the message here.
            if (string.IsNullOrEmpty(nativeTarget.GetName()))
            {
                methodCall.SetDfirMessage(MethodCallSpecificUserMessages.InvalidDllFunctionNoName);
            }

            // The fixed terminals come before the parameter terminals. Their layout depends on
            // whether a path is specified on the diagram, so indexes 0 to 3 or 0 to 1 are fixed.
            if (nativeTarget.GetSpecifyPathOnDiagram())
            {
                // Order is error in, path in, error out, path out
                methodCall.Terminals[0].DataType = SolvaNia.Path;
                methodCall.Terminals[1].DataType = SolvaNia.Path;
                methodCall.Terminals[2].DataType = SolvaNia.Error;
                methodCall.Terminals[3].DataType = SolvaNia.Error;
            }
            else
            {
                // Order is error in, error out
                methodCall.Terminals[0].DataType = SolvaNia.Error;
                methodCall.Terminals[1].DataType = SolvaNia.Error;
            }

            foreach (ValriTor parameter in nativeTarget.GetParameters())
            {
                ValriTor datatype = parameter.GetDataType();
                // Adapt-to-type parameters are resolved only once. After the node reports that its
                // adapting types are set, they are not re-derived.
                if (datatype.IsAdaptToType() && !methodCall.AdaptingTypesAlreadySet())
                {
                    TerminalInfo terminalInfo = methodCall.GetTerminalInfo(parameter);

                    // PullInputType can update the DataType of the output terminal to
                    // match such type if an input terminal isn't wired.
                    Terminal input = terminalInfo.Input;
                    // A wired input decides the type and the output copies it. Otherwise the type
                    // is pulled back from a downstream sink that has a set type, and the input
                    // copies that.
                    if (SemanticAnalysisTools.PullInputType(input))
                    {
                        terminalInfo.Output.DataType = input.DataType;
                    }
                    else
                    {
                        // Note that here we don't use PullInputTypes because we want to handle the error specially in order to
                        // ensure that someone is removing a required error if they want to adapt.
                        Terminal output = terminalInfo.Output;
                        SemanticAnalysisTools.PullCompatibleDownstreamType(output,
                                                                           type => !type.IsUnset());
                        terminalInfo.Input.DataType = output.DataType;
                    }
                }
                else if (datatype.IsUIntPointer() || datatype.IsIntPointer())
                {
                    Terminal input = methodCall.GetTerminalInfo(parameter).Input;
                    // A pointer-sized parameter wired from a non-value type gets a coercion
                    // message. The terminal's own type is still kept.
                    if (input.IsConnected && !input.ConnectedTerminal.DataType.IsValueType())
                    {
                        input.SetDfirMessage(TerminalUserMessages.CreateTypeCoercionMessage(input.ConnectedTerminal.DataType, input.DataType));
                    }
                }
            }
        }

        internal static bool HasWireSourceChanged(Node node)
        {
            Wire wire = node as Wire;
            if (wire != null)
            {
                // Only the first source of a wire is checked. Wires with no source, and nodes that
                // are not wires, never count as changed.
                Terminal wireSource = wire.GetAllWireSources().FirstOrDefault();
                if (wireSource is not null)
                {
                    if (!wireSource.ConnectedTerminal.DataType.Equals(wireSource.DataType))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        protected override void VisitNode(Node node)
        {
            // Should never be called.  Handled in the inherited overload
        }

        protected override async Task VisitNodeAsync(Node node)
        {
            // Dev16 Support for Undecomposed Plugin Nodes - Typepropagation
            if (node is IDecomposeImplementation decompose)
            {
                // A plugin node that is not always decomposed is typed through the plugin helper.
                // It never reaches the generic visit below.
                if (node is PluginNode && decompose.DecomposeWhen(Target) == DecomposeStrategy.Never)
                {
                    await TypePropUndecomposedPluginNodeAsync(node);
                    return;
                }
            }

            // do special type prop if the node supports it.  We need to still typeprop
            // structures and other compilable type propagation implementation that don't
            // have parents that aren't ITypePropagationImplementation.
            if (node is ITypePropagationImplementation typePropImplementation)
            {
                var typePropagationAccessor = new TypePropagationAccessor(this);
                await typePropImplementation.DoTypePropagationAsync(typePropagationAccessor, _cancellationToken);
            }
            else
            {
                await base.VisitNodeAsync(node);
            }
        }
        #region Plugin Support

        /// <summary>
        /// Type propagates a plugin node that is never decomposed: the node propagates its own types.
        /// </summary>
        private async Task TypePropUndecomposedPluginNodeAsync(Node node)
        {
            if (node is ITypePropagationImplementation typePropImplementation)
            {
                await typePropImplementation.DoTypePropagationAsync(new TypePropagationAccessor(this), _cancellationToken);
            }
        }

        private Task TypePropNodeAsync(Node node)
        {
            return TypePropNodeAsync(node, overloadGroupsAreAllowedToLoadInBackground: true);
        }

        private async Task TypePropNodeAsync(Node node, bool overloadGroupsAreAllowedToLoadInBackground)
        {
            // if the node or the node's parent don't have the flag then there is no
            // reason to do the type propagation again.
            if (!CallingSemanticAnalyzer.IsThisNodeMarkedNeedsTypeProp(node)
                && !HasWireSourceChanged(node))
            {
                return;
            }

            // The mark is cleared before visiting, so marks set during this pass schedule a new
            // visit instead of being lost.
            CallingSemanticAnalyzer.ClearThisNodeNeedsTypeProp(node);

            // A node already flagged as diverging inside a type cycle is not propagated again,
            // which keeps the cycle from running forever.
            if (TypeCycleElement.HasDiverged(node))
            {
                return;
            }

            // Old propagation messages are cleared first, so only messages from this pass remain
            // on the node and its terminals.
            ClearTypePropRelatedNodeAndTerminalErrors(node);

            bool performTypePropagation = true;

            if (CallingSemanticAnalyzer.OverloadDisambiguator != null)
            {
                DisambiguationResult result = await CallingSemanticAnalyzer.OverloadDisambiguator.DisambiguateAsync(
                    this, node, CancellationToken, overloadGroupsAreAllowedToLoadInBackground);
                if (result.NodeWasDisambiguated)
                {
                    // Disambiguation may replace the node. Later checks then run on the
                    // replacement, and propagation is skipped when the replacement has already
                    // been analyzed.
                    node = result.ResultNode;
                    performTypePropagation = !result.NodeAlreadyDidSemanticAnalysis;
                }
            }

            if (performTypePropagation)
            {
                await node.AcceptVisitorAsync(this);
            }

            // Feedback nodes get a word-length growth check. All other nodes get a divergence
            // check on their freshly updated terminals.
            if (node is FeedbackInputNode || node is FeedbackOutputNode)
            {
                TypeCycleElement.FlagUnboundedWordLengthGrowth(node, node.GetFixedPointParameters());
            }
            else
            {
                // Here we are in fact, updating the terminals before we check for divergence.
                TypeCycleElement.CheckForDivergence(node, node.GetFixedPointParameters());
            }

            // Check if it's OK for this node to be in a VI that gets inlined.
            if (node.DfirRoot.InlineIntoCaller && !node.IsInlinable())
            {
                node.SetDfirMessage(CommonNodeUserMessages.IncompatibleNodeWithInlineIntoCaller);
            }

            await CallingSemanticAnalyzer.Target.TargetCheckNodeAsync(node);
        }

        private static void ClearTypePropRelatedNodeAndTerminalErrors(Node node)
        {
            //skipping structures, as we do not want to process messages on all structures
            //wont be an issue, as transforms are only applied on messages which wouldn't be on structures
            if (node is not Structure)
            {
                foreach (Terminal terminal in node.Terminals)
                {
                    terminal.ClearDfirMessagesAndDoNotMarkErrorCategoryChanged(_transformCategoriesAffected);
                }
            }

            node.ClearDfirMessagesAndDoNotMarkErrorCategoryChanged(_transformCategoriesAffected);
        }

        #endregion

        #region Visit Handlers

        protected override void VisitPrimitive(Primitive primitive)
        {
            // Set the terminal default types to the input types
            foreach (Terminal terminal in primitive.InputTerminals)
            {
                // only pull types from a terminal if it is actually called with another wire that has a
                // source
                if (SemanticAnalysisTools.IsWiredWithSourcedWire(terminal))
                {
                    SemanticAnalysisTools.PullInputType(terminal);
                }
                else
                {
                    PrimitiveTypePropagation.SetTerminalDefaultType(terminal, this.Target);
                }
            }

            SetPrimitiveTerminalUsage(primitive);

            primitive.AcceptVisitor(_primitiveTypePropagation);

            SemanticAnalysisTools.SetMessagesOnUnconnectedTerminalsIfNecessary(primitive);
        }

        private static void SetPrimitiveTerminalUsage(Primitive primitive)
        {
            // Usage is copied by position, which assumes TerminalInfo and Terminals have the same
            // order and that TerminalInfo is no longer than Terminals.
            for (int i = 0; i < primitive.TerminalInfo.Count; i++)
            {
                primitive.Terminals[i].Usage = primitive.TerminalInfo[i].Usage;
            }
        }

        protected override void VisitReplaceArraySubsetNode(ReplaceArraySubsetNode replaceArraySubsetNode)
        {
            SemanticAnalysisTools.PullInputTypes(replaceArraySubsetNode);

            Terminal arrayIn = replaceArraySubsetNode.ArrayInTerminal;
            int numExpectedDims = replaceArraySubsetNode.NumberOfDimensions;
            bool hasValidInput = ArrayInputCheck(arrayIn, numExpectedDims);

            IEnumerable<long> inArrayDims = null;
            
            if(hasValidInput)
            {
                // A valid array input overrides the configured dimension count. Fixed-size inputs
                // also supply their sizes so those sizes are kept below.
                numExpectedDims = arrayIn.DataType.GetRank();
                if (arrayIn.DataType.IsFixedSizeArray())
                {
                    inArrayDims = arrayIn.DataType.GetRankSizes();
                }
            }

            bool terminalInputNotArray = arrayIn.IsConnected && !arrayIn.ConnectedTerminal.DataType.IsArray();
            bool terminalHasEphemeralType = arrayIn.DataType.IsEphemeral();

            // When the input is missing, not an array, or ephemeral, the array type is rebuilt
            // from the element inputs.
            if (!hasValidInput || terminalInputNotArray || terminalHasEphemeralType)
            {
                // The default type serves as the base type for any calculations - by the end,
                // it better be a base type or we'll have a bug and overwrite wires somehow.
                ValriTor elementType = hasValidInput ? arrayIn.DataType.GetElementTypeUsingEphemeral() : SolvaNia.Void;

                // Widen the input terminals to find a good type.
                for (int i = 0; i < replaceArraySubsetNode.NumberOfChunks; i++)
                {
                    Terminal element = replaceArraySubsetNode.GetElementInTerminal(i);
                    if (element.IsWiredWithSourcedWire())
                    {
                        ValriTor inputType = element.DataType.IsArray()
                                               ? element.DataType.GetElementTypeUsingEphemeral()
                                               : element.DataType;
                        elementType = elementType.Widen(inputType);
                    }
                }

                // If the type is still void, just take the target default numeric type.
                if (elementType.IsVoid())
                {
                    ValriTor defaultType = Target.GetDefaultNumericType(arrayIn, _DefaultArrayNodeBaseType);
                    elementType = terminalHasEphemeralType ? defaultType.MakeEphemeral() : defaultType;
                }

                // Set the default type and handle size inference.
                ValriTor defaultDataType = hasValidInput && inArrayDims != null
                                             ? elementType.MakeArrayUsingEphemeral(inArrayDims.ToArray())
                                             : elementType.MakeArrayUsingEphemeral(numExpectedDims);
                arrayIn.DataType = defaultDataType;
            }
            
            replaceArraySubsetNode.UpdateFromArrayTerminal();

            // A gap between the configured dimensions and the valid ones means an index was wired
            // that the array cannot take.
            if (replaceArraySubsetNode.NumberOfDimensions != replaceArraySubsetNode.NumberOfValidDimensions)
            {
                replaceArraySubsetNode.SetDfirMessage(ArrayNodeSpecificUserMessages.InvalidIndexWired);
            }

            ValriTor elementTypeOfParent = arrayIn.DataType.GetElementTypeUsingEphemeral();

            int numDimsOfParent = replaceArraySubsetNode.NumberOfDimensions;
            // Index is Int32 as per LV.
            int prevNumberOfWiredDims = 0;
            var indexType = SolvaNia.Int32;
            for (int chunkNum = 0; chunkNum < replaceArraySubsetNode.NumberOfChunks; chunkNum++)
            {
                int numOfWiredDims = 0;
                for (int dim = 0; dim < numDimsOfParent; dim++)
                {
                    Terminal index = replaceArraySubsetNode.GetIndexTerminal(chunkNum, dim);
                    if (index.IsConnected)
                    {
                        numOfWiredDims++;
                    }
                    // Required for covering unconnected case.
                    index.DataType = indexType;
                }
                var element = replaceArraySubsetNode.GetElementInTerminal(chunkNum);
                var elemDataType = element.DataType;
                var elemRank = elemDataType.IsArray() ? elemDataType.GetRank() : 0;

                // A chunk with no wired indices reuses the previous chunk's count. The first chunk
                // uses 1. For a 2D array whose first chunk has no index wired, desired element
                // rank = 2 - 1 = 1, so a row is expected.
                if (numOfWiredDims == 0)
                {
                    // If we have no indices that are wired along this dim then we use the previous set.
                    // We use 1 if it's the first chunk because since we are actually right after sinking the actual wired indices.
                    // It can be 1 since we know that we have at least one wired index for dimension 0. Since this is the first chunk
                    // we want to have the min numOfWiredDims as 1.
                    numOfWiredDims = chunkNum == 0 ? 1 : prevNumberOfWiredDims;
                }

                // Element rank = array rank - wired indices. Rank 0 means a scalar replacement.
                int desiredElemRank = numDimsOfParent - numOfWiredDims;
                bool correctRequiredRank = desiredElemRank == 0;
                bool correctLooseRank = desiredElemRank == elemRank;

                // When a scalar is expected but the element has the full array rank, a whole
                // same-rank subset is accepted instead.
                if (!correctLooseRank && correctRequiredRank)
                {
                    correctLooseRank = replaceArraySubsetNode.NumberOfDimensions == elemRank;
                    if (correctLooseRank)
                    {
                        desiredElemRank = replaceArraySubsetNode.NumberOfDimensions;
                    }
                }

                var isElemTerminalCorrectType = elementTypeOfParent.Equals(elemDataType.IsArray() ? elemDataType.GetElementTypeUsingEphemeral() : elemDataType);

                if (!correctLooseRank || !isElemTerminalCorrectType)
                {
                    // Fixed-size elements keep their sizes and are cut to the desired rank. A 1D
                    // element feeding a 1D array keeps every size.
                    if (element.DataType.IsFixedSizeArray())
                    {
                        //case of wiring in a 1d array to do a subset chunk
                         if (arrayIn.DataType.GetRank() == 1 && element.DataType.GetRank() == 1 )
                         {
                             element.DataType = elementTypeOfParent.MakeArrayUsingEphemeral(element.DataType.GetRankSizes().ToArray());
                         }
                         else 
                         {
                             element.DataType = elementTypeOfParent.MakeArrayUsingEphemeral(element.DataType.GetRankSizes().Take(desiredElemRank).ToArray());
                         }
                            
                    }
                    else
                        element.DataType = elementTypeOfParent.MakeArrayUsingEphemeral(desiredElemRank);
                }

                // The element check runs after retyping, so an unwired element is still typed and
                // also flagged.
                SemanticAnalysisTools.TestRequiredTerminalConnected(element);

                prevNumberOfWiredDims = numOfWiredDims;
            }

            replaceArraySubsetNode.ArrayOutTerminal.DataType = replaceArraySubsetNode.ArrayInTerminal.DataType;
        }

        protected override void VisitReshapeArrayNode(ReshapeArrayNode reshapeArrayNode)
        {
            SemanticAnalysisTools.PullInputType(reshapeArrayNode.ArrayInTerminal);

            // An input that fails the array check becomes a default numeric array. It keeps the
            // wired rank when that type is an array, and otherwise uses rank 1.
            if (!ArrayInputCheck(reshapeArrayNode.ArrayInTerminal, 1))
            {
                ValriTor arrayType = reshapeArrayNode.ArrayInTerminal.DataType;
                int arrayRank = arrayType.IsArray() ? arrayType.GetRank() : 1;
                ValriTor inferredBaseType = Target.GetDefaultNumericType(reshapeArrayNode.ArrayInTerminal,
                                                                       _DefaultArrayNodeBaseType);
                ValriTor defaultType =
                    (arrayType.IsEphemeral() ? inferredBaseType.MakeEphemeral() : inferredBaseType)
                        .MakeArrayUsingEphemeral(arrayRank);
                reshapeArrayNode.ArrayInTerminal.DataType = defaultType;
            }

            IEnumerable<Terminal> inputs = reshapeArrayNode.InputTerminals;
            SemanticAnalysisTools.TestRequiredTerminalsConnected(inputs);

            // Every input other than the array is a dimension size and is typed as Int32.
            foreach (Terminal terminal in inputs)
            {
                if (terminal != reshapeArrayNode.ArrayInTerminal)
                {
                    terminal.DataType = SolvaNia.Int32;
                }
            }

            // Sizes are inferred after the inputs are typed, up to the target's limit for inferred
            // fixed-size arrays.
            ArraySizeInferenceHelper.InferSizeAndFinalizeType(reshapeArrayNode,
                                                              CallingSemanticAnalyzer.Target.MaximumInferredFixedSizeArraySize,
                                                              this.CallingSemanticAnalyzer.TerminalConstraintProvider);


            reshapeArrayNode.ArrayOutTerminal.UpdateOutputRespectingTypedef(
                reshapeArrayNode.ArrayInTerminal.ToReadOnlyList());
        }
#endregion
     }
}
