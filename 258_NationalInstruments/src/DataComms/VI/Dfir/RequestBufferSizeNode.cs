using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.Compiler;
using System.Runtime.InteropServices;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// Node for the Buffer Size request property
    /// </summary>
    public class RequestBufferSizeNode : RequestPropertyBaseNode
    {
        /// <summary>
        /// Buffer Size Terminal Name
        /// </summary>
        public const string BufferSizeTerminalName = "Buffer Size";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">parent</param>
        protected RequestBufferSizeNode(Node parent) : base(parent)
        {
            // BufferSizeTerminal reads position 4, so this terminal must be the fifth one created.
            // A terminal added to or removed from the base constructor moves it.
            CreateTerminal(BufferSizeTerminalName, Direction.Input, PFTypes.UInt32);
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentNode">parent node</param>
        /// <param name="nodeToCopy">node to copy</param>
        /// <param name="nodeCopyInfo">node copy info</param>
        protected RequestBufferSizeNode(Node parentNode, RequestBufferSizeNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Create The Node
        /// </summary>
        /// <param name="diagram">diagram</param>
        /// <returns>Request Buffer Size Node</returns>
        public static RequestBufferSizeNode Create(Diagram diagram)
        {
            return new RequestBufferSizeNode(diagram);
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RequestBufferSizeNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Buffer Size Terminal
        /// </summary>
        public Terminal BufferSizeTerminal => Terminals[4];

        /// <inheritdoc />
        protected override string ConfigurationKey
        {
            // This key names the property the value on ConfigurationValue is stored under.
            get { return DataCommsConstants.RequestBufferSize; }
        }

        /// <inheritdoc />
        public override Terminal ConfigurationValue => BufferSizeTerminal;

        /// <summary>
        /// Optional, so an unwired buffer size is allowed. The plugin name node, by contrast, is
        /// required.
        /// </summary>
        internal override PropertyUsage PropertyUsage => PropertyUsage.Optional;
    }
}
