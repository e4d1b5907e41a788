using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Compiler;


namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Plugin node for the Pause VI native method.
    /// </summary>
    public sealed class PauseVINode : PluginNode
    {
        /// <summary>
        /// Error out terminal name
        /// </summary>
        public const string ErrorOutTermName = "error out";

        /// <summary>
        /// Refnum out terminal name
        /// </summary>
        public const string RefnumOutTermName = "refnum out";

        /// <summary>
        /// Error in terminal name
        /// </summary>
        public const string ErrorInTermName = "error in";

        /// <summary>
        /// Refnum in terminal name
        /// </summary>
        public const string RefnumInTermName = "refnum in";


        /// <summary>
        /// Creates a new PauseVINode.
        /// </summary>
        /// <param name="parentDiagram">Diagram containing the new PauseVINode.</param>
        public PauseVINode(Node parentDiagram) : base(parentDiagram, FormPluginNodeTerminalInfo())
        { }

        /// <summary>
        /// Creates a new PauseVINode.
        /// </summary>
        /// <param name="parentDiagram">Diagram containing the new PauseVINode.</param>
        /// <param name="terminalInfo">Terminal information for this node.</param>
        public PauseVINode(Node parentDiagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentDiagram, terminalInfo)
        {
        }

        /// <summary>
        /// Factory Method for adding this node to a Diagram.
        /// </summary>
        /// <param name="diagram">Diagram to contain this Node.</param>
        /// <returns>Added node.</returns>
        public static PauseVINode Create(Diagram diagram)
        {
            // The public constructor builds its terminal list from FormPluginNodeTerminalInfo, so
            // the accessors find terminals by name and not by index.
            return new PauseVINode(diagram);
        }

        /// <summary>
        /// Forms necessary nodal terminal information
        /// </summary>
        /// <returns>List of terminal information necessary to build this node.</returns>
        private static IReadOnlyList<CommonPluginNodeTerminalInfo> FormPluginNodeTerminalInfo()
        {
            // The names here must match the *TermName constants, because GetTerminal looks each
            // terminal up by name.
            return new[]
            {
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Output,
                    Name = ErrorOutTermName,
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = DfirTypes.VIReference,
                    Direction = Direction.Output,
                    Name = RefnumOutTermName,
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Input,
                    Name = ErrorInTermName,
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = DfirTypes.VIReference,
                    Direction = Direction.Input,
                    Name = RefnumInTermName
                }
            };
        }

        /// <summary>
        /// Gets the runtime behavior of this node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.RuntimeBehaviorAgnostic;

        /// <inheritdoc/>
        private PauseVINode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Gets the error cluster output <see cref="Terminal"/>.
        /// </summary>
        /// <value>
        /// The error cluster output <see cref="Terminal"/>.
        /// </value>
        public Terminal ErrorOutTerminal => GetTerminal(ErrorOutTermName);

        /// <summary>
        /// Gets the error cluster input <see cref="Terminal"/>.
        /// </summary>
        /// <value>The error cluster input <see cref="Terminal"/>.</value>
        public Terminal ErrorInTerminal => GetTerminal(ErrorInTermName);

        /// <summary>
        /// Gets the output reference <see cref="Terminal"/>.
        /// </summary>
        /// <value>
        /// The output reference <see cref="Terminal"/>.
        /// </value>
        public Terminal ReferenceOutTerminal => GetTerminal(RefnumOutTermName);


        /// <summary>
        /// Gets the input reference <see cref="Terminal"/>.
        /// </summary>
        /// <value>The input reference <see cref="Terminal"/>.</value>
        public Terminal ReferenceInTerminal => GetTerminal(RefnumInTermName);

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PauseVINode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets a value indicating when this plugin will or will not decompose into dfir.
        /// </summary>
        /// <param name="targetInfo">Computed by the calling SemanticAnalysisTask and passed to help you.</param>
        /// <returns>An evaluation of whether the node should be decomposed.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Lowering happens at untyped time, so DecomposeAsync runs before the typed node
            // stage.
            return DecomposeStrategy.BeforeSemanticAnalysis;
        }

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The input types are fixed rather than pulled, so a wired reference of another type
            // is checked against VIReference.
            ReferenceInTerminal.DataType = DfirTypes.VIReference;
            ErrorInTerminal.DataType = SolvaNia.Error;

            // Only the reference input is required; an unwired error input keeps the default Error
            // type.
            SemanticAnalysisTools.TestRequiredTerminalConnected(ReferenceInTerminal);

            ReferenceOutTerminal.DataType = DfirTypes.VIReference;

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Build the NCG NativeMethodCall for PauseVIInstance
            NativeMethodTypeBuilder methodBuilder = new NativeMethodTypeBuilder(
                "NCGPauseVI",
                "LabVIEW")
            {
                ThreadingRestriction = NativeMethodThreadingRestriction.Any,
                ReturnType = SolvaNia.Void
            };
            // The native call takes the reference as a constant UInt32, which is why the reference
            // input is cast below.
            methodBuilder.AddParameter(SolvaNia.UInt32, "vi reference", NIParameterPassingRule.IsRequired, NIParameterPassingRule.IsConstant);
            // The error parameter is read-write, so the native method can report its failure
            // through this cluster.
            methodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypePointerToHandle, "Error", NIParameterPassingRule.IsRequired, NIParameterPassingRule.IsReadWrite);
            ValriTor methType = methodBuilder.CreateType();

            // Create the nodes
            var methodCallNode = MethodCall.CreateWithErrorTerminals(diagram, methType, CompilableDefinitionName.Empty);
            // The method's own error input is fed a default, no-error cluster, so any error the
            // native call reports comes only from its own work.
            var valueInConst = Constant.Create(diagram, SolvaNia.Error.CreateDefaultValue(), SolvaNia.Error);
            
            // Wire the terminals
            // Input error cluster
            var mergeErrors = MergeErrorsNode.Create(diagram, 2);
            // These string lookups must match the terminal names MethodCall generates for the
            // native parameters, or wiring fails.
            var methodErrInTerminal = methodCallNode.GetTerminal("Error in");
            var methodErrOutTerminal = methodCallNode.GetTerminal("Error out");
            WiringHelpers.WireTogether(valueInConst.OutputTerminal, methodErrInTerminal, 0);
            // Both error sources, the node-level error path and the native Error parameter, are
            // merged so that either one reaches the node's error out.
            WiringHelpers.WireTogether(methodCallNode.ErrorOutTerminal, mergeErrors.ErrorInTerminals.First(), 0);
            WiringHelpers.WireTogether(methodErrOutTerminal, mergeErrors.ErrorInTerminals.ElementAt(1), 0);

            // This is the relationship between each terminal
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminal.Identifier, methodCallNode.ErrorInTerminal);
            // The node's error out maps to the merge output, so it carries errors from both paths.
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminal.Identifier, mergeErrors.ErrorOutTerminal);

            // Reference Input Terminal
            var parentReferenceInTermMethodNodeInputter = methodCallNode.GetTerminal("vi reference in");
            // The null source leaves the cast input unwired; the association on the next line
            // links it to the node's reference input.
            var inputCast = TypeCastPrimitive.CreateAndWire(diagram, null, parentReferenceInTermMethodNodeInputter, SolvaNia.UInt32);
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminal.Identifier, inputCast.ValueInTerminal);

            // Only handle the output terminal if it is connected.
            if (ReferenceOutTerminal.IsConnected)
            {
                // The output cast is built only when something reads the reference out, which
                // avoids an unused cast node.
                var outputCast = TypeCastPrimitive.CreateAndWire(diagram, methodCallNode.GetTerminal("vi reference out"), null, ReferenceOutTerminal.DataType);
                terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminal.Identifier, outputCast.ValueOutTerminal);
            }
            return AsyncHelpers.CompletedTask;
        }
    }
}
