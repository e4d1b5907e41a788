/*
 * Defines a diagram node with a control-reference input and error in/out terminals, which is
 * replaced by a call to ControlReferenceExports.DeleteDynamicControl before semantic analysis.
 * Type propagation first adopts the wired .NET reference type on the reference input.
 * Decomposition then builds the method call and puts a type cast in front of its proxy input that
 * converts the incoming reference to the default ControlReferenceProxy type. It then maps this
 * node's three terminals onto the new nodes by name. The terminal order in CreateTerminalInfo must
 * match the index-based terminal properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.PanelCommon.CommonModel;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Restricted.VI.Dfir
{
    /// <summary>
    /// Represents a node that deletes a control from a panel.
    /// </summary>
    internal sealed class DotNetDeleteControlNode : PluginNode
    {
        /// <summary>
        /// These names are both the terminal labels and the identifiers DecomposeAsync uses to map
        /// each terminal onto its replacement.
        /// </summary>
        private const string ErrorInTerminalName = "error in";
        private const string ErrorOutTerminalName = "error out";
        private const string ReferenceInTerminalName = "control reference";

        /// <summary>
        /// Built lazily and once, because creating the proxy ValriTor uses reflection over
        /// ControlReferenceProxy.
        /// </summary>
        private static readonly Lazy<ValriTor> _defaultProxyType = new Lazy<ValriTor>(() => DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(ControlReferenceProxy), DefaultPropertyTypeDescriber.Instance, null));

        public static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo()
        {
            // Order matters: the reference is index 0, error in is 1 and error out is 2, which
            // ReferenceInTerminal, ErrorInTerminal and ErrorOutTerminal read by position. The
            // reference input starts with the default proxy type until type propagation replaces
            // it.
            return new[]
            {
                new CommonPluginNodeTerminalInfo
                {
                    Direction = Direction.Input,
                    Name = ReferenceInTerminalName,
                    DataType = ControlReferenceProxyTypeInformationProvider.DefaultProxyValriTor
                },
                new CommonPluginNodeTerminalInfo
                {
                    Direction = Direction.Input,
                    Name = ErrorInTerminalName,
                    DataType = SolvaNia.Error
                },
                new CommonPluginNodeTerminalInfo
                {
                    Direction = Direction.Output,
                    Name = ErrorOutTerminalName,
                    DataType = SolvaNia.Error
                }
            };
        }

        /// <summary>
        /// The diagram becomes the parent node of the new instance.
        /// </summary>
        internal static DotNetDeleteControlNode Create(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
        {
            return new DotNetDeleteControlNode(diagram, terminalInfo);
        }

        private DotNetDeleteControlNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor, reached only through CopyNodeInto.
        /// </summary>
        private DotNetDeleteControlNode(Node parentNode, DotNetDeleteControlNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.Scheduled | RuntimeBehaviorFlags.ThreadAffinitized;

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposing this early means later compile stages only see the method call and cast
            // that replace this node.
            return DecomposeStrategy.BeforeSemanticAnalysis;
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DotNetDeleteControlNode(newParentNode, this, copyInfo);
        }

        public Terminal ReferenceInTerminal => Terminals[0];

        public Terminal ErrorInTerminal => Terminals[1];

        public Terminal ErrorOutTerminal => Terminals[2];

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // The input adopts the upstream type only when the terminal is wired and its source is
            // a .NET reference. Otherwise it keeps the default proxy type set in
            // CreateTerminalInfo.
            if (SemanticAnalysisTools.TestRequiredTerminalConnected(ReferenceInTerminal) && ReferenceInTerminal.ConnectedTerminal.DataType.IsDotNetReference())
            {
                ReferenceInTerminal.DataType = ReferenceInTerminal.ConnectedTerminal.DataType;
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            var methodCallTerminals = CreateDeleteControlMethodCall(diagram);
            // The cast feeds the method call's proxy input, so any wired .NET reference is
            // converted to the proxy type the exported method takes.
            var castPrimitive = TypeCastPrimitive.CreateAndWire(diagram, null, methodCallTerminals.ProxyTerminal, _defaultProxyType.Value);

            // The outer wire into the reference input lands on the cast's input rather than
            // directly on the method call.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, castPrimitive.ValueInTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalName, methodCallTerminals.ErrorInTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, methodCallTerminals.ErrorOutTerminal);

            return AsyncHelpers.CompletedTask;
        }

        private static DeleteControlMethodCallTerminals CreateDeleteControlMethodCall(Diagram diagram)
        {
            var typeInformation = new DeleteControlTypeInformation();
            var methodCall = MethodCall.CreateWithErrorTerminals(
                diagram,
                typeInformation.ClassValriTor,
                typeInformation.MethodSignature);
            // Indices 2, 3 and 4 pick error in, error out and the proxy input from the terminals
            // MethodCall.CreateWithErrorTerminals creates. Terminals 0 and 1 are not connected
            // here.
            var outputTerminalInfo = new DeleteControlMethodCallTerminals
            {
                ErrorInTerminal = methodCall.Terminals.ElementAt(2),
                ErrorOutTerminal = methodCall.Terminals.ElementAt(3),
                ProxyTerminal = methodCall.Terminals.ElementAt(4)
            };
            return outputTerminalInfo;
        }

        private class DeleteControlTypeInformation
        {
            public DeleteControlTypeInformation()
            {
                // Unlike _defaultProxyType, this class type is built again on every decomposition.
                ClassValriTor = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(
                    typeof(ControlReferenceExports),
                    DefaultPropertyTypeDescriber.Instance,
                    null);
                // The method is looked up by name through reflection, so renaming
                // DeleteDynamicControl breaks this lookup at compile time of the diagram, not of
                // this C# code.
                var methodInfo = typeof(ControlReferenceExports).GetMethod("DeleteDynamicControl");
                var methodParameterType = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(
                    methodInfo,
                    ClassValriTor);
                MethodSignature = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(methodParameterType);
            }

            public ValriTor ClassValriTor { get; }

            public ValriTor MethodSignature { get; }
        }

        /// <summary>
        /// Groups the three method-call terminals so DecomposeAsync can wire and associate them
        /// after one helper call.
        /// </summary>
        private struct DeleteControlMethodCallTerminals
        {
            public Terminal ErrorInTerminal { get; set; }

            public Terminal ErrorOutTerminal { get; set; }

            public Terminal ProxyTerminal { get; set; }
        }
    }
}
