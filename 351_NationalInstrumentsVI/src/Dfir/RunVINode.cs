/*
 * Defines a diagram node that runs a VI through a VI reference, and replaces itself with
 * lower-level nodes before semantic analysis. FormPluginNodeTerminalInfo fixes the node's six
 * named terminals. DoTypePropagationAsync copies a strict VI reference type from the incoming wire
 * onto both reference terminals. DecomposeAsync builds a native NCGRunVI call, then
 * HandleInputTerminals maps the node's inputs onto its parameters. HandleOutputTerminals then
 * casts the reference back and builds a case structure. That structure uses the call's return
 * value to decide whether to wait on an occurrence and fetch the error with a second native call,
 * or to merge the run call's own errors.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using static NationalInstruments.Dfir.WiringHelpers;
using NationalInstruments.VI.DataTypes;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Plugin node whose runtime behaviour is a method call; every terminal is found by name
    /// through GetTerminal, so the properties do not depend on terminal order.
    /// </summary>
    public sealed class RunVINode: PluginNode
    {
        /// <summary>
        /// Error out terminal name.
        /// </summary>
        public static readonly string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Reference out terminal name.
        /// </summary>
        public static readonly string ReferenceOutTerminalName = "reference out";

        /// <summary>
        /// Error in terminal name.
        /// </summary>
        public static readonly string ErrorInTerminalName = "error in";

        /// <summary>
        /// Reference in terminal name.
        /// </summary>
        public static readonly string ReferenceInTerminalName = "reference in";

        /// <summary>
        /// WaitUntilDone terminal name.
        /// </summary>
        public static readonly string WaitUntilDoneTerminalName = "wait until done";

        /// <summary>
        /// Auto dispose terminal name.
        /// </summary>
        public static readonly string AutoDisposeTerminalName = "auto dispose";

        #region Construction & Cloning
        /// <summary>
        /// Used by Create; the node starts with the default terminal set from
        /// FormPluginNodeTerminalInfo.
        /// </summary>
        private RunVINode(Diagram parentDiagram)
            : base(parentDiagram, FormPluginNodeTerminalInfo())
        {
        }

        private RunVINode(Diagram parentDiagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentDiagram, terminalInfo)
        {
        }

        /// <summary>
        /// Create a new RunVINode with the specified diagram.
        /// </summary>
        /// <param name="diagram">Diagram to create node in.</param>
        /// <returns>Created node with default properties.</returns>
        public static RunVINode Create(Diagram diagram)
        {
            return new RunVINode(diagram);
        }

        /// <summary>
        /// Builds the node's terminal list: two outputs (error out, reference out) and four inputs.
        /// Reference in is the only Required terminal; the rest are RuntimeRequiredIO.
        /// </summary>
        private static IReadOnlyList<CommonPluginNodeTerminalInfo> FormPluginNodeTerminalInfo()
        {
            return new CommonPluginNodeTerminalInfo[]
            {
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Output,
                    Name = ErrorOutTerminalName,
                    Usage = TerminalUsage.RuntimeRequiredIO
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = DfirTypes.VIReference,
                    Direction = Direction.Output,
                    Name = ReferenceOutTerminalName,
                    Usage = TerminalUsage.RuntimeRequiredIO
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Input,
                    Name = ErrorInTerminalName,
                    Usage = TerminalUsage.RuntimeRequiredIO
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Boolean,
                    Direction = Direction.Input,
                    Name = AutoDisposeTerminalName,
                    Usage = TerminalUsage.RuntimeRequiredIO
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Boolean,
                    Direction = Direction.Input,
                    Name = WaitUntilDoneTerminalName,
                    Usage = TerminalUsage.RuntimeRequiredIO
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = DfirTypes.VIReference,
                    Direction = Direction.Input,
                    Name = ReferenceInTerminalName,
                    Usage = TerminalUsage.Required
                }
            };
        }
        /// <summary>
        /// This node is a runtime method node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.MethodCall;

        /// <summary>
        /// Copy constructor reached only through CopyNodeInto, so copies keep their concrete
        /// RunVINode type.
        /// </summary>
        private RunVINode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        #endregion

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal => GetTerminal(ErrorOutTerminalName);

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal => GetTerminal(ErrorInTerminalName);

        /// <summary>
        /// Gets the VI reference out terminal.
        /// </summary>
        public Terminal ReferenceOutTerminal => GetTerminal(ReferenceOutTerminalName);

        /// <summary>
        /// Gets the VI reference in terminal.
        /// </summary>
        public Terminal ReferenceInTerminal => GetTerminal(ReferenceInTerminalName);

        /// <summary>
        /// WaitUntilDone terminal for this node.
        /// </summary>
        public Terminal WaitUntilDoneTerminal => GetTerminal(WaitUntilDoneTerminalName);

        /// <summary>
        /// AutoDispose terminal for this node.
        /// </summary>
        public Terminal AutoDisposeTerminal => GetTerminal(AutoDisposeTerminalName);
        #region Copy-Paste

        /// <summary>
        /// Copies the node into another parent.
        /// </summary>
        /// <param name="newParentNode">The new parent</param>
        /// <param name="copyInfo">The copy operation info</param>
        /// <returns>The new copied node</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RunVINode(newParentNode, this, copyInfo);
        }
        #endregion

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Whatever the target, the node is decomposed before semantic analysis, so later
            // stages see only the nodes DecomposeAsync creates.
            return DecomposeStrategy.BeforeSemanticAnalysis;
        }

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation runs first so that the reference override below has the final say.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // Only a wired reference whose source type is a strict VI reference overrides the
            // types; otherwise the terminals keep what base propagation gave them.
            if(ReferenceInTerminal.IsConnected && ReferenceInTerminal.ConnectedTerminal.DataType.IsStrictVIReference())
            {
                ReferenceInTerminal.DataType = ReferenceInTerminal.ConnectedTerminal.DataType;
                // Reference out mirrors reference in. HandleOutputTerminals later uses this type
                // as the target of the cast back from the native UInt32.
                ReferenceOutTerminal.DataType = ReferenceInTerminal.DataType;
            }
        }

        /// <summary>
        /// Maps the node's outputs onto the decomposed call: an optional cast for reference out,
        /// plus the error epilog built from the call's return value.
        /// </summary>
        private void HandleOutputTerminals(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
        {
            Diagram diagram = methodCall.ParentDiagram;
            // An unwired reference out creates no cast, so the native call's reference output is
            // left unused.
            if(ReferenceOutTerminal.IsConnected)
            {
                // Casts the output side of the by-reference "vi reference" parameter back to the
                // node's reference type, which may be a strict type from propagation. Downstream
                // wires are then moved onto the cast's output.
                var typeCastPrimitive = TypeCastPrimitive.CreateAndWire(diagram, methodCall.GetTerminal("vi reference out"), null, ReferenceOutTerminal.DataType);                
                terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminal.Identifier, typeCastPrimitive.ValueOutTerminal);
            }
            
            // The UInt32 return value is recast to Occurrence so the wait primitive in the epilog
            // can take it as its reference.
            var typeCastToOccurrencePrimitive = TypeCastPrimitive.CreateAndWire(diagram, methodCall.GetTerminal("return"), null, SolvaNia.Occurrence);
            CreateEpilogToRetrieveError(methodCall, terminalAssociator, typeCastToOccurrencePrimitive);
        }

        /// <summary>
        /// Builds a two-frame case structure keyed on the run call's return value. Its output
        /// tunnel becomes the node's error out.
        /// </summary>
        private void CreateEpilogToRetrieveError(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator, TypeCastPrimitive typeCastToOccurrencePrimitive)
        {
            Diagram diagram = methodCall.ParentDiagram;
            CaseStructure caseStructure = CaseStructure.Create(diagram);
            // The structure's first frame fetches the error; the frame created here only passes
            // through the run call's merged errors.
            Diagram retrieveErrorDiagram = caseStructure.Diagrams.First();
            Diagram doNothingDiagram = caseStructure.CreateDiagram();
            WiringHelpers.WireTogether(methodCall.GetTerminal("return"), caseStructure.Selector.OuterTerminal);
            // Frame 0 is the default and matches 1; the other frame matches 0. For example, a
            // return of 1 selects the retrieve frame and 0 selects the other. Any value with no
            // range, such as 7, also falls to frame 0 as the default.
            caseStructure.Selector.DefaultDiagramIndex = 0;
            caseStructure.Selector.CreateRange(caseStructure.Selector.DefaultDiagramIndex, DataRange.CreateSingleValueRange(1));
            caseStructure.Selector.CreateRange(doNothingDiagram.Index, DataRange.CreateSingleValueRange(0));

            // In the retrieve frame, the code waits on the occurrence given by the cast return
            // value before asking for the error.
            WaitOnOccurrencePrimitive waitPrimitive = WaitOnOccurrencePrimitive.Create(retrieveErrorDiagram);
            waitPrimitive.ReferenceInTerminal.DataType = SolvaNia.Occurrence;
            WiringHelpers.WireTogether(typeCastToOccurrencePrimitive.ValueOutTerminal, waitPrimitive.ReferenceInTerminal);
            // A constant false is wired to the wait's ignore-previous input.
            var constant = Constant.Create(retrieveErrorDiagram, false, SolvaNia.Boolean);
            WiringHelpers.WireTogether(constant.OutputTerminal, waitPrimitive.IgnorePreviousTerminal);

            // The retrieve call receives the raw UInt32 return as its occurrence parameter. The
            // order connection makes it run only after the wait primitive.
            var retrieveErrorMethodCall = CreateRetrieveErrorNativeMethodCall(retrieveErrorDiagram);
            WiringHelpers.WireTogether(methodCall.GetTerminal("return"), retrieveErrorMethodCall.GetTerminal("occurrence"));
            CreateOrderConnection(waitPrimitive, retrieveErrorMethodCall);

            // The retrieve call's error input starts from a default error value.
            var errorConstant = Constant.Create(retrieveErrorDiagram, SolvaNia.Error.CreateDefaultValue(), SolvaNia.Error);
            WiringHelpers.WireTogether(errorConstant.OutputTerminal, retrieveErrorMethodCall.ErrorInTerminal);

            // A single output tunnel collects an error from whichever frame runs.
            Tunnel errorOutTunnel = caseStructure.CreateTunnel(Direction.Output, TunnelMode.ArrayMinMaxCoercion, SolvaNia.Error, SolvaNia.Error);

            WiringHelpers.WireTogether(errorConstant.OutputTerminal, retrieveErrorMethodCall.GetTerminal("Error in"));
            // Both error outputs of the retrieve call are merged into the tunnel's input in the
            // retrieve frame.
            MergeErrorsNode mergeRetrieveErrors = MergeErrorsNode.Create(retrieveErrorDiagram, numberOfInputs: 2);
            mergeRetrieveErrors.FirstErrorInTerminal.DataType = SolvaNia.Error;
            mergeRetrieveErrors.ErrorInTerminals.Last().DataType = SolvaNia.Error;
            WiringHelpers.WireTogether(retrieveErrorMethodCall.ErrorOutTerminal, mergeRetrieveErrors.ErrorInTerminals.First());
            WiringHelpers.WireTogether(retrieveErrorMethodCall.GetTerminal("Error out"), mergeRetrieveErrors.ErrorInTerminals.Last());
            WiringHelpers.WireTogether(mergeRetrieveErrors.ErrorOutTerminal, errorOutTunnel.GetInnerTerminal(retrieveErrorDiagram.Index));

            // This merge is created on the outer diagram from the run call's two error outputs.
            // Its result enters the tunnel through the 0 frame, so a return of 0 reports the run
            // call's own errors.
            MergeErrorsNode mergeErrors = MergeErrorsNode.Create(diagram, numberOfInputs: 2);
            mergeErrors.FirstErrorInTerminal.DataType = SolvaNia.Error;
            mergeErrors.ErrorInTerminals.Last().DataType = SolvaNia.Error;
            WiringHelpers.WireTogether(methodCall.ErrorOutTerminal, mergeErrors.ErrorInTerminals.First());
            WiringHelpers.WireTogether(methodCall.GetTerminal("Error out"), mergeErrors.ErrorInTerminals.Last());
            WiringHelpers.WireTogether(mergeErrors.ErrorOutTerminal, errorOutTunnel.GetInnerTerminal(doNothingDiagram.Index));

            // Redirects whatever was wired to the node's error out onto the tunnel's outer
            // terminal.
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminal.Identifier, errorOutTunnel.GetOuterTerminal());
        }

        /// <summary>
        /// Declares the native error-retrieval function: no return value, a by-value UInt32
        /// occurrence, and an Error handle passed in and out.
        /// </summary>
        private MethodCall CreateRetrieveErrorNativeMethodCall(Diagram diagram)
        {
            var nativeMethodBuilder = new NativeMethodTypeBuilder("NCGRetrieveVIServerMethodError", "LabVIEW");
            nativeMethodBuilder.ReturnType = SolvaNia.Void;
            nativeMethodBuilder.AddParameter(SolvaNia.UInt32, "occurrence", NIParameterPassingRule.IsRequired, NIParameterPassingRule.IsMarshaledAsByValue);
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "Error", NIParameterPassingRule.IsRequired, NIParameterPassingRule.IsMarshaledAsByValueInAndOut);


            var retrieveErrorMethodCall = MethodCall.CreateWithErrorTerminals(diagram, nativeMethodBuilder.CreateType(), CompilableDefinitionName.Empty);
            return retrieveErrorMethodCall;
        }

        /// <inheritdoc/>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The call is created first because both handlers read its terminals and its parent
            // diagram. All work is synchronous, so an already completed task is returned.
            var methodCall = CreateRunVINativeMethodCall(diagram);
            HandleInputTerminals(methodCall, terminalAssociator);
            HandleOutputTerminals(methodCall, terminalAssociator);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Wires every NCGRunVI parameter. Unwired optional booleans get false constants so that no
        /// parameter is left unconnected.
        /// </summary>
        private void HandleInputTerminals(MethodCall methodCall, DecompositionTerminalAssociator terminalAssociator)
        {
            Diagram diagram = methodCall.ParentDiagram;

            var referenceInTerminal = methodCall.GetTerminal("vi reference in");
            var errorInTerminal = methodCall.GetTerminal("Error in");
            var autoReleaseRefTerminal = methodCall.GetTerminal("autoReleaseRef");

            // The call's "Error in" parameter gets a default error, while the node's error in wire
            // is redirected to the call's ErrorInTerminal.
            var errorInConstant = Constant.Create(diagram, SolvaNia.Error.CreateDefaultValue(), SolvaNia.Error);
            WiringHelpers.WireTogether(errorInConstant.OutputTerminal, errorInTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminal.Identifier, methodCall.ErrorInTerminal);

            // The native parameter is UInt32, so the incoming reference passes through a cast. The
            // node's reference in wire lands on the cast's input.
            TypeCastPrimitive primitive = TypeCastPrimitive.CreateAndWire(diagram, null, referenceInTerminal, SolvaNia.UInt32);
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminal.Identifier, primitive.ValueInTerminal);

            // A wired auto dispose passes straight to autoReleaseRef. Otherwise false is supplied,
            // tagged with this node's source model ids so the constant maps back to it.
            if(AutoDisposeTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByIdentifier(AutoDisposeTerminal.Identifier, autoReleaseRefTerminal);
            }
            else
            {
                var autoReleaseRefConstant = Constant.Create(diagram, false, SolvaNia.Boolean);
                autoReleaseRefConstant.SetSourceModelIds(SourceModelIds);
                WiringHelpers.WireTogether(autoReleaseRefConstant.OutputTerminal, autoReleaseRefTerminal);
            }
            
            // Wait until done follows the same rule: pass through when wired, otherwise a false
            // constant tagged with this node's source model ids.
            var waitInTerminal = methodCall.GetTerminal("wait in");
            if(WaitUntilDoneTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByIdentifier(WaitUntilDoneTerminal.Identifier, waitInTerminal);
            }
            else
            {
                var waitInConstant = Constant.Create(diagram, false, SolvaNia.Boolean);
                waitInConstant.SetSourceModelIds(SourceModelIds);
                WiringHelpers.WireTogether(waitInConstant.OutputTerminal, waitInTerminal);
            }
        }

        /// <summary>
        /// Declares NCGRunVI as restricted to the UI thread. It returns the UInt32 that the epilog
        /// uses both as case selector and as occurrence.
        /// </summary>
        private MethodCall CreateRunVINativeMethodCall(Diagram diagram)
        {
            var nativeMethodBuilder = new NativeMethodTypeBuilder("NCGRunVI", "LabVIEW");
            nativeMethodBuilder.ThreadingRestriction = NativeMethodThreadingRestriction.UIThread;
            nativeMethodBuilder.ReturnType = SolvaNia.UInt32;
            // The reference is marshaled by reference, which gives the call both "vi reference in"
            // and "vi reference out" terminals used by the handlers.
            nativeMethodBuilder.AddParameter(SolvaNia.UInt32, "vi reference", NIParameterPassingRule.IsRequired, NIParameterPassingRule.IsMarshaledAsByReference);
            nativeMethodBuilder.AddParameter(SolvaNia.Boolean, "wait", NIParameterPassingRule.IsRequired, NIParameterPassingRule.IsMarshaledAsByValueInAndOut);
            nativeMethodBuilder.AddParameter(SolvaNia.Boolean, "autoReleaseRef", NIParameterPassingRule.IsRequired, NIParameterPassingRule.IsMarshaledAsByValue);
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "Error", NIParameterPassingRule.IsRequired, NIParameterPassingRule.IsMarshaledAsByValueInAndOut);


            // The call gets its own error terminals and an empty definition name.
            var runVIMethodCall = MethodCall.CreateWithErrorTerminals(diagram, nativeMethodBuilder.CreateType(), CompilableDefinitionName.Empty);
            return runVIMethodCall;
        }
    }
}
