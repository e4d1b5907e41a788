using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VI.Dfir
{
    using NationalInstruments.DataTypes;
    using DataTypes = NationalInstruments.DataTypes;
    using Core = NationalInstruments.Core;
    using CommonModel = NationalInstruments.CommonModel;
    using Compiler = NationalInstruments.Compiler;
    using Dfir = NationalInstruments.Dfir;
    using Plugin = NationalInstruments.Dfir.Plugin;
    using ExecutionFramework = NationalInstruments.ExecutionFramework;
    using SemanticAnalysis = NationalInstruments.Compiler.SemanticAnalysis;
    using Tasks = System.Threading.Tasks;
    using VITypes = NationalInstruments.VI.VITypes;

    /// <summary>
    /// A dataflow node for the Set Control Value VI plugin node
    /// </summary>
    /// <remarks>
    /// Support naming convention
    /// 1. Terminal names are reflections of their VI parameter names as designated in their VI documents unless noted otherwise.
    /// 2. Any internal use of the terminals from this node will need to use the member accessor methods provided.  
    /// 3. The accessor methods themselves must match the terminal or terminal names for support with DfirNodeManager.MakeTerminal.
    /// </remarks>
    public sealed class SetControlValueNode : Dfir.Plugin.PluginNode
    {
        private SetControlValueNode(Dfir.Diagram diagram)
            : base(diagram, FormPluginNodeTerminalInfo())
        {
        }

        private SetControlValueNode(
            Dfir.Diagram parentNode,
            Dfir.Plugin.PluginNode nodeToCopy,
            Dfir.NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Create a new SetControlValueNode.
        /// </summary>
        /// <param name="diagram">Diagram to which the node belongs.</param>
        /// <returns>The new SetControlValueNode node.</returns>
        public static SetControlValueNode Create(Dfir.Diagram diagram)
        {
            return new SetControlValueNode(diagram);
        }

        /// <summary>
        /// The names below must match the terminal names in FormPluginNodeTerminalInfo, because the
        /// accessors look terminals up by name.
        /// </summary>
        private const string ErrorOutTerminalName = "error out";

        private const string ReferenceOutTerminalName = "reference out";

        private const string ErrorInTerminalName = "error in";

        private const string NameTerminalName = "control name";

        private const string ValueInTerminalName = "control value";

        private const string ReferenceInTerminalName = "reference in";

        private static IReadOnlyList<CommonModel.CommonPluginNodeTerminalInfo> FormPluginNodeTerminalInfo()
        {
            // The terminal order is outputs first and then inputs.
            return new CommonModel.CommonPluginNodeTerminalInfo[]
            {
            new CommonModel.CommonPluginNodeTerminalInfo()
            {
                DataType = DataTypes.SolvaNia.Error,
                Direction = NationalInstruments.Dfir.Direction.Output,
                Name = ErrorOutTerminalName,
            },
            new CommonModel.CommonPluginNodeTerminalInfo()
            {
                DataType = Dfir.DfirTypes.VIReference,
                Direction = NationalInstruments.Dfir.Direction.Output,
                Name = ReferenceOutTerminalName,
            },
            new CommonModel.CommonPluginNodeTerminalInfo()
            {
                DataType = DataTypes.SolvaNia.Error,
                Direction = NationalInstruments.Dfir.Direction.Input,
                Name = ErrorInTerminalName,
            },
            new CommonModel.CommonPluginNodeTerminalInfo()
            {
                DataType = DataTypes.SolvaNia.String,
                Direction = NationalInstruments.Dfir.Direction.Input,
                Name = NameTerminalName,
                Usage = NationalInstruments.Dfir.TerminalUsage.Recommended,
            },
            new CommonModel.CommonPluginNodeTerminalInfo()
            {
                DataType = DataTypes.SolvaNia.Variant,
                Direction = NationalInstruments.Dfir.Direction.Input,
                Name = ValueInTerminalName,
                Usage = NationalInstruments.Dfir.TerminalUsage.Recommended,
            },
            new CommonModel.CommonPluginNodeTerminalInfo()
            {
                DataType = Dfir.DfirTypes.VIReference,
                Direction = NationalInstruments.Dfir.Direction.Input,
                Name = ReferenceInTerminalName,
                Usage = NationalInstruments.Dfir.TerminalUsage.Recommended,
            },
            };
        }

        /// <inheritdoc/>
        public override async Tasks.Task DoTypePropagationAsync(
            SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor,
            Compiler.CompileCancellationToken cancellationToken)
        {
            // Call the base class DoTypePropagation
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // propagate the type of VI reference from the input terminal to the output terminal.
            if (ReferenceInTerminal.IsConnected
                && VITypes.IsStrictVIReference(ReferenceInTerminal.ConnectedTerminal.DataType))
            {
                // Only a strict VI reference is copied through, so a generic reference leaves both
                // terminals at the declared VIReference type. The input terminal is set first
                // because the output takes its type from it.
                ReferenceInTerminal.DataType = ReferenceInTerminal.ConnectedTerminal.DataType;
                ReferenceOutTerminal.DataType = ReferenceInTerminal.DataType;
            }
        }

        /// <inheritdoc/>
        public override Tasks.Task DecomposeAsync(
            Dfir.Diagram diagram,
            Dfir.DecompositionTerminalAssociator terminalAssociator,
            SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo,
            Compiler.CompileCancellationToken cancellationToken)
        {
            // Create the NativeMethodType will be used when we create the named MethodCall
            var nativeMethodTypeBuilder = new DataTypes.NativeMethodTypeBuilder("NCGSetControlValue", "LabVIEW")
            {
                ReturnType = DataTypes.SolvaNia.Void,
            };

            // The native parameters are added in the order the runtime call expects, so reordering
            // these four calls changes the call signature.
            nativeMethodTypeBuilder.AddParameter(
                    DataTypes.SolvaNia.UInt32,
                    "vi reference",
                    DataTypes.NIParameterPassingRule.ByValueAfter,
                    DataTypes.NIParameterPassingRule.InputOnly);

            // The name is passed as a string handle with no passing rule, so the call receives the
            // wired string as is.
            nativeMethodTypeBuilder.AddParameter(
                    DataTypes.NativeMethodParameterType.StringHandle,
                    "ctrlName",
                    DataTypes.NIParameterPassingRule.ByValueAfter,
                    DataTypes.NIParameterPassingRule.None);

            // The control value adapts to whatever type is wired, so the variant input is passed
            // as a pointer to its handle.
            nativeMethodTypeBuilder.AddParameter(
                    DataTypes.NativeMethodParameterType.AdaptToTypePointerToHandle,
                    "variantDataPtr",
                    DataTypes.NIParameterPassingRule.ByValueAfter,
                    DataTypes.NIParameterPassingRule.InputOnly);

            // Error is in-out, so the call both reads the incoming error state and writes its own
            // result back through the same handle.
            nativeMethodTypeBuilder.AddParameter(
                    DataTypes.NativeMethodParameterType.AdaptToTypePointerToHandle,
                    "Error",
                    DataTypes.NIParameterPassingRule.ByValueAfter,
                    DataTypes.NIParameterPassingRule.InputOutput);

            var nativeMethodType = nativeMethodTypeBuilder.CreateType();

            // Create a regular MethodCall for the native function
            var methodCall = Dfir.MethodCall.CreateWithErrorTerminals(diagram, nativeMethodType, ExecutionFramework.CompilableDefinitionName.Empty);

            // Get the terminals we'll need to associate and connect
            var viRefInTerminal = methodCall.GetTerminal("vi reference in");
            // Terminal names here are the parameter names plus " in" or " out", and "ctrlName"
            // carries no suffix because it is not in-out.
            var ctrlNameTerminal = methodCall.GetTerminal("ctrlName");
            var variantDataPtrTerminal = methodCall.GetTerminal("variantDataPtr in");
            var errorInTerminal = methodCall.GetTerminal("Error in");
            // The native "Error" parameter is fed a default, no-error constant; the node's own
            // error in goes to the method call's framework error terminal instead.
            var errorInConstantNode = Dfir.Constant.Create(diagram, SolvaNia.Error.CreateDefaultValue(), SolvaNia.Error);
            var errorInConstantSource = errorInConstantNode.OutputTerminal;

            // Wire the in_error up
            Dfir.WiringHelpers.WireTogether(errorInConstantSource, errorInTerminal);

            // create a MergeErrorsNode to merge the two error terminals
            var mergeErrorsNode = Dfir.MergeErrorsNode.Create(diagram, 2);

            //// Wire things up according to the decomposition spec

            // Merge the errors and connect the final error out
            Dfir.WiringHelpers.WireTogether(methodCall.ErrorOutTerminal, mergeErrorsNode.ErrorInTerminals.First());
            // The native call's error out is merged with the framework error out, so a failure
            // from either path reaches the node's single error out.
            Dfir.WiringHelpers.WireTogether(
                methodCall.GetTerminal("Error out"),
                mergeErrorsNode.ErrorInTerminals.ElementAt(1));
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminal.Identifier, methodCall.ErrorInTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminal.Identifier, mergeErrorsNode.ErrorOutTerminal);

            // Insert a cast node between the reference inputs
            var viRefInTerminalTypeCast = InsertTypeCastPrimitive(diagram, null, viRefInTerminal, DataTypes.SolvaNia.UInt32);
            // The native call takes the reference as a UInt32, so the wired reference is cast
            // before it reaches the call.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminal.Identifier, viRefInTerminalTypeCast.ValueInTerminal);

            // Cast the vi reference out back to the reference type
            if (ReferenceOutTerminal.IsConnected)
            {
                var viRefOutTerminal = methodCall.GetTerminal("vi reference out");
                // The UInt32 coming back is cast to the propagated reference type, so a strict
                // reference type survives the round trip. The cast is built only when the output
                // is wired, so no unused cast is left on the diagram.
                var viRefOutTypeCast = InsertTypeCastPrimitive(diagram, viRefOutTerminal, null, ReferenceOutTerminal.DataType);
                terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminal.Identifier, viRefOutTypeCast.ValueOutTerminal);
            }

            // asociate the rest of the terminals
            terminalAssociator.AssociateTerminalByIdentifier(NameTerminal.Identifier, ctrlNameTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ValueInTerminal.Identifier, variantDataPtrTerminal);

            // All wiring is done synchronously, so an already completed task is returned.
            return Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Builds a type cast whose target type is set by a default-valued constant on its type
        /// terminal. Either end may be null and is then left unwired, for the caller to associate
        /// later.
        /// </summary>
        private Dfir.TypeCastPrimitive InsertTypeCastPrimitive(Dfir.Diagram diagram, Dfir.Terminal xTerminalSource, Dfir.Terminal typeCastTerminalSink, DataTypes.ValriTor toCastType)
        {
            var typeCast = Dfir.TypeCastPrimitive.Create(diagram);
            typeCast.ValueOutTerminal.DataType = toCastType;
            var typeTermConst = Dfir.Constant.Create(diagram, toCastType.CreateDefaultValue(), toCastType);
            Dfir.WiringHelpers.WireTogether(typeTermConst.OutputTerminal, typeCast.TypeTerminal);
            if (xTerminalSource != null)
            {
                Dfir.WiringHelpers.WireTogether(xTerminalSource, typeCast.ValueInTerminal);
            }

            if (typeCastTerminalSink != null)
            {
                Dfir.WiringHelpers.WireTogether(typeCast.ValueOutTerminal, typeCastTerminalSink);
            }
            return typeCast;
        }

        /// <inheritdoc/>
        public override Dfir.Plugin.DecomposeStrategy DecomposeWhen(
            SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo)
        {
            // There is no direct implementation of this node, so it must always be lowered to the
            // native call.
            return Dfir.Plugin.DecomposeStrategy.BeforeSemanticAnalysis;
        }

        /// <inheritdoc/>
        public override Dfir.RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // Throwing tells the runtime that the native call can fail.
                return Dfir.RuntimeBehaviorFlags.Throwing;
            }
        }

        /// <summary>
        /// Gets the error out terminal on this instance.
        /// </summary>
        public Dfir.Terminal ErrorOutTerminal => GetTerminal(ErrorOutTerminalName);

        /// <summary>
        /// Gets the reference out terminal on this instance.
        /// </summary>
        public Dfir.Terminal ReferenceOutTerminal => GetTerminal(ReferenceOutTerminalName);

        /// <summary>
        /// Gets the error in terminal on this instance.
        /// </summary>
        public Dfir.Terminal ErrorInTerminal => GetTerminal(ErrorInTerminalName);

        /// <summary>
        /// Gets the name terminal on this instance.
        /// </summary>
        public Dfir.Terminal NameTerminal => GetTerminal(NameTerminalName);

        /// <summary>
        /// Gets the value in terminal on this instance.
        /// </summary>
        public Dfir.Terminal ValueInTerminal => GetTerminal(ValueInTerminalName);

        /// <summary>
        /// Gets the reference in terminal on this instance.
        /// </summary>
        public Dfir.Terminal ReferenceInTerminal => GetTerminal(ReferenceInTerminalName);

        /// <inheritdoc/>
        protected override Dfir.Node CopyNodeInto(
            Dfir.Node newParentNode,
            Dfir.NodeCopyInfo copyInfo)
        {
            // The copy constructor skips FormPluginNodeTerminalInfo; the terminals come from the
            // node being copied.
            return new SetControlValueNode((Dfir.Diagram)newParentNode, this, copyInfo);
        }
    }
}
