/*
 * Runs the native target's semantic checks on one DFIR node at a time and reports problems by
 * attaching DfirMessages to nodes, terminals or data items rather than throwing. TargetCheckNode
 * first decides whether the node kind is supported and applies per-kind rules. It then checks the
 * data types the node carries, and finally calls the injected rules' AdditionalCheck. The
 * ISyntaxCheckRules object supplies the type test, the target kind and the library-load check, so
 * the same checker logic serves different targets. Two handlers also retype reference input
 * terminals for ActiveX and .NET references instead of reporting errors.
 */
using System;
using System.Linq;
using System.Reflection;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.VI;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Class to examine the DFIR graph for types and nodes of interest.
    /// </summary>
    public class NativeTargetSyntaxNodeChecker
    {
        /// <summary>
        /// Terminal limit for plugin-implemented calls that are not native library calls; for
        /// example, a call with 513 terminals gets the too-many-terminals error naming 513, 512 and
        /// the target name.
        /// </summary>
        private const int MaxTerminals = 512;

        private readonly ISyntaxCheckRules _rules;

        public NativeTargetSyntaxNodeChecker(ISyntaxCheckRules rules)
        {
            _rules = rules;
        }

        /// <summary>
        /// Check for types and nodes that are not supported for the target in the analyzean node.
        /// </summary>
        public void TargetCheckNode(Node node,
            ISemanticAnalysisTargetInfo targetInfo,
            PropertyNodeInstanceTypeChecker isPropertyNodeInstanceTypeSupportedDelegate)
        {
            // The type check runs even when the node was just marked unsupported, because the
            // early return in CheckForNodeSupport exits only that method.
            CheckForNodeSupport(node, targetInfo, isPropertyNodeInstanceTypeSupportedDelegate);
            CheckForTypeSupport(node);

            // Any per-target customizations.
            _rules.AdditionalCheck(node);
        }

        private void CheckForNodeSupport(Node node,
            ISemanticAnalysisTargetInfo targetInfo,
            PropertyNodeInstanceTypeChecker isPropertyNodeInstanceTypeSupportedDelegate)
        {
            // An unsupported node gets one message and skips every per-kind check; the kind
            // branches below are exclusive, so at most one of them runs.
            if (!IsSupportedNode(node, targetInfo))
            {
                node.SetDfirMessage(TargetRestrictionSpecificUserMessages.UnsupportedNode);
                return;
            }

            if (node is DfirRoot dfirRoot)
            {
                CheckDataItems(dfirRoot);
            }
            else if (node is MethodCall methodCall)
            {
                CheckMethodCall(methodCall, targetInfo);
            }
            else if (node is PropertyNode propertyNode)
            {
                CheckPropertyNode(propertyNode, isPropertyNodeInstanceTypeSupportedDelegate);
            }
            else if (node is LoopTimerNode loopTimerNode)
            {
                CheckLoopTimerNode(loopTimerNode);
            }
            else if (node is VariantToDataPrimitive variantToDataPrimitive)
            {
                CheckVariantToDataPrimitive(variantToDataPrimitive);
            }
            else if (node is CloseReferencePrimitive closeReferencePrimitive)
            {
                CheckCloseReferencePrimitive(closeReferencePrimitive);
            }
        }
        
        private void CheckForTypeSupport(Node node)
        {
            // Wires, tunnels and diagrams are exempt, and only the first matching branch runs, so
            // a Constant, DataAccessor or DfirRoot never reaches the generic candidate terminal
            // check.
            if (node is Wire || node is Tunnel || node is Diagram)
            {
                return;
            }
            else if (node is Constant constant)
            {
                CheckConstantTerminalType(constant);
            }
            else if (node is DataAccessor dataAccessor)
            {
                CheckDataAccessorTerminalType(dataAccessor);
            }
            else if (node is DfirRoot dfirRoot)
            {
                CheckTypeDefinitionType(dfirRoot);
            }
            else if (SemanticAnalysisTools.IsCandidateNodeForInvalidTypeCheck(node))
            {
                CheckTerminalTypesForCandidateNode(node);
            }
        }

        private bool IsSupportedNode(Node node, ISemanticAnalysisTargetInfo targetInfo)
        {
            // Support is decided by the assembly defining the node's class. Nodes from the native
            // target compiler, DFIR, VI plugin and MocCommon DFIR assemblies pass outright, and
            // nodes from any other assembly pass only as plugin primitives or decomposable nodes.
            var nodeAssembly = node.GetType().Assembly;
            if (nodeAssembly == typeof(NativeTargetCompiler).Assembly ||
                nodeAssembly == typeof(DfirRoot).Assembly ||
                nodeAssembly == typeof(VI.Compiler.VIMocPlugin).Assembly ||
                nodeAssembly == typeof(MocCommon.Dfir.ControlMethodNode).Assembly)
            {
                return true;
            }

            if (node is PluginPrimitiveNode)
            {
                return true;
            }

            // A decomposable node passes whenever its strategy for this target info is anything
            // other than Never.
            if (node is IDecomposeImplementation decomposeImplementation &&
                decomposeImplementation.DecomposeWhen(targetInfo) != DecomposeStrategy.Never)
            {
                return true;
            }

            return false;
        }

        private void CheckDataItems(DfirRoot dfirRoot)
        {
            foreach (var dataItem in dfirRoot.DataItems)
            {
                // A data item's own type is tested only when it has no data accessors; items with
                // accessors are type-checked through CheckDataAccessorTerminalType instead.
                if (!dataItem.DataAccessors.Any() && !_rules.IsValidType(dataItem.DataType))
                {
                    dataItem.SetDfirMessage(
                        TargetRestrictionSpecificUserMessages.CreateUnsupportedTypeDataItemOnTargetMessage(
                            dataItem.DataType));
                }

                if (dataItem.ConnectorPaneConfiguration == DataItemConnectorPaneConfiguration.InputOutput)
                {
                    // The input/output restriction is reported on the root rather than on the
                    // offending data item.
                    dfirRoot.SetDfirMessage(_inputOutputUnsupported);
                }

                if (dataItem.BufferSize == int.MaxValue)
                {
                    dataItem.SetDfirMessage(_historyBufferTooLarge);
                }
            }
        }
        
        private void CheckMethodCall(MethodCall methodCall, ISemanticAnalysisTargetInfo targetInfo)
        {
            if (methodCall.IsCalledByReference)
            {
                // This call will get decomposed after the filter. We already
                // prevent attempted by-reference calls where the target name is explicitly
                // set to a "NationalInstruments." library.
                return;
            }
            var methodSignature = methodCall.MethodSignature;
            // A set signature marks a plugin-implemented call. An unset one goes to the else
            // branch, which accepts only non-empty target names that start with the reserved
            // library prefix.
            bool methodImplementedByPlugin = !methodSignature.IsUnset();
            if (methodImplementedByPlugin)
            {
                // This check is independent of the chain below, so one call can receive both this
                // message and a signature-based one.
                if (!methodCall.IsSupportedOnTarget)
                {
                    methodCall.SetDfirMessage(TargetRestrictionSpecificUserMessages.UnsupportedNode);
                }

                // The chain is ordered. First, signatures that lack the compiler attribute and are
                // not native, .NET or ActiveX methods are rejected. Native library calls are
                // validated next, and only the remaining calls face the terminal limit.
                if (NIMethodCallTarget.DoesNotImplementMocCompilerAttribute(methodSignature) &&
                    !NativeMethodType.IsNativeMethodType(methodSignature) &&
                    !MethodCall.IsDotNetMethodTypeHack(methodSignature) &&
                    !ActiveXNITypeHelper.IsActiveXMethod(methodSignature))
                {
                    methodCall.SetDfirMessage(_unsupportedMethodCallTarget);
                }
                else if (NativeMethodType.IsNativeMethodType(methodSignature))
                {
                    if (NativeMethodType.GetSpecifyPathOnDiagram(methodSignature) ||
                        NativeMethodType.GetIsEmbeddedLibrary(methodSignature))
                    {
                        // Some compilers will override this path, no need to do anything else.
                        return;
                    }

                    // This bit of code will be reached multiple type since node checkers
                    // will get reused for loop declarations and XControls. To avoid
                    // this being called with an invalid target adapter, check for
                    // this first.
                    if (targetInfo.TargetKind != _rules.TargetKind)
                    {
                        return;
                    }

                    // A null or empty library path is reported directly; otherwise whether the
                    // library can be loaded is left to the target's rules.
                    var checkResult = NativeMethodType.GetLibraryPath(methodSignature);
                    if (string.IsNullOrEmpty(checkResult))
                    {
                        methodCall.SetDfirMessage(TargetRestrictionSpecificUserMessages.EmptyPathOnLibrary);
                    }
                    else
                    {
                        _rules.CheckMethodCallLibraryLoadable(methodCall);
                    }
                }
                else if (methodCall.Terminals.Count > MaxTerminals)
                {
                    methodCall.SetDfirMessage(MethodCallSpecificUserMessages.CreateTooManyTerminalsError(
                        methodCall.Terminals.Count, MaxTerminals, methodCall.TargetName));
                }
            }
            else
            {
                // The message is added only when the call has no errors yet, so a call that
                // already failed another check is not reported twice.
                if (methodCall.TargetName.IsEmpty || 
                    !methodCall.TargetName.SourceName.First.StartsWith("NationalInstruments", StringComparison.Ordinal))
                {
                    if (!methodCall.HasAnyErrors())
                    {
                        methodCall.SetDfirMessage(_unsupportedMethodCallTarget);
                    }
                }
            }
        }

        private void CheckPropertyNode(PropertyNode node, PropertyNodeInstanceTypeChecker isPropertyNodeInstanceTypeSupportedDelegate)
        {
            var instanceType = node.InstanceDataType;

            // Natively supported instance types bypass the caller-supplied delegate; any other
            // type is reported when the delegate returns false.
            if (IsPropertyNodeNativelySupportedType(instanceType))
            {
                return;
            }

            if (!isPropertyNodeInstanceTypeSupportedDelegate(node))
            {
                node.SetDfirMessage(
                    TargetRestrictionSpecificUserMessages.CreateUnsupportedPropertyNodeInstanceTypeOnTargetMessage(
                        instanceType));
            }
        }
        
        private static bool IsPropertyNodeNativelySupportedType(ValriTor type)
        {
            return type.IsCluster() ||
                   type.IsWaveform() ||
                   type.IsDigitalTable() ||
                   type.IsUserDefinedClass() ||
                   type.IsDotNetReference() ||
                   ActiveXNITypeHelper.IsActiveXReference(type) ||
                   type.IsVIReference() ||
                   type.IsComponentRefnum();
        }

        private void CheckLoopTimerNode(LoopTimerNode node)
        {
            // Every loop timer node is rejected on this target, whatever its configuration.
            node.SetDfirMessage(TargetRestrictionSpecificUserMessages.UnsupportedNode);
        }
        
        private static void CheckVariantToDataPrimitive(VariantToDataPrimitive node)
        {
            var connectedTypeDefinition = node.TypeTerminal.ConnectedTerminal;
            // Unconnected inputs fall back to SolvaNia.Void. The variant input's type is
            // overwritten with the wired type only when both the type input and the variant input
            // are ActiveX references.
            var typeDefinitionType = connectedTypeDefinition?.DataType ?? SolvaNia.Void;

            var dfirType = node.VariantInTerminal.ConnectedTerminal?.DataType ?? SolvaNia.Void;

            if (ActiveXNITypeHelper.IsActiveXReference(typeDefinitionType) && ActiveXNITypeHelper.IsActiveXReference(dfirType))
            {
                node.VariantInTerminal.DataType = dfirType;
            }
        }

        private static void CheckCloseReferencePrimitive(CloseReferencePrimitive node)
        {
            var connectedTerminal = node.ReferenceInTerminal.ConnectedTerminal;
            var nodeReferenceType =
                connectedTerminal?.DataType ??
                SolvaNia.Void;
            bool connectedStaticTypeIsActiveXReference =
                ActiveXNITypeHelper.IsActiveXReference(nodeReferenceType);
            // Four cases retype the reference input to the wired type: a scalar ActiveX reference,
            // a scalar .NET reference, or an array with any number of dimensions whose elements
            // are one of these; an unconnected input is tested as SolvaNia.Void.
            bool connectedStaticArrayIsElementActiveXReference = ValriTorExtensions.IsArrayOfTypeAnyDimensions(nodeReferenceType,
                (ValriTor type) => ActiveXNITypeHelper.IsActiveXReference(type));
            bool connectedStaticTypeIsDotNetReference = nodeReferenceType.IsDotNetReference();
            bool connectedStaticArrayIsArrayOfDotNetReference =
                ValriTorExtensions.IsArrayOfTypeAnyDimensions(nodeReferenceType,
                    (ValriTor type) => type.IsDotNetReference());
            if (connectedStaticTypeIsActiveXReference ||
                connectedStaticArrayIsElementActiveXReference ||
                connectedStaticTypeIsDotNetReference ||
                connectedStaticArrayIsArrayOfDotNetReference)
            {
                node.ReferenceInTerminal.DataType = nodeReferenceType;
            }
        }

        private void CheckConstantTerminalType(Constant node)
        {
            if (!_rules.IsValidType(node.DataType))
            {
                node.SetDfirMessage(
                    TargetRestrictionSpecificUserMessages.CreateUnsupportedTypeConstantOnTargetMessage(node.DataType));
            }
        }

        private void CheckDataAccessorTerminalType(DataAccessor node)
        {
            // The type is checked when the terminal is an output, is unconnected, or differs from
            // its connected source ignoring modifiers; an input whose type matches its source is
            // skipped.
            if (node.Terminal.Direction == Direction.Output ||
                !node.Terminal.IsConnected ||
                !(node.Terminal.ConnectedTerminal).DataType.EqualsWithoutModifiers(node.Terminal.DataType))
            {
                if (!_rules.IsValidType(node.Terminal.DataType))
                {
                    node.SetDfirMessage(TargetRestrictionSpecificUserMessages.CreateUnsupportedTypeDataItemOnTargetMessage(
                        node.DataItem.DataType));
                }
            }
        }

        private void CheckTypeDefinitionType(DfirRoot dfirRoot)
        {
            if (dfirRoot.RuntimeType != DfirRootRuntimeType.TypeType)
            {
                // We can ignore diagrams that are not related to Class Controls
                return;
            }

            if (!TypeDefinitionHelper.IsTypeDefinitionTypeValid(dfirRoot))
            {
                // If the type definition was invalid, then the type was already set to void and we no
                // longer care to check it.
                return;
            }

            var typeDefinitionType = TypeDefinitionHelper.GetTypeDefinitionDfirRootType(dfirRoot);
            // Only TypeType roots whose type definition is valid reach this test of the produced
            // type.
            if (!_rules.IsValidType(typeDefinitionType))
            {
                dfirRoot.SetDfirMessage(
                    TargetRestrictionSpecificUserMessages.CreateUnsupportedTypeDefinitionOnTargetMessage(
                        typeDefinitionType));
            }
        }
        
        private void CheckTerminalTypesForCandidateNode(Node node)
        {
            foreach (var terminal in node.OwnedTerminals)
            {
                // The same output, unconnected or mismatch filter as for data accessors decides
                // which terminals are examined.
                if (terminal.Direction == Direction.Output ||
                    !terminal.IsConnected ||
                    !terminal.ConnectedTerminal.DataType.EqualsWithoutModifiers(terminal.DataType))
                {
                    // A terminal is reported only if it has no errors yet, its type fails the
                    // rules, and the malformed-type check sets no error. Because &&
                    // short-circuits, that check runs only after the first two conditions hold.
                    if (!terminal.HasAnyErrors() &&
                        !_rules.IsValidType(terminal.DataType) &&
                        !SemanticAnalysisTools.CheckAsCandidateAndSetErrorForImproperlyFormedTypes(node, terminal))
                    {
                        if (SemanticAnalysisTools.IsCandidateNodeAndTerminalForInvalidTypeCheck(node, terminal))
                        {
                            terminal.SetDfirMessage(
                                TargetRestrictionSpecificUserMessages.CreateUnsupportedTypeTerminalOnTargetMessage(
                                    terminal.DataType));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Each shared message is a fatal semantic error, and one instance is attached to every
        /// node or item that fails the corresponding check.
        /// </summary>
        private static readonly DfirMessage _unsupportedMethodCallTarget = new DfirMessage(
            NationalInstruments.SourceModel.MessageSeverity.Fatal, BuiltInMessageCategory.Semantic,
            NativeTargetCompilerErrorMessage.UnsupportedMethodCall);

        private static readonly DfirMessage _inputOutputUnsupported = new DfirMessage(
            NationalInstruments.SourceModel.MessageSeverity.Fatal, BuiltInMessageCategory.Semantic,
            NativeTargetCompilerErrorMessage.InputOutputUnsupported);

        private static readonly DfirMessage _historyBufferTooLarge = new DfirMessage(
            NationalInstruments.SourceModel.MessageSeverity.Fatal, BuiltInMessageCategory.Semantic,
            NativeTargetCompilerErrorMessage.HistoryBufferTooLarge);
    }
}
