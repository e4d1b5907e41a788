using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Common;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.VI.Dfir
{
   /// <summary>
    /// clear data node in labview 
   /// </summary>
    public sealed class ClearDataNode : PluginNode
    {
        /// <summary>
        /// Shared by every instance. Each Create call overwrites it, and CreateTerminalInfo
        /// reads whatever value was stored last.
        /// </summary>
        private static ValriTor _graphType;

        /// <summary>
        /// The graph type this node was created with, used as the fallback during type propagation.
        /// </summary>
        private ValriTor _nodeGraphType;

        public const string ReferenceInTerminalName = "reference in";

        public const string ErrorInTerminalName = "error in";

        public const string ReferenceOutTerminalName = "reference out";

        public const string ErrorOutTerminalName = "error out";


        /// <summary>
        /// Creates a new ClearDataNode within the specified Diagram for the given graph type.
        /// </summary>
        /// <param name="diagram">The diagram that owns the node.</param>
        /// <param name="graphType">The type of the graph reference terminals.</param>
        public static ClearDataNode Create(Diagram diagram, ValriTor graphType)
        {
            _graphType = graphType;
            // _graphType must be assigned before CreateTerminalInfo runs, because the reference
            // terminals take their data type from it.
            ClearDataNode node = new ClearDataNode(diagram, CreateTerminalInfo());
            node._nodeGraphType = graphType;
            return node;
        }

        /// <summary>
        /// Creates a new ClearDataNode within the specified Diagram.
        /// </summary>
        internal static ClearDataNode Create(Diagram diagram, PluginNodeTerminalInfo terminalInfo, ValriTor graphType)
        {
            // The terminal infos passed in are used as given. The stored graph type still serves
            // as the fallback during type propagation.
            _graphType = graphType;
            ClearDataNode node = new ClearDataNode(diagram, new CommonPluginNodeInfo(terminalInfo.TerminalInfos));
            node._nodeGraphType = graphType;
            return node;
        }

        /// <summary>
        /// Creates the commong terminal info for a ClearData Node
        /// </summary>
        public static CommonPluginNodeInfo CreateTerminalInfo()
        {
            // The order of these four terminals is what the index-based terminal properties and
            // DecomposeAsync depend on: reference in, reference out, error in, error out.
            CommonPluginNodeInfo terminalInfo = new CommonPluginNodeInfo();
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = _graphType,
                Direction = Direction.Input,
                Name = ReferenceInTerminalName
            });
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = _graphType,
                Direction = Direction.Output,
                Name = ReferenceOutTerminalName
            });
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.Error,
                Direction = Direction.Input,
                Name = ErrorInTerminalName
            });
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.Error,
                Direction = Direction.Output,
                Name = ErrorOutTerminalName
            });
            return terminalInfo;
        }

        ClearDataNode(Node parentNode, CommonPluginNodeInfo terminalInfo) : base(parentNode, terminalInfo) { }

        ClearDataNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            _nodeGraphType = ((ClearDataNode)nodeToCopy)._nodeGraphType;
        }

        public Terminal ReferenceInTerminal
        {
            get
            {
                // Index 0 is valid only while "reference in" is the first terminal added in
                // CreateTerminalInfo.
                return Terminals[0];
            }
        }

        public Terminal ReferenceOutTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        public Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        public Terminal ErrorOutTerminal
        {
            get
            {
                return Terminals[3];
            }
        }

        /// <summary>
        /// Propagates types for the clear data node.
        /// </summary>
        /// <param name="node">The node for this type propagation.</param>
        /// <param name="typePropagationAccessor">Type propagation accessor.</param>
        /// <param name="cancellationToken">CompileCancellationToken.</param>
        /// <returns>A Task.</returns>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation runs first, and the terminal checks follow it.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRequiredTerminalConnected(ReferenceInTerminal);
            // This takes the type of whatever is wired to the input.
            SemanticAnalysisTools.PullInputType(ReferenceInTerminal);
            // If the incoming type is not a GraphBaseProxy, the input falls back to the stored
            // graph type, so both reference terminals always end up with a graph type.
            if (!ReferenceInTerminal.DataType.IsRuntimeTypeAssignableTo(typeof(GraphBaseProxy)))
            {
                ReferenceInTerminal.DataType = _nodeGraphType;
            }
            // The output mirrors the input so the same graph reference type flows downstream.
            ReferenceOutTerminal.DataType = ReferenceInTerminal.DataType;
        }

        /// <summary>
        /// Handles decompositions
        /// </summary>
        /// <param name="diagram">Diagram for the decomposed node.</param>
        /// <param name="terminalAssociator">The terminal associator.</param>
        /// <param name="targetInfo">The semantic analysis targetInfo.</param>
        /// <param name="cancellationToken">the compile cancellation token.</param>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // This relies on type propagation having already settled ReferenceInTerminal.DataType;
            // DecomposeWhen guarantees that order.
            MethodCall clearMethodCallNode = CreateClearDataMethodCall(ReferenceInTerminal.DataType, diagram);
            // Each terminal is wired by name to the method call terminal at the same index as its
            // own.
            terminalAssociator.AssociateTerminalByName(ReferenceInTerminal.Name, clearMethodCallNode.Terminals[0]);
            terminalAssociator.AssociateTerminalByName(ReferenceOutTerminal.Name, clearMethodCallNode.Terminals[1]);
            terminalAssociator.AssociateTerminalByName(ErrorInTerminal.Name, clearMethodCallNode.Terminals[2]);
            terminalAssociator.AssociateTerminalByName(ErrorOutTerminal.Name, clearMethodCallNode.Terminals[3]);
            return AsyncHelpers.CompletedTask;
        }

        private static MethodCall CreateClearDataMethodCall(ValriTor controlType, Diagram diagram)
        {
            // Get the .NET info for the function
            ValriTor methodCallType = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(typeof(GraphBaseProxy).GetMethod("ClearData"), controlType);
            // The method type from GraphBaseProxy.ClearData is bound to the control type, then
            // marked with this attribute before the call node is built.
            methodCallType = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(methodCallType);
            return MethodCall.CreateWithErrorTerminals(parentNode: diagram, thisType: controlType, methodCallType: methodCallType);
        }

        /// <summary>
        /// Plugin nodes need to implement this for proper cloning of otucomes
        /// </summary>
        /// <param name="newParentNode">The target of the copy operation.</param>
        /// <param name="copyInfo">The copy information.</param>
        protected sealed override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy goes through the copying constructor and does not touch _graphType.
            return new ClearDataNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Indicates whether the node should decompose itself given some target info.
        /// </summary>
        /// <param name="targetInfo">Target information to use in the determination.</param>
        /// <returns>The decompose strategy.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposition needs the propagated reference type, so it must wait until type
            // propagation has finished.
            return DecomposeStrategy.PostTypepropagation;
        }
    }
}
