/*
 * Represents an Open VI Reference operation on the dataflow diagram and lowers it into a native
 * call. The node carries six terminals fixed by the static table, plus a call-option enum and a
 * simultaneous-calls flag that the constructors and the copy path carry along together. Type
 * propagation flags targets other than the native desktop target and gives the VI reference output
 * the type of the type specifier input. Decomposition always runs and replaces the node with a
 * call to NCGOpenVIReferenceFromVIExecution. It wires in constants, type casts, a runtime type
 * node and an error merge, so each outer terminal maps to its counterpart in the new subgraph.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using NationalInstruments.Dfir;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// This is the node that is produced from an Open VI Reference invoke node.
    /// </summary>
    public sealed class OpenVIReferenceNode : PluginNode
    {
        /// <summary>
        /// Describes the terminals on this node.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        {
            new TypeSpecificTerminalData("error out", 0, 4,
                false, true, false,
                false, false, false, false,
                PFTypes.Error),
            new TypeSpecificTerminalData("vi reference", 3, 0,
                false, true, false,
                false, false, false, false,
                DfirTypes.VIRefnum),
            new TypeSpecificTerminalData("type specifier VI reference", 7, 0,
                true, true, false,
                false, false, false, false,
                DfirTypes.VIRefnum),
            new TypeSpecificTerminalData("error in", 8, 0,
                true, true, false,
                false, false, true, false,
                PFTypes.Error),
            new TypeSpecificTerminalData("vi name", 10, 0,
                true, false, true,
                false, false, false, false,
                PFTypes.String),
            new TypeSpecificTerminalData("component reference", 11, 0,
                true, true, false,
                false, false, false, false,
                VITypes.ComponentRefnum)
        };

        /// <summary>
        /// Set on the node during type propagation when the target kind is not the native desktop
        /// target; propagation still goes on afterwards.
        /// </summary>
        public static readonly DfirMessage InvalidTarget = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic,
            VIUserMessage.OpenVIReferenceTargetUnsupported);

        /// <summary>
        /// Passed in through Create and kept by copies. When set, decomposition ORs the value 64
        /// into the options constant.
        /// </summary>
        private bool _enableSimultaneousCallsOnReentrantVIs;

        /// OpenVIReference node option flags
        private OpenVIReferenceNodeCallOption Options { get; }

        /// <summary>
        /// Constructor - use <see cref="Create(Diagram,OpenVIReferenceNodeCallOption,bool)"/> instead.
        /// </summary>
        private OpenVIReferenceNode(Diagram diagram, OpenVIReferenceNodeCallOption callOptionsFlag, bool enableSimultaneousCallsFlag) :
            base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
            // Terminal indexes follow the order of the static table, which the terminal properties
            // below rely on.
            Options = callOptionsFlag;
            _enableSimultaneousCallsOnReentrantVIs = enableSimultaneousCallsFlag;
        }

        /// <summary>
        /// Constructor for copying the node into another diagram.
        /// </summary>
        private OpenVIReferenceNode(Diagram newParentDiagram, OpenVIReferenceNode nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Copies keep both settings, so a decomposed copy builds the same options constant as
            // the node it came from.
            Options = nodeToCopy.Options;
            _enableSimultaneousCallsOnReentrantVIs = nodeToCopy._enableSimultaneousCallsOnReentrantVIs;
        }

        /// <summary>
        /// Create a new Open VI Reference node.
        /// </summary>
        /// <param name="diagram">The diagram to add the created node to.</param>
        /// <param name="callOptions">whether the vi reference should be synchronous, asynchronous without wait, or asynchronous with wait</param>
        /// <param name="enableSimultaneousCalls">whether the vi should be run reentrant</param>
        /// <returns>The created node.</returns>
        public static OpenVIReferenceNode Create(Diagram diagram, OpenVIReferenceNodeCallOption callOptions,
            bool enableSimultaneousCalls)
        {
            return new OpenVIReferenceNode(diagram, callOptions, enableSimultaneousCalls);
        }

        public static OpenVIReferenceNode Create(Diagram diagram)
        {
            // The short overload defaults to a synchronous call with simultaneous calls off, which
            // yields an options value of 8 at decomposition.
            return new OpenVIReferenceNode(diagram, OpenVIReferenceNodeCallOption.SynchronousCall, false);
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.CreatesAReference;

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent is cast directly to Diagram, so copying into a parent of any other
            // node kind throws InvalidCastException.
            return new OpenVIReferenceNode((Diagram)newParentNode, this, copyInfo);
        }

        ///Quick access to this node's terminals
        /// <summary><see cref="Terminal"/> representing the error out output on this node.</summary>
        public Terminal ErrorOutTerminal => Terminals[0];
        /// <summary><see cref="Terminal"/> representing the VI reference output on this node.</summary>
        public Terminal VIReferenceTerminal => Terminals[1];
        /// <summary><see cref="Terminal"/> representing the Type Specifier reference input on this node.</summary>
        public Terminal TypeSpecifierVIReferenceTerminal => Terminals[2];
        /// <summary><see cref="Terminal"/> representing the error in input on this node.</summary>
        public Terminal ErrorInTerminal => Terminals[3];
        /// <summary><see cref="Terminal"/> representing the VI name path input on this node.</summary>
        public Terminal VINameTerminal => Terminals[4];
        /// <summary><see cref="Terminal"/> representing the VI Component refnum input on this node.</summary>
        public Terminal ComponentReferenceTerminal => Terminals[5];

        /// <summary>
        /// Performs type propagation on this DFIR node.
        /// </summary>
        /// <param name="node">The node being executed.</param>
        /// <param name="typePropagationAccessor"><see cref="ITypePropagationAccessor"/></param>
        /// <param name="cancellationToken">
        /// A token to check periodically for cancellation signals. Call ThrowIfCancellationPending to trigger
        /// cancellation.
        /// </param>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The target kind is compared as an exact string. Any other target gets the error
            // message, but type propagation still runs to completion.
            if (typePropagationAccessor.Target.TargetKind != "NationalInstruments.Target.NativeDesktop")
            {
                DfirMessageHelper.SetDfirMessage(node, InvalidTarget);
            }
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The type specifier's type is pulled from its wire first, so the check below sees the
            // wired type.
            SemanticAnalysisTools.PullInputType(TypeSpecifierVIReferenceTerminal);
            // The condition reduces to "connected and a VI refnum". An unwired input, or one wired
            // with any other type, is reset to the generic VI refnum, so the output gets either
            // the wired VI refnum type or the generic one.
            if (!(TypeSpecifierVIReferenceTerminal.IsConnected &&
                (!TypeSpecifierVIReferenceTerminal.IsConnected || PFTypes.IsVIRefnum(TypeSpecifierVIReferenceTerminal.DataType))))
            {
                TypeSpecifierVIReferenceTerminal.DataType = DfirTypes.VIRefnum;
            }
            VIReferenceTerminal.DataType = TypeSpecifierVIReferenceTerminal.DataType;
        }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposed on every target.
            return DecomposeStrategy.Always;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Build Method Type
            var nativeMethodBuilder = new NativeMethodTypeBuilder("LabVIEW", "NCGOpenVIReferenceFromVIExecution", CallingConvention.Cdecl)
            {
                ThreadingRestriction = NativeMethodThreadingRestriction.ArbitraryThread,
                ReturnType = PFTypes.UInt32
            };

            // Parameters are declared in call order. The MethodCall terminals are later found by
            // these names, so renaming one here breaks the lookups below.
            nativeMethodBuilder.AddParameter(PFTypes.UInt32, "typeSpecifier", NIParameterPassingRule.InputOnly, NIParameterPassingRule.ByValue);
            nativeMethodBuilder.AddParameter(PFTypes.UInt32, "options", NIParameterPassingRule.InputOnly, NIParameterPassingRule.ByValue);
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.CString, "viName", NIParameterPassingRule.InputOnly, NIParameterPassingRule.ByValue);
            nativeMethodBuilder.AddParameter(PFTypes.UInt32, "componentReference", NIParameterPassingRule.InputOnly, NIParameterPassingRule.ByValue);
            // This parameter's terminals are looked up below as "error in" and "error out".
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "error", NIParameterPassingRule.InputOnly,
                NIParameterPassingRule.ByReference);

            var methodType = nativeMethodBuilder.CreateNativeMethodType();

            // The call gets its own error terminals besides the native error parameter; the two
            // error outputs are merged further down.
            var methodCall = MethodCall.CreateWithErrorTerminals(diagram, methodType, ExtendedQualifiedName.Empty);

            var viPathRefInTerminal = methodCall.GetTerminalByName("viName");
            var typeSpecifierTerminal = methodCall.GetTerminalByName("typeSpecifier");
            var optionsTerminal = methodCall.GetTerminalByName("options");
            var componentReferenceTerminal = methodCall.GetTerminalByName("componentReference");
            var errorTerminal = methodCall.GetTerminalByName("error in");

            // The outer VI name wire goes straight to the viName argument.
            terminalAssociator.AssociateTerminalByName(VINameTerminal.Name, viPathRefInTerminal);

            // This UInt32 constant has two roles: with a component wired it only supplies the
            // target type of the cast, and without one it becomes the argument itself.
            var componentConstant = Constant.Create(diagram, PFTypes.UInt32.CreateDefaultValue(), PFTypes.UInt32);
            if (ComponentReferenceTerminal.IsConnected)
            {
                // The wired component refnum is type cast to UInt32 so it can be passed by value.
                var typeCast = TypeCastPrimitive.Create(diagram);
                WiringHelpers.WireTogether(componentConstant.OutputTerminal, typeCast.TypeTerminal);

                terminalAssociator.AssociateTerminalByName(ComponentReferenceTerminal.Name, typeCast.XTerminal);

                WiringHelpers.WireTogether(typeCast.TypecastTerminal, componentReferenceTerminal);
            } else {
                // With no component wired, the constant is set to -1 converted to UInt32 instead
                // of the default value.
                componentConstant.SetValue(DataServices.ConvertData(-1, PFTypes.UInt32), PFTypes.UInt32);
                WiringHelpers.WireTogether(componentConstant.OutputTerminal, componentReferenceTerminal);
            }


            // The native error parameter starts from a default error value; the outer error in
            // goes to the call's own error input instead.
            var errorInConstant = Constant.Create(diagram, PFTypes.Error.CreateDefaultValue(), PFTypes.Error);
            WiringHelpers.WireTogether(errorInConstant.OutputTerminal, errorTerminal);

            // Create a merge errors node to merge the errors coming out of the MethodCall node.
            var mergeErrorsNode = MergeErrorsNode.Create(diagram, 2);
            // Two inputs, in this order: the call's own error output, then the output of the
            // native error parameter.
            WiringHelpers.WireTogether(methodCall.ErrorOutputTerminal, mergeErrorsNode.ErrorInTerminals.First());
            WiringHelpers.WireTogether(methodCall.GetTerminalByName("error out"), mergeErrorsNode.ErrorInTerminals.ElementAt(1));
            // The node's error out is served by the merge, so errors from either path reach the
            // outer wire.
            terminalAssociator.AssociateTerminalByName(ErrorOutTerminal.Name, mergeErrorsNode.ErrorOutTerminal);
            terminalAssociator.AssociateTerminalByName(ErrorInTerminal.Name, methodCall.ErrorInputTerminal);

            // Set Type Specifier input
            if (TypeSpecifierVIReferenceTerminal.IsConnected)
            {
                // A wired type specifier goes through GetRuntimeTmiNode, whose output is passed as
                // the UInt32 typeSpecifier argument.
                var runtimeTmiNode = GetRuntimeTmiNode.Create(diagram);
                WiringHelpers.WireTogether(runtimeTmiNode.RuntimeTmiTerminal, typeSpecifierTerminal);
                terminalAssociator.AssociateTerminalByName(TypeSpecifierVIReferenceTerminal.Name, runtimeTmiNode.TypeTerminal);
            }
            else
            {
                // With nothing wired, the default UInt32 value is passed instead.
                var typeSpecifierConstant = Constant.Create(diagram, PFTypes.UInt32.CreateDefaultValue(), PFTypes.UInt32);
                WiringHelpers.WireTogether(typeSpecifierConstant.OutputTerminal, typeSpecifierTerminal);
            }

            // Set options input
            uint options = 0u;
            // Options start at 0 and bits are ORed in: 64 for simultaneous calls, then one value
            // for the call option. For example, AsynchronousCallWithWait with simultaneous calls
            // gives 64 | 256 = 320.
            if (_enableSimultaneousCallsOnReentrantVIs)
            {
                options |= 64u;
            }

            // Any enum value other than the three listed adds nothing.
            switch (Options)
            {
                case OpenVIReferenceNodeCallOption.SynchronousCall:
                    options |= 8u;
                    break;
                case OpenVIReferenceNodeCallOption.AsynchronousCallWithoutWait:
                    options |= 128u;
                    break;
                case OpenVIReferenceNodeCallOption.AsynchronousCallWithWait:
                    options |= 256u;
                    break;
            }

            var optionsConstant = Constant.Create(diagram, options, PFTypes.UInt32);
            WiringHelpers.WireTogether(optionsConstant.OutputTerminal, optionsTerminal);

            // When the VI reference output is unwired, the native return value is left
            // unconnected.
            if (VIReferenceTerminal.IsConnected)
            {
                var typeCast = TypeCastPrimitive.Create(diagram);
                // The UInt32 return is type cast to the terminal's VI refnum type, with a
                // default-valued constant of that type as the cast's type input.
                WiringHelpers.WireTogether(methodCall.GetTerminalByName("return"), typeCast.XTerminal);
                typeCast.TypecastTerminal.DataType = VIReferenceTerminal.DataType;

                var typeSpecifierVIReferenceTypeConstant = Constant.Create(diagram, VIReferenceTerminal.DataType.CreateDefaultValue(),
                    VIReferenceTerminal.DataType);
                WiringHelpers.WireTogether(typeSpecifierVIReferenceTypeConstant.OutputTerminal, typeCast.TypeTerminal);
                terminalAssociator.AssociateTerminalByName(VIReferenceTerminal.Name, typeCast.TypecastTerminal);
            }

            // All wiring is done synchronously, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
    }
}
