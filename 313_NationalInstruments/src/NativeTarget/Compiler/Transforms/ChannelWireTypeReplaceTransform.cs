using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// During compile, replaces any instances of Channel typed wires in the DFIR, with a VIRef typed wire.
    /// This is done after method call resolution and constant folding to ensure as much of the transform is complete as possible.
    /// </summary>
    public sealed class ChannelWireTypeReplaceTransform : IAsyncDfirTransform
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChannelWireTypeReplaceTransform"/> class.
        /// </summary>
        /// <param name="anyMocCompiler">Compiler for use in the ExecuteAync method.</param>
        public ChannelWireTypeReplaceTransform(IAnyMocCompiler anyMocCompiler)
        {
            m_anyMocCompiler = anyMocCompiler;
        }

        /// <inheritdoc />
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Cancellation is checked once up front; later awaits pass the token on, and only the
            // constant-instantiate fetch rechecks it afterwards.
            Verifier.VerifyArgumentIsNotNull(dfirRoot, nameof(dfirRoot));
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            // This transform must be run after both ResolveMethodCallsTransform & FoldConstantsTransform
            await PatchInstantiateVIsAsync(dfirRoot, cancellationToken);
            // The patch step runs first so the terminals it wires to a VI reference already carry
            // the VI reference type when the general replacement pass scans the diagram.
            await ReplaceRemainingChannelTerminalsWithVIRefnumAndConvertConstantsAsync(dfirRoot, cancellationToken);
        }

        private async Task PatchInstantiateVIsAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Only roots whose last identifier is Instantiate.gvi are patched; every other root
            // returns here unchanged.
            if (!IsChannelInstantiate(dfirRoot.Name.SourceName))
            {
                // Skip VIs that are not generic channel instantiate methods
                return;
            }
            foreach (var accessor in
                from it in dfirRoot.DataItems from acs in it.DataAccessors select acs)
            {
                var terminal = accessor.Terminal;
                // Only unconnected output accessors get a VI reference wired in; connected or
                // input terminals already have a source or are not results of the instantiate
                // method.
                if (
                    terminal.IsConnected ||
                    terminal.Direction != NationalInstruments.Dfir.Direction.Output)
                {
                    continue;
                }

                var numIdentifiers = dfirRoot.Name.SourceName.Identifiers.Count();
                // Drops the last identifier (Instantiate.gvi) so the sibling channel method is
                // looked up in the same namespace. With identifiers A, B, Instantiate.gvi this
                // gives A, B, then A, B, )Channel.gvi.
                var names = dfirRoot.Name.SourceName.Identifiers.Take(numIdentifiers - 1).ToList();
                var methodNameWithFileExtension = ")Channel.gvi";
                var qualifiedName = new QualifiedName(names.Append(methodNameWithFileExtension));
                // The last remaining identifier is used as the second name argument, so a root
                // with a single identifier leaves names empty and Last throws.
                var definitionName = new CompilableDefinitionName(qualifiedName, names.Last());
                var buildSpec = MethodCall.GetTargetBuildSpec(definitionName, dfirRoot);
                var compileSpecification = new CompileSpecification(definitionName, buildSpec);
                var targetDfirRoot = await m_anyMocCompiler.GetTargetDfirAsync(
                    compileSpecification,
                    cancellationToken,
                    new ProgressToken(nameof(PatchInstantiateVIsAsync)),
                    nameof(PatchInstantiateVIsAsync));
                // A null root means the single-parenthesis name did not resolve, so the lookup is
                // retried once with the double-parenthesis form; if that also fails, the terminal
                // is left untouched.
                if (targetDfirRoot == null)
                {
                    // If we are initializing and input or output channel to a call library node,
                    // we need to use a different set of parenthesis
                    methodNameWithFileExtension = "))Channel.gvi";
                    qualifiedName = new QualifiedName(names.Append(methodNameWithFileExtension));
                    definitionName = new CompilableDefinitionName(qualifiedName, names.Last());
                    buildSpec = MethodCall.GetTargetBuildSpec(definitionName, dfirRoot);
                    compileSpecification = new CompileSpecification(definitionName, buildSpec);
                    targetDfirRoot = await m_anyMocCompiler.GetTargetDfirAsync(
                        compileSpecification,
                        cancellationToken,
                        new ProgressToken(nameof(PatchInstantiateVIsAsync)),
                        nameof(PatchInstantiateVIsAsync));
                }

                if (targetDfirRoot != null)
                {
                    var patchedDfirType = targetDfirRoot.MethodType;
                    // The referenced method's signature is rewritten the same way as call
                    // signatures, so the reference type matches method calls that are fixed later
                    // in the second pass.
                    patchedDfirType = FixOverloadTypeToReplaceEmbeddedChannelTypes(definitionName, patchedDfirType);

                    var viReference = StaticVIReferenceNode.Create(
                        accessor.ParentDiagram, definitionName, true, patchedDfirType);
                    WiringHelpers.WireTogether(viReference.OutputTerminal, terminal);

                    // Replace the type of the terminal and accessor terminal with VIRef
                    terminal.DataType = DfirTypes.VIReference;
                    // The data item type is kept equal to its accessor terminal; leaving the item
                    // as a channel type would make the two disagree.
                    accessor.DataItem.DataType = terminal.DataType;
                }
            }
        }

        private async Task ReplaceRemainingChannelTerminalsWithVIRefnumAndConvertConstantsAsync(
            DfirRoot dfirRoot,
            CompileCancellationToken cancellationToken)
        {
            // Find all async channel constants
            var asyncChannelConstants =
                dfirRoot.BlockDiagram.GetAllNodes()
                        .OfType<Constant>()
                        .Where(c => c.OutputTerminal.DataType.IsAsyncChannelType())
                        .ToList();
            // Constants are collected into a list before the loop because each replacement removes
            // a constant from the graph and adds a method call.
            foreach (var constant in asyncChannelConstants)
            {
                await ReplaceChannelConstantWithInstantiateMethodCallsAsync(constant, cancellationToken);
            }

            // The first pass will replace all channel types with VI reference type, we need a post pass to
            // fix all the method call signatures to make sure all method calls are consistent
            foreach (var node in dfirRoot.BlockDiagram.GetAllNodes())
            {
                bool nodeChanged = false;
                foreach (var terminal in node.Terminals)
                {
                    var originalType = terminal.DataType;
                    // Every terminal is checked, including ones already rewritten; unchanged types
                    // return false, so running this pass again is harmless.
                    if (TryModifyTypeForInternalChannel(originalType, out var newType))
                    {
                        terminal.DataType = newType;
                        nodeChanged = true;
                        if (node is DataAccessor dataAccessor)
                        {
                            dataAccessor.DataItem.DataType = newType;
                        }
                    }
                }

                // A static VI reference stores its connector pane type apart from its terminals,
                // so it is converted here even if no terminal changed.
                if (node is StaticVIReferenceNode staticVIRef &&
                    TryModifyTypeForInternalChannel(staticVIRef.ReferencedVIConnectorPaneType, out var newVICPType))
                {
                    staticVIRef.ReferencedVIConnectorPaneType = newVICPType;
                }

                // Only nodes whose terminals changed have their signature rebuilt; a reference
                // node that changed only its connector pane type is not counted here.
                if (!nodeChanged)
                {
                    continue;
                }
                if (node is MethodCall methodCall)
                {
                    FixMethodCallSignature(methodCall);
                }
            }
        }

        private static ValriTor ReplaceDataTypeAsyncChannelWithVIRefnum(ValriTor original)
        {
            // Typedefs are returned unchanged here;
            // ReplaceTypeWithTypeIncludingInternalsOfNamedTypes is what reaches inside named
            // types.
            if (original.IsTypedef())
            {
                return original;
            }

            if (original.IsParameter())
            {
                // See if we need to modify the parameter type; an output parameter takes precedence
                if (original.GetDataType().IsAsyncChannelType())
                {
                    // We need to turn any channel types into ref nums. We want to preserve the passing of the ref num,
                    // or the value to the channel.
                    if (original.GetOutputParameterPassingRule() != NIParameterPassingRule.NotAllowed)
                    {
                        var outputParameterBuilder = DfirTypes.VIReference.DefineParameter(original.GetName());
                        outputParameterBuilder.InputParameterPassingRule = NIParameterPassingRule.RefNum;
                        outputParameterBuilder.OutputParameterPassingRule = NIParameterPassingRule.NotAllowed;
                        return outputParameterBuilder.CreateType();
                    }

                    var inputPassingRule = original.GetInputParameterPassingRule();
                    // For an input-only channel the original input passing rule is kept, so value
                    // or refnum passing stays the same.
                    if (inputPassingRule != NIParameterPassingRule.NotAllowed)
                    {
                        var inputParameterBuilder = DfirTypes.VIReference.DefineParameter(original.GetName());
                        inputParameterBuilder.InputParameterPassingRule = inputPassingRule;
                        inputParameterBuilder.OutputParameterPassingRule = NIParameterPassingRule.NotAllowed;
                        return inputParameterBuilder.CreateType();
                    }
                }
            }
            else if (original.IsAsyncChannelType())
            {
                return DfirTypes.VIReference; // Replace any non parameter channel types
            }

            // A channel parameter with neither passing rule, and every non-channel type, come back
            // unchanged.
            return original;
        }

        private bool TryModifyTypeForInternalChannel(ValriTor original, out ValriTor newType)
        {
            // Results are memoized per type for the lifetime of this transform instance, so each
            // distinct type is rewritten only once.
            if (!m_replaceTypeMap.TryGetValue(original, out newType))
            {
                newType = original.ReplaceTypeWithTypeIncludingInternalsOfNamedTypes(ReplaceDataTypeAsyncChannelWithVIRefnum);
                m_replaceTypeMap[original] = newType;
            }
            // Check if the result changed the data type at all
            return newType != original;
        }

        private async Task<MethodCall> ReplaceChannelConstantWithInstantiateMethodCallsAsync(
            Constant constant,
            CompileCancellationToken cancellationToken)
        {
            var wireTerminal = constant.OutputTerminal;
            // Captured before the constant is removed; a constant with no connected terminal
            // leaves this null, and the later ConnectTo would then fail.
            var terminalWeAreReplacing = wireTerminal.ConnectedTerminal;

            // Get the method that instantiates the user-defined channel
            var spec = GetCompileSpecificationForInstantiate(wireTerminal.DataType, constant.DfirRoot);
            var dfirRootForInstantiateMethod = await FetchAsyncChannelInstantiateDfirRootAsync(spec, cancellationToken);

            // Create the instantiate method call.
            MethodCall callInstantiateMethod;
            if (dfirRootForInstantiateMethod != null)
            {
                // Normal instantiate
                callInstantiateMethod = MethodCall.Create(constant.ParentDiagram, dfirRootForInstantiateMethod);
            }
            else
            {
                // Instantiate method without a DFIR root: a single VI reference output
                var parameter = new CompileSignatureParameter(
                    "out",
                    "out",
                    DfirTypes.VIReference,
                    NIParameterPassingRule.NotAllowed,
                    NIParameterPassingRule.RefNum,
                    0);
                // With no DFIR root, a signature with one refnum output of VI reference type is
                // built so the call can still supply the reference.
                var loseMethodType = DfirMethodType.CreateForMissingDfirRoot(spec.Name, parameter.ToEnumerable());
                callInstantiateMethod = MethodCall.Create(constant.ParentDiagram, loseMethodType, spec.Name);
            }
            var instantiateOut = callInstantiateMethod.OutputTerminals.FirstOrDefault();
            // The constant is left in place when there is no output to wire or a static type
            // parameter is still unresolved; the call is still returned, already created on the
            // diagram.
            if (instantiateOut == null || callInstantiateMethod.InputTerminals.Any(t => t.Usage == NationalInstruments.Dfir.TerminalUsage.StaticTypeParameter))
            {
                // The instantiate method has no output or still needs a static type parameter,
                // so leave the constant in place and return the method call as is.
                return callInstantiateMethod;
            }

            // Connect the terminal the constant was wired to with the instantiate output
            terminalWeAreReplacing.ConnectTo(instantiateOut);
            // The constant goes only after the consumer is rewired to the instantiate output, so
            // that terminal is never left without a source.
            constant.RemoveFromGraph();

            // Disconnect any debug points attached to the node that now receives the instantiate output.
            var existingTerminalConnections = terminalWeAreReplacing.ParentNode.Terminals
                                                          .Select(t => t.ConnectedTerminal)
                                                          .ToList();

            // Connections are copied into a list first because unwiring debug points changes the
            // terminals' connections during the loop.
            foreach (var terminalConnection in existingTerminalConnections)
            {
                if (terminalConnection?.ParentNode is DebugPoint debugPoint)
                {
                    WiringHelpers.UnwireJustTheBranch(terminalConnection);
                    debugPoint.RemoveConnection(terminalConnection);
                }
            }

            return callInstantiateMethod;
        }

        private async Task<DfirRoot> FetchAsyncChannelInstantiateDfirRootAsync(
            CompileSpecification targetSpecification,
            CompileCancellationToken cancellationToken)
        {
            var methodDfirRoot = await m_anyMocCompiler.GetTargetDfirAsync(
                targetSpecification,
                cancellationToken,
                new ProgressToken(nameof(FetchAsyncChannelInstantiateDfirRootAsync)),
                nameof(FetchAsyncChannelInstantiateDfirRootAsync));
            // Checked after the await so a cancellation raised during the fetch stops the compile
            // instead of building a call from a partial result.
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            return methodDfirRoot;
        }

        private static CompileSpecification GetCompileSpecificationForInstantiate(
            ValriTor channelType,
            DfirRoot callerDfirRoot)
        {
            DfirTypes.ReadAsyncChannelCoreTypes(channelType, out _, out ValriTor elementType);
            // The first enumeration name of the element type names the user channel's namespace;
            // the instantiate method is looked up as that name followed by Instantiate.gvi.
            var enumName = elementType.GetEnumerationNames().First();
            string[] identifiers = new string[]
            {
                enumName,
                "Instantiate.gvi"
            };
            var targetName = callerDfirRoot.MakeQualifiedNameForMethodCall(identifiers, enumName);
            var methodBuildSpec = MethodCall.GetTargetBuildSpec(targetName, callerDfirRoot);
            return new CompileSpecification(targetName, methodBuildSpec);
        }

        private ValriTor FixOverloadTypeToReplaceEmbeddedChannelTypes(CompilableDefinitionName targetName, ValriTor overloadType)
        {
            var newParameters = overloadType.GetCompileParameters().ToList();
            for (int i = 0; i < newParameters.Count; i++)
            {
                var oldParameter = newParameters[i];
                var isOldParameterAsyncChannelType = oldParameter.ParameterType.IsAsyncChannelType();
                // Replace the types of channels embedded in the parameters so we can properly merge Parameters
                if (TryModifyTypeForInternalChannel(oldParameter.ParameterType, out var newParamType))
                {
                    // Copy over the parameter type, but replace the passing rules with RefNum if we are replacing the type for a channel
                    NIParameterPassingRule inputPassingRule, outputPassingRule;
                    // A channel parameter keeps value passing only if it was already value typed;
                    // any other rule becomes RefNum, and the output rule is dropped.
                    if (isOldParameterAsyncChannelType) // In = ValueType or RefNum; Out = NotAParameter
                    {
                        inputPassingRule = oldParameter.InputPassingRule == NIParameterPassingRule.ValueType
                            ? NIParameterPassingRule.ValueType
                            : NIParameterPassingRule.RefNum;
                        outputPassingRule = NIParameterPassingRule.NotAllowed;
                    }
                    else // In/Out stay the same
                    {
                        inputPassingRule = oldParameter.InputPassingRule;
                        outputPassingRule = oldParameter.OutputPassingRule;
                    }

                    newParameters[i] = new CompileSignatureParameter(
                        oldParameter.PositionalName,
                        oldParameter.UserVisibleName,
                        newParamType,
                        inputPassingRule,
                        outputPassingRule,
                        i);
                }
            }

            return DfirMethodType.CreateDfirMethodType(targetName, newParameters, overloadType.GetDeclaringType());
        }

        private void FixMethodCallSignature(MethodCall methodCall)
        {
            // Recombine parameters after replacing VIRef where channels previously were.
            methodCall.MethodSignature = FixOverloadTypeToReplaceEmbeddedChannelTypes(
                 methodCall.TargetName,
                 methodCall.MethodSignature);
        }

        /// <summary>
        /// Determines whether the given name refers to a channel instantiate method.
        /// </summary>
        /// <returns>True if the last identifier of the name is Instantiate.gvi</returns>
        private static bool IsChannelInstantiate(QualifiedName name)
        {
            // The match ignores case, so INSTANTIATE.GVI also counts.
            return name.Last.Equals("Instantiate.gvi", StringComparison.OrdinalIgnoreCase);
        }

        private readonly IAnyMocCompiler m_anyMocCompiler;

        // Be careful if something else were to use this cache as it would make it an "across compile"
        // cache rather than a "within a single compile" cache.
        private Dictionary<ValriTor, ValriTor> m_replaceTypeMap =
            new Dictionary<ValriTor, ValriTor>();
    }

}
