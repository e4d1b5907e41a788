using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.Compiler;
using NationalInstruments.Restricted.DataComms.VI.Dfir;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// RequestRemoteWriteAccessNode
    /// </summary>
    public class RequestRemoteWriteAccessNode : RequestPropertyBaseNode
    {
        #region Terminal Names

        /// <summary>
        /// The name of the request remote write access terminal
        /// </summary>
        public const string RemoteWriteAccessInTerminalName = "request write access";

        #endregion

        /// <summary>
        /// Constructs a RequestRemoteWriteAccessNode.
        /// </summary>
        /// <param name="parent">
        /// The <see cref="Node" /> to act as a parent of this newly created node.
        /// </param>
        protected RequestRemoteWriteAccessNode(Node parent)
            : base(parent)
        {
            // RemoteWriteAccessTerminal reads Terminals[4], so this must remain the first terminal
            // created after the base constructor. Adding another before it shifts the index.
            CreateTerminal(RemoteWriteAccessInTerminalName, Direction.Input, PFTypes.Boolean);
        }

        /// <summary>
        /// Constructs a copy of a RequestRemoteWriteAccessNode.
        /// </summary>
        /// <param name="parentNode">The parent node that this new node will be inserted into.</param>
        /// <param name="nodeToCopy">The node to copy from.</param>
        /// <param name="nodeCopyInfo">An object that contains information needed to copy
        /// nodes within a <see cref="IDataflowGraphComponent" /> inside Dataflow.</param>
        protected RequestRemoteWriteAccessNode(Node parentNode,
            RequestRemoteWriteAccessNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// The static factory method for creating a new RequestRemoteWriteAccessNode.
        /// </summary>
        /// <param name="diagram">The parent <see cref="Diagram" /> for this node.</param>
        /// <returns>A new RequestRemoteWriteAccessNode.</returns>
        public static RequestRemoteWriteAccessNode Create(Diagram diagram)
        {
            return new RequestRemoteWriteAccessNode(diagram);
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RequestRemoteWriteAccessNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The in-terminal used to request remote write access
        /// </summary>
        public Terminal RemoteWriteAccessTerminal
        {
            get { return Terminals[4]; }
        }

        /// <summary>
        /// The key is used to set this property
        /// </summary>
        protected override string ConfigurationKey
        {
            // This key and the boolean on ConfigurationValue together form the property that the
            // base class sets.
            get { return DataCommsConstants.RequestWriteAccess; }
        }

        /// <summary>
        /// The value used to set this property
        /// </summary>
        public override Terminal ConfigurationValue
        {
            get { return RemoteWriteAccessTerminal; }
        }

        internal override PropertyUsage PropertyUsage
        {
            // Marked Required, so this property is always applied rather than left optional.
            get { return PropertyUsage.Required; }
        }
    }
}
