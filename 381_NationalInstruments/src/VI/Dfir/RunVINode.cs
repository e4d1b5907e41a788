using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A dataflow node representing the NCGRunVI built-in VI.
    /// </summary>
    /// <remarks>See "Programmatically Control VIs Through References" section in LabVIEW helper for full details of this VI.</remarks>
    public sealed class RunVINode : PluginNode
    {
        /// <summary>
        /// The terminal name fo the error out terminal
        /// </summary>
        public static readonly string ErrorOutTerminalName = LocalizationHelpers.NotLocalized("error out");

        /// <summary>
        /// The terminal name of the reference out terminal
        /// </summary>
        public static readonly string ReferenceOutTerminalName = LocalizationHelpers.NotLocalized("reference out");

        /// <summary>
        /// The terminal name of the Error in terminal
        /// </summary>
        public static readonly string ErrorInTerminalName = LocalizationHelpers.NotLocalized("error in");

        /// <summary>
        /// The terminal name of the reference in terminal
        /// </summary>
        public static readonly string ReferenceInTerminalName = LocalizationHelpers.NotLocalized("reference in");

        /// <summary>
        /// The terminal name of the wait until done terminal
        /// </summary>
        public static readonly string WaitUntilDoneTerminalName = LocalizationHelpers.NotLocalized("wait until done");

        /// <summary>
        /// The terminal name of the auto dispose terminal
        /// </summary>
        public static readonly string AutoDisposeTerminalName = LocalizationHelpers.NotLocalized("auto dispose");

        /// <summary>
        /// Plugin node constructor used for creating a new run VI node
        /// </summary>
        /// <param name="parentDiagram">Diagram to contain this node.  Must not be null.</param>
        RunVINode(Diagram parentDiagram)
            : base(parentDiagram, FormPluginNodeTerminalInfo())
        {
        }

        /// <summary>
        /// Lets a caller supply its own terminal layout instead of the fixed one built by
        /// FormPluginNodeTerminalInfo.
        /// </summary>
        RunVINode(Diagram parentDiagram, PluginNodeTerminalInfo terminalInfo)
            : base(parentDiagram, terminalInfo)
        {
        }

        /// <summary>
        /// Creates a run VI node.
        /// </summary>
        /// <param name="diagram">The diagram in which to construct the node.</param>
        public static RunVINode Create(Diagram diagram)
        {
            return new RunVINode(diagram);
        }

        private static PluginNodeTerminalInfo FormPluginNodeTerminalInfo()
        {
            // Terminals are looked up by name elsewhere, so these names must match the accessors
            // and the terminal associator calls; only reference in is marked Required.
            List<CommonPluginNodeTerminalInfo> terminals = new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo
                {
                    DataType = PFTypes.Error,
                    Direction = Direction.Output,
                    Name = ErrorOutTerminalName,
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = DfirTypes.VIRefnum,
                    Direction = Direction.Output,
                    Name = ReferenceOutTerminalName
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = PFTypes.Error,
                    Direction = Direction.Input,
                    Name = ErrorInTerminalName
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = PFTypes.Boolean,
                    Direction = Direction.Input,
                    Name = AutoDisposeTerminalName
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = PFTypes.Boolean,
                    Direction = Direction.Input,
                    Name = WaitUntilDoneTerminalName
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = DfirTypes.VIRefnum,
                    Direction = Direction.Input,
                    Name = ReferenceInTerminalName,
                    Usage = TerminalUsage.Required,
                }
            };
            return new PluginNodeTerminalInfo(terminals);
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.AlwaysDecompose;

        /// <summary>
        /// Copy constructor used by CopyNodeInto so a copied node keeps its terminals.
        /// </summary>
        private RunVINode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
            base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Gets the error out <see cref="Terminal"/>.
        /// </summary>
        public Terminal ErrorOutTerminal => GetTerminalByName(ErrorOutTerminalName);
        
        /// <summary>
        /// Gets the error in <see cref="Terminal"/>.
        /// </summary>
        public Terminal ErrorInTerminal => GetTerminalByName(ErrorInTerminalName);

        /// <summary>
        /// Gets the reference out <see cref="Terminal"/>.
        /// </summary>
        public Terminal ReferenceOutTerminal => GetTerminalByName(ReferenceOutTerminalName);

        /// <summary>
        /// Gets the reference in <see cref="Terminal"/>.
        /// </summary>
        public Terminal ReferenceInTerminal => GetTerminalByName(ReferenceInTerminalName);

        /// <summary>
        /// Gets the wait until done <see cref="Terminal"/>.
        /// </summary>
        public Terminal WaitUntilDoneTerminal => GetTerminalByName(WaitUntilDoneTerminalName);

        /// <summary>
        /// Gets the auto dispose refnum <see cref="Terminal"/>.
        /// </summary>
        public Terminal AutoDisposeTerminal => GetTerminalByName(AutoDisposeTerminalName);

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RunVINode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // The node has no direct code generation of its own; it is always replaced by the
            // native calls built in DecomposeAsync.
            return DecomposeStrategy.Always;
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // The returned task is not awaited; the code relies on the base completing its work
            // synchronously.
            base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Only a strictly typed VI refnum is propagated; any other connected type leaves the
            // generic VIRefnum types in place so reference out mirrors reference in.
            if (ReferenceInTerminal.IsConnected && ReferenceInTerminal.ConnectedTerminal.DataType.IsStrictVIRefnum())
            {
                ReferenceInTerminal.DataType = ReferenceInTerminal.ConnectedTerminal.DataType;
                ReferenceOutTerminal.DataType = ReferenceInTerminal.DataType;
            }
            return AsyncHelpers.CompletedTask;
        }

        private void HandleOutputTerminals(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
        {
            var diagram = methodCall.ParentDiagram;

            if (ReferenceOutTerminal.IsConnected)
            {
                // The native call works with a UInt32 reference, so it is cast back to the refnum
                // type the user wired.
                var typeCastPrimitiveReferenceOut = TypeCastPrimitive.CreateAndWire(diagram, methodCall.GetTerminalByName("vi reference out"), null, ReferenceOutTerminal.DataType);
                terminalAssociator.AssociateTerminalByName(ReferenceOutTerminal.Name, typeCastPrimitiveReferenceOut.TypecastTerminal);
            }

            // NCGRunVI returns its occurrence as a UInt32; the cast is needed before it can feed
            // Wait On Occurrence.
            var typeCastReturnedUInt32ToOccurrence = TypeCastPrimitive.CreateAndWire(diagram, methodCall.GetTerminalByName("return"), null, PFTypes.Occurrence);
            CreateEpilogToRetrieveError(methodCall, terminalAssociator, typeCastReturnedUInt32ToOccurrence);
        }

        /// <summary>
        /// Creates epilog to get error.
        /// Essentially, we are creating a case structure which will check wether VI has a synchronize occurrence or not.
        /// If VI has a synchronize occurrence then we will wait for that and retreive error from that.
        /// This ensures that the VI has completed execution before checking for error.
        /// </summary>
        /// <param name="methodCall">The boundary method call node</param>
        /// <param name="terminalAssociator">The terminal associator.</param>
        /// <param name="typeCastToOccurrencePrimitive">Primitive used for retrieving occurence data from the VI </param> 
        private void CreateEpilogToRetrieveError(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator, TypeCastPrimitive typeCastToOccurrencePrimitive)
        {
            // Builds the error path: a nonzero return means the VI has an occurrence to wait on
            // before its error can be read; zero means only the launch call's own error applies.
            var mainDiagram = methodCall.ParentDiagram;

            // Construct a Case structure with two cases. The comparison input is connected to the returned occurrence.
            // If the value is zero, the second case is executed and the error of the method call is passed out,
            // otherwise the first case waits for the VI and retrieves its error.
            var retrieveErrorCase = CaseStructure.Create(mainDiagram);
            var noErrorDiagram = retrieveErrorCase.Diagrams.First();
            var retrieveErrorDiagram = retrieveErrorCase.CreateDiagram();
            WiringHelpers.WireTogether(methodCall.GetTerminalByName("return"), retrieveErrorCase.Selector.GetOuterTerminal(0));
            // Diagram 0 is both the default and the value 1 case, so any nonzero occurrence other
            // than zero takes the waiting path.
            retrieveErrorCase.Selector.DefaultDiagramIndex = 0;

            // There's only one element in the range
            retrieveErrorCase.Selector.CreateRange(retrieveErrorCase.Selector.DefaultDiagramIndex, DataRange.CreateSingleValueRange(1));
            // Only an exact zero selects the diagram that passes out the launch call's error
            // unchanged.
            retrieveErrorCase.Selector.CreateRange(retrieveErrorDiagram.Index, DataRange.CreateSingleValueRange(0));

            // In the default case we need to wait on the occurrence based on the VI server call's returned occurrence. 
            var waitOccurrencePrim = WaitOnOccurrencePrimitive.Create(noErrorDiagram);
            waitOccurrencePrim.OccurrenceTerminal.DataType = PFTypes.Occurrence;
            WiringHelpers.WireTogether(typeCastToOccurrencePrimitive.TypecastTerminal, waitOccurrencePrim.OccurrenceTerminal);
            Constant falseConstant = Constant.Create(noErrorDiagram, false, PFTypes.Boolean);
            // Passing false for ignore previous makes the wait return if the occurrence already
            // fired before it started waiting.
            WiringHelpers.WireTogether(falseConstant.OutputTerminal, waitOccurrencePrim.IgnorePreviousTerminal);

            // We create a native function call to retrieve the error from the VI and embed in this nested diagram
            var retrieveErrorMethodCall = CreateRetrieveErrorNativeMethodCall(noErrorDiagram);
            // The retrieve call receives the raw UInt32 occurrence, not the cast value used by the
            // wait.
            WiringHelpers.WireTogether(methodCall.GetTerminalByName("return"), retrieveErrorMethodCall.GetTerminalByName("occurrence"));

            // Wire the wait on occurrence to our native function 
            Node.CreateOrderConnection(waitOccurrencePrim, retrieveErrorMethodCall);

            // We provide a default error value to the call node.
            Constant defaultErrorValue = Constant.Create(noErrorDiagram, PFTypes.Error.CreateDefaultValue(), PFTypes.Error);
            // The retrieve call is seeded with a default error so its error output carries a value
            // even with no upstream error.
            WiringHelpers.WireTogether(defaultErrorValue.OutputTerminal, retrieveErrorMethodCall.ErrorInputTerminal);

            // We create a tunnel to pop our error out of the nested case structure 
            var retrieveErrorTunnel = retrieveErrorCase.CreateTunnel(Direction.Output, TunnelMode.Normal, PFTypes.Error, PFTypes.Error);

            // Both the error input terminal and the named Error in parameter are fed the same
            // default, because they are separate terminals on the method call.
            WiringHelpers.WireTogether(defaultErrorValue.OutputTerminal, retrieveErrorMethodCall.GetTerminalByName("Error in"));
            // Create Merge nodes
            var retrieveErrorCaseErrorMerge = MergeErrorsNode.Create(noErrorDiagram, 2);
            retrieveErrorCaseErrorMerge.ErrorInTerminal.DataType = PFTypes.Error;
            retrieveErrorCaseErrorMerge.ErrorInTerminals.Last().DataType = PFTypes.Error;
            WiringHelpers.WireTogether(retrieveErrorMethodCall.ErrorOutputTerminal, retrieveErrorCaseErrorMerge.ErrorInTerminals.First());
            WiringHelpers.WireTogether(retrieveErrorMethodCall.GetTerminalByName("Error out"), retrieveErrorCaseErrorMerge.ErrorInTerminals.Last());
            WiringHelpers.WireTogether(retrieveErrorCaseErrorMerge.ErrorOutTerminal, retrieveErrorTunnel.GetInnerTerminal(noErrorDiagram.Index));
            // The no-occurrence case merges the launch call's two error outputs in the same way as
            // the waiting case.
            var mainDiagramMergeErrors = MergeErrorsNode.Create(mainDiagram, 2);
            mainDiagramMergeErrors.ErrorInTerminal.DataType = PFTypes.Error;
            mainDiagramMergeErrors.ErrorInTerminals.Last().DataType = PFTypes.Error;
            WiringHelpers.WireTogether(methodCall.ErrorOutputTerminal, mainDiagramMergeErrors.ErrorInTerminals.First());
            WiringHelpers.WireTogether(methodCall.GetTerminalByName("Error out"), mainDiagramMergeErrors.ErrorInTerminals.Last());
            WiringHelpers.WireTogether(mainDiagramMergeErrors.ErrorOutTerminal, retrieveErrorTunnel.GetInnerTerminal(retrieveErrorDiagram.Index));
            // Error out of the node is taken from the case structure, so it always reflects
            // whichever case ran.
            terminalAssociator.AssociateTerminalByName(ErrorOutTerminal.Name, retrieveErrorTunnel.GetOuterTerminal());
        }

        /// <summary>
        /// Creates a native method to retreive error from the VI.
        /// </summary>
        /// <param name="diagram">The diagram</param>
        /// <returns>Native method call with error shortCircuitRequest terminals added</returns>
        private MethodCall CreateRetrieveErrorNativeMethodCall(Diagram diagram)
        {
            // Occurrence and Error
            var retieveErrorTypeBuilder = new NativeMethodTypeBuilder("LabVIEW", "NCGRetrieveVIServerMethodError", System.Runtime.InteropServices.CallingConvention.Cdecl);

            // We require thread restriciton here because NCGRetrieveVIServerMethodError is for the UI thread only.
            // A node is only capable of having one thread restriction, so we require this node to run on the UI thread. 
            retieveErrorTypeBuilder.ThreadingRestriction = DataTypes.NativeMethodThreadingRestriction.UIThreadOnly;

            // Returns nothing; the result is written through the Error handle parameter.
            retieveErrorTypeBuilder.ReturnType = DataTypes.PFTypes.Void;
            // The occurrence is an input only, matching the UInt32 returned by NCGRunVI.
            retieveErrorTypeBuilder.AddParameter(DataTypes.PFTypes.UInt32, "occurrence", DataTypes.NIParameterPassingRule.Required, DataTypes.NIParameterPassingRule.NotAllowed);
            retieveErrorTypeBuilder.AddParameter(DataTypes.NativeMethodParameterType.AdaptToTypePointerToHandle, "Error",
                DataTypes.NIParameterPassingRule.Required, DataTypes.NIParameterPassingRule.Optional);

            // CreateWithErrorTerminals adds the error input and output terminals used alongside
            // the named Error parameter.
            var retrieveErrorMethodCall = MethodCall.CreateWithErrorTerminals(diagram, retieveErrorTypeBuilder.CreateNativeMethodType(), ExtendedQualifiedName.Empty);
            return retrieveErrorMethodCall;
        }

        /// <summary>
        /// Maps the node's user-facing inputs onto the NCGRunVI parameters, supplying defaults for
        /// optional booleans.
        /// </summary>
        private void HandleInputTerminals(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
        {
            var diagram = methodCall.ParentDiagram;
            var viRefNumTerminal = methodCall.GetTerminalByName("vi reference in");
            var errorInMethodCallTerminal = methodCall.GetTerminalByName("Error in");
            var autoReleaseTerminal = methodCall.GetTerminalByName("autoReleaseRef");
            var waitTerminal = methodCall.GetTerminalByName("wait in");

            // We need to hookup a default error value in addition to associating our error in terminal, beacuse the method call is
            // going to be cast up as an error terminal to use as the error wire sources. We need to ensure that there is a value to pass through
            Constant defaultErrorConstant = Constant.Create(diagram, PFTypes.Error.CreateDefaultValue(), PFTypes.Error);
            WiringHelpers.WireTogether(defaultErrorConstant.OutputTerminal, errorInMethodCallTerminal);
            // The user's error in feeds the method call's error input terminal, separate from the
            // defaulted Error parameter.
            terminalAssociator.AssociateTerminalByName(ErrorInTerminal.Name, methodCall.ErrorInputTerminal);

            // We take the value of VI reference in which should be either an untyped reference or a VI reference, and we need to cast that to a UInt32.
            var typeCastPrimitive = TypeCastPrimitive.CreateAndWire(diagram, null, viRefNumTerminal, PFTypes.UInt32);
            // The user's reference enters through the cast's X terminal; the native call sees it
            // only as a UInt32.
            terminalAssociator.AssociateTerminalByName(ReferenceInTerminal.Name, typeCastPrimitive.XTerminal);

            // If the auto dispose terminal is unconnected, then it is fed in a default value of false.
            if (AutoDisposeTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByName(AutoDisposeTerminal.Name, autoReleaseTerminal);
            }
            else
            {
                Constant constantFalse = Constant.Create(diagram, false, PFTypes.Boolean);
                // The generated constant is tagged with this node's source model ids so
                // diagnostics map back to the RunVINode.
                constantFalse.SetSourceModelId(SourceModelIds);
                WiringHelpers.WireTogether(constantFalse.OutputTerminal, autoReleaseTerminal);
            }

            // If the wait until done terminal is unconnected, then it is fed in a default value of false.
            if (WaitUntilDoneTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByName(WaitUntilDoneTerminal.Name, waitTerminal);
            }
            else
            {
                Constant constantFalse = Constant.Create(diagram, false, PFTypes.Boolean);
                // Same default as auto dispose: an unwired wait until done means the call does not
                // wait.
                constantFalse.SetSourceModelId(SourceModelIds);
                WiringHelpers.WireTogether(constantFalse.OutputTerminal, waitTerminal);
            }
        }

        /// <summary>
        /// Creates a native method to communicate with the VIServer.
        /// </summary>
        /// <param name="diagram">The diagram</param>
        /// <returns>Native method call with error shortCircuitRequest terminals added</returns>
        private MethodCall CreateRunVINativeMethodCall(Diagram diagram)
        {
            // Inputs: vi reference, wait, autoReleaseRef and Error in
            var runVITypeBuilder = new NativeMethodTypeBuilder("LabVIEW", "NCGRunVI", System.Runtime.InteropServices.CallingConvention.Cdecl)
            {
                ThreadingRestriction = DataTypes.NativeMethodThreadingRestriction.None, // This native method doesn't require running on a specific thread
                ReturnType = DataTypes.PFTypes.UInt32,
            };
            // The reference is a UInt32 so both untyped and VI refnums can be passed after a type
            // cast.
            runVITypeBuilder.AddParameter(DataTypes.PFTypes.UInt32, "vi reference", DataTypes.NIParameterPassingRule.Required, DataTypes.NIParameterPassingRule.Recommended);
            runVITypeBuilder.AddParameter(DataTypes.PFTypes.Boolean, "wait", DataTypes.NIParameterPassingRule.Required, DataTypes.NIParameterPassingRule.Optional);
            runVITypeBuilder.AddParameter(DataTypes.PFTypes.Boolean, "autoReleaseRef", DataTypes.NIParameterPassingRule.Required, DataTypes.NIParameterPassingRule.NotAllowed);
            runVITypeBuilder.AddParameter(DataTypes.NativeMethodParameterType.AdaptToTypePointerToHandle, "Error",
                DataTypes.NIParameterPassingRule.Required, DataTypes.NIParameterPassingRule.Optional);

            // The UInt32 return carries the occurrence used by the epilog to wait for and fetch
            // the VI's error.
            var methodCall = MethodCall.CreateWithErrorTerminals(diagram, runVITypeBuilder.CreateNativeMethodType(), ExtendedQualifiedName.Empty);
            return methodCall;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The call must exist before inputs and outputs are wired; inputs are handled first,
            // and the output step adds the error epilog around the call.
            MethodCall methodCall = CreateRunVINativeMethodCall(diagram);
            HandleInputTerminals(methodCall, terminalAssociator);
            HandleOutputTerminals(methodCall, terminalAssociator);
            return AsyncHelpers.CompletedTask;
        }
    }
}
