namespace NationalInstruments.VI.Dfir;

using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

/// <summary>
/// Represents an Timestamp decrement node.
/// </summary>
public sealed class TimestampDecrementPrimitive : TimestampUnaryPrimitive, IOverloadGroup
    {
        /// <summary>
        /// Takes explicit terminal info; the Diagram overload below supplies the shared static
        /// list.
        /// </summary>
        private TimestampDecrementPrimitive(
            Node parentNode,
            IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        private TimestampDecrementPrimitive(
            Node parentNode,
            TimestampDecrementPrimitive nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// _terminalData is a static field declared later in the class but is initialized before
        /// any instance exists.
        /// </summary>
        private TimestampDecrementPrimitive(Diagram diagram)
            : this(diagram, _terminalData)
        {
        }

        /// <summary>
        /// This method creates a copy of the implementing node.
        /// </summary>
        /// <param name="newParentNode">Node under which the Duplicate needs to be added</param>
        /// <param name="copyInfo">Contains information to perform copy between different kind of Diagrams</param>
        /// <returns>Copy implementation resulting node</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The parent is cast to Diagram, so copying under a node that is not a Diagram throws
            // InvalidCastException.
            return new TimestampDecrementPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Factory method for creating a Timestamp decrement node.
        /// </summary>
        /// <param name="diagram">Diagram to create the node on</param>
        /// <returns>A new Timestamp decrement node</returns>
        public static TimestampDecrementPrimitive Create(Diagram diagram)
        {
            return new TimestampDecrementPrimitive(diagram);
        }

        /// <summary>
        /// Specifies semantics for the plugin Timestamp decrement node
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                // The output must stay first, since the base class reads its output terminal by
                // position.
                Name = "x-1",
                Direction = Direction.Output,
                Usage = TerminalUsage.DfirUsage,
                DataType = SolvaNia.Timestamp,
                SideIndex = new SideIndex(TerminalSide.Right, 0)
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "x",
                Direction = Direction.Input,
                Usage = TerminalUsage.RequiredDataUsage,
                DataType = SolvaNia.Timestamp,
                SideIndex = new SideIndex(TerminalSide.Left, 0)
            }
        };

        /// <summary>
        /// Places this node in the generic Decrement overload group.
        /// </summary>
        public string OverloadGroup => "NI:Decrement";

        /// <summary>
        /// The sub-id is the full type name, so renaming the class changes it.
        /// </summary>
        public string OverloadGroupSubId => typeof(TimestampDecrementPrimitive).ToString();

        public Node OriginalNode { get; set; }

        /// <summary>
        /// Explicit interface implementation that exposes the protected base lookup.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
        {
            return GetSideIndexFromTerminal(terminal);
        }
    }
