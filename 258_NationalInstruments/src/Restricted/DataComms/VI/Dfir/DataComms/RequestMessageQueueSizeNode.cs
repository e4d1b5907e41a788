using System;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.DataComms.Compiler;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir.DataComms
{
	/// <summary>
    /// Node that requests a sending quota controller's queue size.
    /// </summary>
	internal class RequestMessageQueueSizeNode : RequestPropertyBaseNode
    {
		/// <summary>
		/// Private so that callers go through Create. The flag decides whether ConfigurationKey
		/// gives the sending or the receiving queue-size key.
		/// </summary>
		private RequestMessageQueueSizeNode(Node parent, bool requestSendingQueueSize) : base(parent)
        {
            // MessageQueueSizeTerminal reads Terminals[4], so this must stay the first terminal
            // created after base(parent). Creating another terminal earlier would make that index
            // point at the wrong terminal.
            CreateTerminal(MessageQueueSizeTerminalName, Direction.Output, NationalInstruments.DataTypes.PFTypes.Int32);
            RequestSendingQueueSize = requestSendingQueueSize;
        }

        /// <summary>
        /// Creates a RequestMessageQueueSizeNode
        /// </summary>
        /// <param name="diagram">Diagram to create the node on</param>
        /// <param name="requestSendingQueueSize">True if this node should request a sending quota controller's queue size.</param>
        public static RequestMessageQueueSizeNode Create(Diagram diagram, bool requestSendingQueueSize)
        {
            // The diagram serves as the parent node. The flag is fixed for the node's lifetime
            // because RequestSendingQueueSize is get-only.
            return new RequestMessageQueueSizeNode(diagram, requestSendingQueueSize);
        }

        #region Copying
        /// <summary>
        /// Initializes a RequestMessageQueueSizeNode
        /// </summary>
        /// <param name="parentNode">The parent node</param>
        /// <param name="nodeToCopy">The node to copy</param>
        /// <param name="nodeCopyInfo">The NodeCopyInfo</param>
        public RequestMessageQueueSizeNode(Node parentNode, RequestMessageQueueSizeNode nodeToCopy, NodeCopyInfo nodeCopyInfo) 
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            RequestSendingQueueSize = nodeToCopy.RequestSendingQueueSize;
        }

        /// <summary>
        /// Copies the node's data into a new node without updating any of the connections.
        /// </summary>
        /// <param name="newParentNode">A new parent Node of newly copied node.</param>
        /// <param name="copyInfo">A NodeCopyInfo</param>
        /// <returns>A copy of the node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returning this concrete type keeps the copy a RequestMessageQueueSizeNode so that
            // its terminal index and overrides still apply.
            return new RequestMessageQueueSizeNode(newParentNode, this, copyInfo);
        }
        #endregion

        #region Terminals
        /// <summary>
        /// This is the name of the Int32 output terminal that ConfigurationValue exposes.
        /// </summary>
        private const string MessageQueueSizeTerminalName = "message queue size";

        /// <summary>
        /// Queue size terminal
        /// </summary>
        public Terminal MessageQueueSizeTerminal => Terminals[4];
        #endregion

        /// <summary>
        /// Gets the key to look up in the configuration table to determine the type of controller to be created.
        /// </summary>
        protected override string ConfigurationKey => RequestSendingQueueSize ? DataCommsConstants.RequestMessageSendingQueueSize : DataCommsConstants.RequestMessageReceivingQueueSize;

        /// <summary>
        /// The terminal that is the desired value
        /// </summary>
        public override Terminal ConfigurationValue => MessageQueueSizeTerminal;

        /// <summary>
        /// Tell the compiler what resources are used
        /// </summary>
        internal override PropertyUsage PropertyUsage => PropertyUsage.Optional;

        /// <summary>
        /// True if this node should request a sending quota controller's queue size.
        /// </summary>
        private bool RequestSendingQueueSize { get; }
    }
}
