/*
 * Defines a dataflow plugin node with one output terminal that yields the path of the component
 * containing the VI, and no inputs. Type propagation fixes that output to the path type. During
 * semantic analysis the node is decomposed into a native call to NCGGetComponentPath in the
 * LabVIEW library. A default-valued path constant feeds the call's input, and the call's "path
 * out" terminal takes over the node's Path terminal when that terminal is wired.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Gets the path of the component that the LabVIEW NXG VI resides in.
    /// </summary>
    public class GetComponentDirectory : PluginNode
    {
        /// <summary>
        /// The name of the path terminal.
        /// </summary>
        public const string PathTermName = "Path";

        /// <summary>
        /// GetComponentDirectoryPluginNode constructor.
        /// </summary>
        /// <param name="parentNode">Parent node</param>
        public GetComponentDirectory(Node parentNode)
            : base(parentNode, FormPluginNodeTerminalInfo())
        {
        }

        /// <summary>
        /// GetComponentDirectoryPluginNode constructor.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">The terminal info</param>
        public GetComponentDirectory(Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Describes the node's only terminal. It is used by the public single-argument
        /// constructor, so a node made that way has exactly one output of path type.
        /// </summary>
        private static PluginNodeTerminalInfo FormPluginNodeTerminalInfo()
        {
            var sourceInfo = new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo
                {
                    // The type set here and the one reassigned in DoTypePropagationAsync are both
                    // PFTypes.Path, so the declared and propagated types agree.
                    DataType = PFTypes.Path,
                    Direction = Direction.Output,
                    Name = PathTermName
                }
            };
            return new PluginNodeTerminalInfo(sourceInfo);
        }

        /// <summary>
        /// GetComponentDirectoryPluginNode copy constructor.
        /// </summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="nodeToCopy">Node to copy.</param>
        /// <param name="nodeCopyInfo">The node copy info.</param>
        private GetComponentDirectory(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
         : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Path terminal.
        /// </summary>
        public Terminal PathTerminal
        {
            // The terminal is looked up by the same constant used to declare it, so renaming
            // PathTermName keeps the declaration and lookup in step.
            get { return GetTerminalByName(PathTermName); }
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Goes through the private copy constructor so the base class copies the terminals
            // from this node into the new parent.
            return new GetComponentDirectory(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposing at semantic analysis means DecomposeAsync replaces this node with the
            // native call before later compile stages run.
            return DecomposeStrategy.SemanticAnalysis;
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The output type is the same whatever is wired, so nothing is pulled from connected
            // terminals and the task completes synchronously.
            PathTerminal.DataType = PFTypes.Path;
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Describes a cdecl function named NCGGetComponentPath in the LabVIEW library, whose
            // only parameter is a by-value path.
            var nativeMethodBuilder = new NativeMethodTypeBuilder(
              "LabVIEW", "NCGGetComponentPath", System.Runtime.InteropServices.CallingConvention.Cdecl);
            nativeMethodBuilder.AddParameter(NativeMethodParameterType.AdaptToTypeHandleByValue, "path",
                NIParameterPassingRule.MustMatch, NIParameterPassingRule.MustMatch);
            ValriTor nativeMethodType = nativeMethodBuilder.CreateNativeMethodType();

            // Creates a MethodCall node with only error terminals
            var methodCallNode = MethodCall.CreateWithErrorTerminals(diagram, new[] { nativeMethodType }, 1, ExtendedQualifiedName.Empty);
            // Only one native method type is passed in, so overload index 0 is the only valid
            // choice.
            methodCallNode.ResolvedOverload = 0;

            // The terminals are then looked up by name as "path in" and "path out", so they must
            // exist after UpdateTerminals has run.
            methodCallNode.UpdateTerminals();

            // The call's path parameter needs an incoming value, so a default path constant is
            // wired in and its result is read from "path out".
            Constant pathConstant = Constant.CreateConstantWithDefaultValue(diagram, PFTypes.Path);
            WiringHelpers.WireTogether(pathConstant.OutputTerminal, methodCallNode.GetTerminalByName("path in"), SourceModelIdCollection.Empty);

            if (PathTerminal.IsConnected)
            {
                // When the node's output is unwired no association is made, and the call's output
                // stays unconnected.
                terminalAssociator.AssociateTerminalByName(PathTermName, methodCallNode.GetTerminalByName("path out"));
            }

            return AsyncHelpers.CompletedTask;
        }
    }
}
