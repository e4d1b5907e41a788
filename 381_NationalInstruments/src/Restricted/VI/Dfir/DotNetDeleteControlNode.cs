using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Restricted.VI.Dfir
{
    /// <summary>Implements contents of .NET Delete Control.</summary>
    internal sealed class DotNetDeleteControlNode : PluginNode
    {
        /// <summary>Creates a DotNetDeleteControlNode object.</summary>
        /// <param name="terminalInfo">Array of terminal descriptions.</param>
        internal static DotNetDeleteControlNode Create(PluginNodeTerminalInfo terminalInfo)
        {
            return new DotNetDeleteControlNode(null, terminalInfo);
        }

        /// <summary>Initializes a new instance of the <see cref="DotNetDeleteControlNode"/> class.</summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="terminalInfo">Array of terminal descriptions.</param>
        private DotNetDeleteControlNode(Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="DotNetDeleteControlNode"/> class.</summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="nodeToCopy">Node to copy.</param>
        /// <param name="nodeCopyInfo">Copy information.</param>
        private DotNetDeleteControlNode(Node parentNode, DotNetDeleteControlNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposition is delayed so that type propagation can first fix the reference type
            // used by the cast in DecomposeAsync.
            return DecomposeStrategy.Late;
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DotNetDeleteControlNode(newParentNode, this, copyInfo);
        }

        /// <summary>Gets a terminal for the input control reference.</summary>
        public Terminal ControlInTerminal
        {
            get
            {
                // The terminal order is fixed: 0 control reference, 1 error in, 2 error out; the
                // terminal info passed to Create must match it.
                return Terminals[0];
            }
        }

        /// <summary>Gets the terminal for the node error in (this is only populated if a pass-through node is used.</summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>Gets the terminal for the node error out (this is only populated if a pass-through node is used.</summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            Terminal controlInTerminal = ControlInTerminal;
            // The incoming type is copied only when a wire is connected and carries a .NET
            // reference type.
            if (SemanticAnalysisTools.TestRequiredTerminalConnected(controlInTerminal) && controlInTerminal.ConnectedTerminal.DataType.IsDotNetRefnum())
            {
                ValriTor dataType = controlInTerminal.ConnectedTerminal.DataType;
                controlInTerminal.DataType = dataType;
                ErrorInTerminal.DataType = PFTypes.Error;
                ErrorOutTerminal.DataType = PFTypes.Error;
            }
            else
            {
                // If not, the terminals get default types so that later passes still see typed
                // terminals.
                ErrorInTerminal.DataType = PFTypes.Error;
                ErrorOutTerminal.DataType = PFTypes.Error;
                controlInTerminal.DataType = DefaultProxyType.Value;
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            Terminal proxyTerminal;
            Terminal errorInTerminal;
            Terminal errorTerminal;

            CreateDeleteControlMethodCall(diagram, out proxyTerminal, out errorInTerminal, out errorTerminal);

            // The cast turns whatever reference type came in into the proxy type the method
            // expects, so any accepted .NET reference can feed it.
            var typeCast = TypeCastPrimitive.CreateAndWire(diagram, null, proxyTerminal, DefaultProxyType.Value);

            // These names must match the terminal names of the node being decomposed, or its wires
            // are not carried over.
            terminalAssociator.AssociateTerminalByName("control reference", typeCast.XTerminal);
            terminalAssociator.AssociateTerminalByName("error in", errorInTerminal);
            terminalAssociator.AssociateTerminalByName("error out", errorTerminal);

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>Creates the 'Delete Control' .NET method call.</summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="proxyTerminal">Output of the method call.</param>
        /// <param name="errorInTerminal">Error in terminal.</param>
        /// <param name="errorTerminal">Error out terminal.</param>
        private void CreateDeleteControlMethodCall(Diagram diagram, out Terminal proxyTerminal, out Terminal errorInTerminal, out Terminal errorTerminal)
        {
            DeleteControlTypeInformation typeInformation = new DeleteControlTypeInformation();

            // Create 'Delete Control' method call and its auxiliary nodes
            var methodCall = MethodCall.CreateWithErrorTerminals(
                diagram,
                typeInformation.ClassValriTor, 
                typeInformation.MethodSignature);

            // Connect the input terminals of the node
            proxyTerminal = methodCall.Terminals.ElementAt(4);
            // The indexes depend on the terminal layout of CreateWithErrorTerminals for this
            // signature: 2 error in, 3 error out, 4 the proxy argument.
            errorInTerminal = methodCall.Terminals.ElementAt(2);
            errorTerminal = methodCall.Terminals.ElementAt(3);
        }

        /// <summary>Contains type information about the ControlReferenceExports class.</summary>
        private class DeleteControlTypeInformation
        {
            /// <summary>Cached ControlReferenceExports class NI type.</summary>
            private ValriTor _classValriTor;

            /// <summary>Cached DeleteDynamicControl method NI type.</summary>
            private ValriTor _methodValriTor;

            /// <summary>Cached DeleteDynamicControl method signature.</summary>
            private ValriTor _methodSignature;

            /// <summary>Initializes type information about the ControlReferenceExports class.</summary>
            private void Init()
            {
                // The three types are computed together on first use, and an unset class type
                // means none of them has been filled.
                if (_classValriTor.IsUnset())
                {
                    _classValriTor = typeof(ControlReferenceExports).ConvertDotNetTypeToValriTorDeprecated();
                    _methodValriTor = typeof(ControlReferenceExports).GetMethod("DeleteDynamicControl").ConvertDotNetMethodInfoToValriTorDeprecated(ClassValriTor);
                    // The mark stops the new call from being decomposed again.
                    _methodSignature = _methodValriTor.AddDoesNotImplementMocCompilerAttribute();
                }
            }

            /// <summary>Gets an ValriTor for the ControlReferenceExports class.</summary>
            public ValriTor ClassValriTor
            {
                get
                {
                    Init();
                    return _classValriTor;
                }
            }

            /// <summary>Gets an ValriTor for the DeleteDynamicControl method.</summary>
            public ValriTor MethodValriTor
            {
                get
                {
                    Init();
                    return _methodValriTor;
                }
            }

            /// <summary>Gets an ValriTor for the DeleteDynamicControl method. It is the same as MethodValriTor, 
            /// but has DoesNotImplementMocAttribute to prevent decomposition from occurring again.</summary>
            public ValriTor MethodSignature
            {
                get
                {
                    Init();
                    return _methodSignature;
                }
            }
        }

        /// <summary>Note not use this type everywhere because in some cases it is from LabVIEW.dll</summary>
        private static Lazy<ValriTor> DefaultProxyType = new Lazy<ValriTor>(() => typeof(ControlReferenceProxy).ConvertDotNetTypeToValriTorDeprecated());
    }
}
