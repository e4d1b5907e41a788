using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents a Plugin Node for the Get Control Value 8.5 plug in node
    /// </summary>
    public sealed class GetControlValueNode : PluginNode
    {
        /// <summary>
        /// The error out terminal name.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// The control value terminal name.
        /// </summary>
        public const string ControlValueTerminalName = "control value";

        /// <summary>
        /// The reference out terminal name.
        /// </summary>
        public const string ReferenceOutTerminalName = "reference out";

        /// <summary>
        /// The error in terminal name.
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// The control name terminal name.
        /// </summary>
        public const string ControlNameTerminalName = "control name";

        /// <summary>
        /// The reference in terminal name.
        /// </summary>
        public const string ReferenceInTerminalName = "reference in";
        /// <summary>
        /// Initializes a new instance of the<see cref="GetControlValueNode" /> class.
        /// </summary>
        /// <param name="diagram">The diagram that owns this node.</param>
        private GetControlValueNode(Diagram diagram)
            : base(diagram, FormPluginNodeTerminalInfo())
        {
        }

        /// <summary>
        /// Initializes a new instance of the<see cref="GetControlValueNode" /> class.
        /// </summary>
        /// <param name="parentNodeDiagram">The parent node diagram.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">The node copy info.</param>
        private GetControlValueNode(Diagram parentNodeDiagram, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNodeDiagram, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Create the instance of <see cref="GetControlValueNode" />.
        /// </summary>
        /// <param name="diagram">The diagram that owns this node.</param>
        /// <returns>The new instance of <see cref="GetControlValueNode" />.</returns>
        public static GetControlValueNode Create(Diagram diagram)
        {
            return new GetControlValueNode(diagram);
        }

        private static PluginNodeTerminalInfo FormPluginNodeTerminalInfo()
        {
            // Terminals are looked up by name everywhere, so each Name must stay unique. Control
            // name and reference in are optional inputs.
            return new PluginNodeTerminalInfo(new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = PFTypes.Error,
                    Direction = Direction.Output,
                    Name = ErrorOutTerminalName
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = PFTypes.Variant,
                    Direction = Direction.Output,
                    Name = ControlValueTerminalName
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = DfirTypes.VIRefnum,
                    Direction = Direction.Output,
                    Name = ReferenceOutTerminalName
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = PFTypes.Error,
                    Direction = Direction.Input,
                    Name = ErrorInTerminalName
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = PFTypes.String,
                    Direction = Direction.Input,
                    Name = ControlNameTerminalName,
                    Usage = TerminalUsage.Optional
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = DfirTypes.VIRefnum,
                    Direction = Direction.Input,
                    Name = ReferenceInTerminalName,
                    Usage = TerminalUsage.Optional
                },

            });
        }

        #region Properties
        /// <summary>
        /// Gets a value indicating how the node runs.
        /// </summary>
        /// <value>The type of the run-time node to use for this instance.</value>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // The node does not impose execution ordering beyond its wires.
                return RuntimeBehaviorFlags.OrderIndependent;
            }
        }

        /// <summary>
        /// Gets the error out terminal object.
        /// </summary>
        /// <value>The error output terminal.</value>
        public Terminal ErrorOutTerminal
        {
            get { return GetTerminalByName(ErrorOutTerminalName); }
        }

        /// <summary>
        /// Gets the error in terminal object.
        /// </summary>
        /// <value>The error in terminal.</value>
        public Terminal ErrorInTerminal
        {
            get { return GetTerminalByName(ErrorInTerminalName); }
        }

        /// <summary>
        /// Gets the control value terminal object.
        /// </summary>
        /// <value>The control value terminal.</value>
        public Terminal ControlValueTerminal
        {
            get { return GetTerminalByName(ControlValueTerminalName); }
        }

        /// <summary>
        /// Gets the control name terminal object.
        /// </summary>
        /// <value>The control name terminal.</value>
        public Terminal ControlNameTerminal
        {
            get { return GetTerminalByName(ControlNameTerminalName); }
        }
        /// <summary>
        /// Gets the reference out terminal object.
        /// </summary>
        /// <value>The reference out terminal.</value>
        public Terminal ReferenceOutTerminal
        {
            get { return GetTerminalByName(ReferenceOutTerminalName); }
        }

        /// <summary>
        /// Gets the reference in terminal object.
        /// </summary>
        /// <value>The reference in terminal.</value>
        public Terminal ReferenceInTerminal
        {
            get { return GetTerminalByName(ReferenceInTerminalName); }
        }
        #endregion

        /// <summary>
        /// This method is called when this node is being copied.  It copies this
        /// node into the new parent diagram.
        /// </summary>
        /// <param name="newParentNode">The new parent node.</param>
        /// <param name="copyInfo">The copy info.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram; the cast throws for any other node type.
            return new GetControlValueNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// If this node will decompose, determine how it should decompose given the
        /// current target.
        /// </summary>
        /// <param name="targetInfo">The target info that may be used to determine how this node should decompose.</param>
        /// <returns>The decomposition strategy that should be used.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // The node is lowered by the downstream decomposer into the native call built in
            // DecomposeAsync.
            return DecomposeStrategy.DownstreamDecomposer;
        }

        /// <summary>
        /// Performs type propagation on this node.
        /// </summary>
        /// <param name="node">The node itself.</param>
        /// <param name="typePropagationAccessor">The type propagation accessor.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A Task representing the asynchronous operation.</returns>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, Compiler.CompileCancellationToken cancellationToken)
        {
            // Base propagation runs first, so the reference types set below are not overwritten by
            // it.
            base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Only a strict VI refnum type is propagated, and only from a connected input. In
            // every other case both reference terminals keep the generic VIRefnum type from the
            // terminal info.
            if (ReferenceInTerminal.IsConnected && PFTypes.IsStrictVIRefnum(ReferenceInTerminal.ConnectedTerminal.DataType))
            {
                ReferenceInTerminal.DataType = ReferenceInTerminal.ConnectedTerminal.DataType;
                // Reference out mirrors reference in, so downstream wires see the same strict
                // type.
                ReferenceOutTerminal.DataType = ReferenceInTerminal.DataType;
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// This method is called prior to on-demand compilation of this node's diagrams. It is, as a result,
        /// the only oppurtunity to accurately specify cross-diagram data dependecies which exist in the node as
        /// a result of the on-demand diagram compilation. You most notably use this method to associate 
        /// decomposition terminals with conveyance tunnel roles. You do not need to do any wiring, and you 
        /// must not wire any decomposition terminals in the destination diagrams - these decomposition terminals
        /// are meant to abstract these diagrams from the containing diagrams during on-demand compilation.
        /// </summary>
        /// <param name="diagram">The diagram that owns this node.</param>
        /// <param name="terminalAssociator">The terminal associator.</param>
        /// <param name="targetInfo">The target info.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, Compiler.CompileCancellationToken cancellationToken)
        {
            // Get Control Name VI Reference
            // Call Library Node (NoPrivateData)
            // Library:  LabVIEW
            // Prototype:  void NCGGetControlValue (uInt32 vi reference, LStrHandle ctrlName, LStrHandle variantDataPtr, ErrorStruct* Error)
            var callingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl;
            var callLibChange8_5Builder = new NativeMethodTypeBuilder("LabVIEW", "NCGGetControlValue", callingConvention);
            // The native call must run on the calling thread.
            callLibChange8_5Builder.ThreadingRestriction = NativeMethodThreadingRestriction.ForceCallingThread;
            callLibChange8_5Builder.ReturnType = PFTypes.Void;

            // uInt32 to match LV - VIRefNums are implemented as Ptrs under the hood
            callLibChange8_5Builder.AddParameter(PFTypes.UInt32, "vi reference", NIParameterPassingRule.FixedUntilReturn, NIParameterPassingRule.ForbidReturnedValue);
            // Any value the C code writes back into the control name handle is ignored. The name
            // input is held fixed for the duration of the call.
            callLibChange8_5Builder.AddParameter(NativeMethodParameterType.StringHandle, "ctrlName", NIParameterPassingRule.FixedUntilReturn, NIParameterPassingRule.IgnoreReturnedValue);
            // The variant goes in as a pointer to a handle, and the C code does not read the
            // passed data. That is why an empty default variant is enough on the input side. The
            // result is taken only from "variantDataPtr out".
            callLibChange8_5Builder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "variantDataPtr", NIParameterPassingRule.PassedDataNotReadByCCode, NIParameterPassingRule.ForbidReturnedValue);
            // The error cluster is held fixed during the call, and its buffer may always be freed
            // afterwards.
            callLibChange8_5Builder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "Error", NIParameterPassingRule.FixedUntilReturn, NIParameterPassingRule.CanAlwaysFreeBuffer);
            var nativeMethodType = callLibChange8_5Builder.CreateNativeMethodType();

            // The builder's parameter names become terminal names on this call node, with " in"
            // and " out" suffixes for the lookups below.
            var mainCallLibraryNode = MethodCall.CreateWithErrorTerminals(diagram, nativeMethodType, ExtendedQualifiedName.Empty);

            // find input/output terminals
            var vInputTerminalCallLibrary = mainCallLibraryNode.GetTerminalByName("vi reference in");
            var inputTerminalCallLibrary = mainCallLibraryNode.GetTerminalByName("ctrlName in");
            var outDataTerminalCallLibrary = mainCallLibraryNode.GetTerminalByName("variantDataPtr out");
            // This terminal is the incoming side of the native Error parameter. It is wired to a
            // constant below, not to the node's "error in".
            var errorOutCallLibrary = mainCallLibraryNode.GetTerminalByName("Error in");

            // The library call receives a no-error cluster as its error input
            var inputErrorCluster = Constant.Create(diagram, PFTypes.Error.CreateDefaultValue(), PFTypes.Error); ;
            // A default (no-error) cluster seeds the native Error parameter. The caller's incoming
            // error travels through the method call's error input terminal instead.
            WiringHelpers.WireTogether(inputErrorCluster.OutputTerminal, errorOutCallLibrary, SourceModelIdSource.PlugIn);

            var mergeErrors = MergeErrorsNode.Create(diagram, 2);
            // The method call's wrapper error output goes to the first merge input. Keep this
            // order consistent with the ElementAt(1) wiring that follows.
            WiringHelpers.WireTogether(mainCallLibraryNode.ErrorOutputTerminal, mergeErrors.ErrorInTerminals.First(), SourceModelIdSource.PlugIn);
            // The native Error parameter's outgoing value goes into the second merge input. The
            // first input carries the wrapper's own error output, which is fed by this node's
            // "error in". Both error paths end up on the single "error out".
            var outErrorTerminalCallLibrary = mainCallLibraryNode.GetTerminalByName("Error out");
            WiringHelpers.WireTogether(outErrorTerminalCallLibrary, mergeErrors.ErrorInTerminals.ElementAt(1), SourceModelIdSource.PlugIn);

            // The node's "error in" binds to the wrapper's error input, so the caller's error
            // reaches "error out" through the merge.
            terminalAssociator.AssociateTerminalByName(ErrorInTerminal.Name, mainCallLibraryNode.ErrorInputTerminal);
            terminalAssociator.AssociateTerminalByName(ErrorOutTerminal.Name, mergeErrors.ErrorOutTerminal);

            // vi reference in - Typecast Prim
            var typeCastVIRefIn = InsertTypeCastPrimitive(diagram, null, vInputTerminalCallLibrary, PFTypes.UInt32);
            terminalAssociator.AssociateTerminalByName(ReferenceInTerminal.Name, typeCastVIRefIn.XTerminal);

            // vi reference out - Typecast Prim (if applicable)
            if (ReferenceOutTerminal.IsConnected)
            {
                var vOutputTerminalCallLibrary = mainCallLibraryNode.GetTerminalByName("vi reference out");
                // The cast goes back to ReferenceOutTerminal.DataType. After type propagation,
                // this is the strict refnum type copied from the input, or else the generic
                // VIRefnum.
                var typeCastVIRefOut = InsertTypeCastPrimitive(diagram, vOutputTerminalCallLibrary, null, ReferenceOutTerminal.DataType);
                terminalAssociator.AssociateTerminalByName(ReferenceOutTerminal.Name, typeCastVIRefOut.TypecastTerminal);
            }
            // control name
            terminalAssociator.AssociateTerminalByName(ControlNameTerminal.Name, inputTerminalCallLibrary);


            // owning variant input
            // An empty variant is passed in as the variant data input
            var variantTerminal = Constant.Create(diagram, PFTypes.Variant.CreateDefaultValue(), PFTypes.Variant);
            // The in side needs a value so the handle exists for the call to fill.
            Terminal inDataTerminalCallLibrary = mainCallLibraryNode.GetTerminalByName("variantDataPtr in");
            WiringHelpers.WireTogether(variantTerminal.OutputTerminal, inDataTerminalCallLibrary, SourceModelIdSource.PlugIn);

            // relevant terminals
            terminalAssociator.AssociateTerminalByName(ControlValueTerminal.Name, outDataTerminalCallLibrary);

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Builds a typecast whose target type comes from a default-valued constant wired to the
        /// type terminal. Either end may be null. With a null xTerminalSource the X input is left
        /// for the caller to associate, and with a null typeCastTerminalSink the output is.
        /// </summary>
        private TypeCastPrimitive InsertTypeCastPrimitive(Diagram diagram, Terminal xTerminalSource, Terminal typeCastTerminalSink, ValriTor toCastType)
        {
            var typeCast = TypeCastPrimitive.Create(diagram);
            // The output type is set explicitly as well as through the type input.
            typeCast.TypecastTerminal.DataType = toCastType;
            var type = Constant.Create(diagram, toCastType.CreateDefaultValue(), toCastType);
            WiringHelpers.WireTogether(type.OutputTerminal, typeCast.TypeTerminal, SourceModelIdSource.Empty);

            if(xTerminalSource != null)
            {
                WiringHelpers.WireTogether(xTerminalSource, typeCast.XTerminal, SourceModelIdSource.Empty);
            }
            if (typeCastTerminalSink != null)
            {
                WiringHelpers.WireTogether(typeCast.TypecastTerminal, typeCastTerminalSink, SourceModelIdSource.Empty);
            }


            return typeCast;
        }


    }
}
