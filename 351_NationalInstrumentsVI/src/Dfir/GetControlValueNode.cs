/*
 * Defines a plugin node that reads a named control's value as a Variant from a VI reference and
 * passes the reference and errors through. Type propagation narrows both reference terminals to a
 * strict VI reference type when one is wired in. After semantic analysis the node is decomposed
 * into a native NCGGetControlValue call from the LabVIEW library: the reference is cast to UInt32
 * on the way in and back to the output's type on the way out, and the name and value terminals map
 * directly onto method parameters. Two error paths exist, the call's own error terminals and its
 * "Error" parameter, and both are joined by a merge-errors node to form the node's error out.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VI.DataTypes;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents a GetControlValue plugin node.
    /// </summary>
    public sealed class GetControlValueNode : PluginNode
    {
        /// <summary>
        /// Error Out terminal name
        /// </summary>
        private const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Control Value Out terminal name
        /// </summary>
        private const string ValueOutTerminalName = "control value";

        /// <summary>
        /// Reference Out terminal name
        /// </summary>
        private const string ReferenceOutTerminalName = "reference out";

        /// <summary>
        /// Error In terminal name
        /// </summary>
        private const string ErrorInTerminalName = "error in";

        /// <summary>
        /// Name terminal name
        /// </summary>
        private const string NameTerminalName = "control name";

        /// <summary>
        /// Reference In terminal name
        /// </summary>
        private const string ReferenceInTerminalName = "reference in";

        /// <summary>
        /// Builds the node with the terminal layout from FormPluginNodeTerminalInfo; only reachable
        /// through Create.
        /// </summary>
        private GetControlValueNode(Diagram diagram) : base(diagram, FormPluginNodeTerminalInfo())
        {
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto; the new parent must be a Diagram.
        /// </summary>
        private GetControlValueNode(Diagram parentNodeDiagram, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNodeDiagram, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of the GetControlValueNode plugin node in the given diagram.
        /// </summary>
        /// <param name="diagram">Diagram this plugin node is placed into.</param>
        public static GetControlValueNode Create(Diagram diagram)
        {
            return new GetControlValueNode(diagram);
        }

        /// <summary>
        /// Outputs are listed before inputs; accessors look terminals up by name, so this order
        /// does not affect them.
        /// </summary>
        private static IReadOnlyList<CommonPluginNodeTerminalInfo> FormPluginNodeTerminalInfo()
        {
            return new CommonPluginNodeTerminalInfo[]
            {
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Output,
                    Name = ErrorOutTerminalName
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Variant,
                    Direction = Direction.Output,
                    Name = ValueOutTerminalName
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = DfirTypes.VIReference,
                    Direction = Direction.Output,
                    Name = ReferenceOutTerminalName
                },

                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Input,
                    Name = ErrorInTerminalName
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.String,
                    Direction = Direction.Input,
                    Name = NameTerminalName,
                    Usage = TerminalUsage.RequiredInDiagram
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = DfirTypes.VIReference,
                    Direction = Direction.Input,
                    Name = ReferenceInTerminalName,
                    Usage = TerminalUsage.RequiredInDiagram
                }
            };
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.IsNative;

        /// <summary>
        /// Error Out terminal
        /// </summary>
        public Terminal ErrorOutTerminal => GetTerminal(ErrorOutTerminalName);

        /// <summary>
        /// Control Value Out terminal name
        /// </summary>
        public Terminal ValueOutTerminal => GetTerminal(ValueOutTerminalName);

        /// <summary>
        /// Reference Out terminal
        /// </summary>
        public Terminal ReferenceOutTerminal => GetTerminal(ReferenceOutTerminalName);

        /// <summary>
        /// Error In terminal
        /// </summary>
        public Terminal ErrorInTerminal => GetTerminal(ErrorInTerminalName);

        /// <summary>
        /// Name terminal
        /// </summary>
        public Terminal NameTerminal => GetTerminal(NameTerminalName);

        /// <summary>
        /// Reference In terminal
        /// </summary>
        public Terminal ReferenceInTerminal => GetTerminal(ReferenceInTerminalName);

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws if the new parent is not a Diagram.
            return new GetControlValueNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposing after semantic analysis lets DecomposeAsync use the reference type
            // chosen during type propagation.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // Only a strict VI reference type is copied; otherwise the reference terminals keep
            // whatever type the base propagation left.
            if (ReferenceInTerminal.IsConnected &&
                VITypes.IsStrictVIReference(ReferenceInTerminal.ConnectedTerminal.DataType))
            {
                ReferenceInTerminal.DataType = ReferenceInTerminal.ConnectedTerminal.DataType;
                // The output mirrors the input so the reference leaves with the same strict type
                // it arrived with.
                ReferenceOutTerminal.DataType = ReferenceInTerminal.DataType;
            }
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            var getCtrlValueBuilder = new NativeMethodTypeBuilder("NCGGetControlValue", "LabVIEW")
            {
                ReturnType = SolvaNia.Void
            };
            // The reference is passed as a UInt32, which is why DecomposeAsync casts it in and
            // out.
            getCtrlValueBuilder.AddParameter(SolvaNia.UInt32, "vi reference",
                NIParameterPassingRule.MustBeDataspaceAnchored,
                NIParameterPassingRule.MustBeInitialized);
            getCtrlValueBuilder.AddParameter(NativeMethodParameterType.StringHandle, "ctrlName",
                NIParameterPassingRule.MustBeDataspaceAnchored,
                NIParameterPassingRule.DoesNotMatter);
            // The value comes back through a pointer to a handle; the method call exposes it as
            // "variantDataPtr in" and "variantDataPtr out".
            getCtrlValueBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "variantDataPtr",
                NIParameterPassingRule.Random,
                NIParameterPassingRule.MustBeInitialized);
            // This "Error" parameter is separate from the error terminals added by
            // CreateWithErrorTerminals, and its two sides are wired on their own below.
            getCtrlValueBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "Error",
                NIParameterPassingRule.MustBeDataspaceAnchored,
                NIParameterPassingRule.Random);

            var getCtrlValueType = getCtrlValueBuilder.CreateType();
            // Adds the framework error in and error out terminals alongside the parameter
            // terminals.
            var methodCall = MethodCall.CreateWithErrorTerminals(diagram, getCtrlValueType, CompilableDefinitionName.Empty);

            var viRefInMethodTerminal = methodCall.GetTerminal("vi reference in");
            var methodNameInTerminal = methodCall.GetTerminal("ctrlName");
            var variantDataOutMethodTerminal = methodCall.GetTerminal("variantDataPtr out");
            var errorInTerminal = methodCall.GetTerminal("Error in");

            // need to init incoming error.
            WiringHelpers.WireTogether(Constant.Create(diagram, ValriTorDefaultDataExtensions.CreateDefaultValue(SolvaNia.Error), SolvaNia.Error).OutputTerminal, errorInTerminal, SourceModelIdSource.NoSourceModelId);

            // Two inputs: index 0 takes the call's framework error out, index 1 the "Error out"
            // side of the native "Error" parameter.
            var mergeErrors = MergeErrorsNode.Create(diagram, 2);
            var methodErrorOut = methodCall.ErrorOutTerminal;
            // Despite the variable name, this is the output side of the "Error" parameter, which
            // feeds the merge.
            var methodErrorIn = methodCall.GetTerminal("Error out");

            WiringHelpers.WireTogether(methodErrorOut, mergeErrors.ErrorInTerminals.First(), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(methodErrorIn, mergeErrors.ErrorInTerminals.ElementAt(1), SourceModelIdSource.NoSourceModelId);

            // The node's error in drives the framework error input, while the "Error" parameter
            // input is fed the default error constant wired above.
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminal.Identifier, methodCall.ErrorInTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminal.Identifier, mergeErrors.ErrorOutTerminal);

            // No source is given, so the cast's input is left open and filled by the association
            // below; its output goes to "vi reference in" as a UInt32.
            var refInTypeCast = InsertTypeCastPrimitive(diagram,
                xTerminalSource: null,
                typeCastTerminalSink: viRefInMethodTerminal,
                toCastType: SolvaNia.UInt32);
            // Always associated, since the reference in is required in the diagram.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminal.Identifier, refInTypeCast.ValueInTerminal);

            // The reference out cast is built only when the output is wired; otherwise "vi
            // reference out" is left unused.
            if (ReferenceOutTerminal.IsConnected)
            {
                var refOutTypeCast = InsertTypeCastPrimitive(diagram,
                    xTerminalSource: methodCall.GetTerminal("vi reference out"),
                    typeCastTerminalSink: null,
                    toCastType: ReferenceOutTerminal.DataType);
                terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminal.Identifier, refOutTypeCast.ValueOutTerminal);
            }

            // A default Variant feeds the input side of the value parameter; the control value is
            // read from "variantDataPtr out".
            var variantDataInMethodNode = Constant.Create(diagram, ValriTorDefaultDataExtensions.CreateDefaultValue(SolvaNia.Variant), SolvaNia.Variant);
            var variantDataInMethodTerminal = methodCall.GetTerminal("variantDataPtr in");
            WiringHelpers.WireTogether(variantDataInMethodNode.OutputTerminal, variantDataInMethodTerminal, SourceModelIdSource.NoSourceModelId);
            terminalAssociator.AssociateTerminalByIdentifier(NameTerminal.Identifier, methodNameInTerminal);   
            // Associated whether or not the value output is wired.
            terminalAssociator.AssociateTerminalByIdentifier(ValueOutTerminal.Identifier, variantDataOutMethodTerminal);

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Creates a cast to toCastType whose type input is a default-valued constant of that type;
        /// a null source or sink skips that wire so the caller can attach the open end through the
        /// terminal associator.
        /// </summary>
        private TypeCastPrimitive InsertTypeCastPrimitive(Diagram diagram, Terminal xTerminalSource,
            Terminal typeCastTerminalSink, ValriTor toCastType)
        {
            var typeCast = TypeCastPrimitive.Create(diagram);
            // Set up front so the output carries the target type even before any wire reaches it.
            typeCast.ValueOutTerminal.DataType = toCastType;
            var typeTerminal = Constant.Create(diagram, toCastType.CreateDefaultValue(), toCastType);
            WiringHelpers.WireTogether(typeTerminal.OutputTerminal, typeCast.TypeTerminal, SourceModelIdSource.NoSourceModelId);

            if (xTerminalSource != null)
            {
                WiringHelpers.WireTogether(xTerminalSource, typeCast.ValueInTerminal, SourceModelIdSource.NoSourceModelId);
            }

            if (typeCastTerminalSink != null)
            {
                WiringHelpers.WireTogether(typeCast.ValueOutTerminal, typeCastTerminalSink, SourceModelIdSource.NoSourceModelId);
            }

            return typeCast;
        }
    }
}
