using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Plug-in node that resolves a name string to a UInt32 net address, or to an array of them
    /// when built for multiple output.
    /// </summary>
    internal class StringToIpAddressNode : PluginNode
    {
        #region Constants

        /// <summary>"net address" Terminal Name</summary>
        public const string NetAddressTerminalName = "net address";

        /// <summary>"name" Terminal Name</summary>
        public const string NameTerminalName = "name";

        #endregion

        /// <summary>
        /// Selects between the scalar and the array form of the net address output. Both type
        /// propagation and decomposition depend on it.
        /// </summary>
        private bool _multipleOutput;

        /// <summary>
        /// Constructor for the StringToIpAddressNode.
        /// </summary>
        public StringToIpAddressNode(Node parent, PluginNodeTerminalInfo terminalInfo, bool multipleOutput) : base(parent, terminalInfo)
        {
            _multipleOutput = multipleOutput;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="parentNode">The new parent node.</param>
        /// <param name="nodeToCopy">The original node.</param>
        /// <param name="nodeCopyInfo">The copy information.</param>
        public StringToIpAddressNode(Node parentNode, StringToIpAddressNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            // The flag must be carried over on copy, or the copy would propagate and decompose as
            // the single-address form.
            _multipleOutput = nodeToCopy._multipleOutput;
        }

        /// <summary>
        /// Creates a copy of this node.
        /// </summary>
        /// <param name="newParentNode">Parent node.</param>
        /// <param name="copyInfo">Copy information passed from above.</param>
        /// <returns>The copied node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StringToIpAddressNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Creates a new StringToIpAddress instance in the diagram.
        /// </summary>
        /// <param name="diagram">The diagram to put the node in.</param>
        /// <param name="multipleOutput">Flag to determine if this is for Multiple version or not</param>
        /// <returns>New StringToIpAddressNode instance.</returns>
        public static StringToIpAddressNode Create(Diagram diagram, bool multipleOutput)
        {
            // The terminal info is the same for both forms. Only the flag tells them apart.
            return new StringToIpAddressNode(diagram, GetTerminalInfo(), multipleOutput);
        }

        /// <summary>
        /// Gets the static terminal info.
        /// </summary>
        /// <returns>Node terminal info.</returns>
        private static PluginNodeTerminalInfo GetTerminalInfo()
        {
            // Net address is declared here as a scalar UInt32. Type propagation replaces it with a
            // one-dimensional UInt32 array when the flag is set.
            var terminals = new System.Collections.Generic.List<CommonPluginNodeTerminalInfo>();
            terminals.Add(new CommonPluginNodeTerminalInfo
            {
                Name = NetAddressTerminalName,
                Direction = Direction.Output,
                DataType = PFTypes.UInt32
            }
            );
            terminals.Add(new CommonPluginNodeTerminalInfo
            {
                Name = NameTerminalName,
                Direction = Direction.Input,
                DataType = PFTypes.String,
            }
            );
            return new PluginNodeTerminalInfo(terminals);
        }

        /// <summary>
        /// Gets the NetAddress terminal.
        /// </summary>
        public Terminal NetAddressTerminal
        {
            get { return this.GetTerminalByName(NetAddressTerminalName); }
        }

        /// <summary>
        /// Gets the Name terminal.
        /// </summary>
        public Terminal NameTerminal
        {
            get { return this.GetTerminalByName(NameTerminalName); }
        }

        /// <summary>
        /// Does the type propagation for this node.
        /// </summary>
        /// <param name="node">The node to do type propagation on.</param>
        /// <param name="typePropagationAccessor">ITypePropagationAccessor given from the TypePropagation algorithm</param>
        /// <param name="cancellationToken">Cancellation Token for the compile.</param>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Test if the name terminal is connected.
            var thisNode = (StringToIpAddressNode)node;
            // Name is only checked as recommended, not required. After this, the net address type
            // is set from the flag.
            thisNode.NameTerminal.TestRecommendedTerminalConnected();

            // Set the Net Address terminal type.
            thisNode.NetAddressTerminal.DataType = _multipleOutput ? PFTypes.UInt32Array1D : PFTypes.UInt32;
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Decomposes the node into primitives
        /// </summary>
        /// <param name="diagram">Diagram to which decomposed primitives are added</param>
        /// <param name="terminalAssociator">Terminal associator for associating node terminal to primitive terminals</param>
        /// <param name="targetInfo">Holds target specific information used for decomposition.</param>
        /// <param name="cancellationToken">Cancellation Token for the compile.</param>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The same flag is passed to the primitive, so its output shape matches the type set
            // during propagation.
            StringToIpPrimitiveWrapper stringToIpPrimitiveNode = StringToIpPrimitiveWrapper.Create(diagram, _multipleOutput);
            terminalAssociator.AssociateTerminalByIdentifier(NetAddressTerminalName, stringToIpPrimitiveNode.NetAddressTerm);
            terminalAssociator.AssociateTerminalByIdentifier(NameTerminalName, stringToIpPrimitiveNode.NameTerm);

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Determines if and when this node will decompose.
        /// </summary>
        /// <param name="targetInfo">Holds target specific information used for decomposition.</param>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposed exhaustively, so the node is always replaced by the primitive wrapper.
            return DecomposeStrategy.DecomposeExhaustively;
        }
    }
}
