namespace NationalInstruments.VI.Dfir;

using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

/// <summary>
/// Represents an Timestamp round toward negative infinity node.
/// </summary>
public sealed class TimestampRoundTowardNegativeInfinityPrimitive : TimestampUnaryPrimitive, IOverloadGroup
    {
        private TimestampRoundTowardNegativeInfinityPrimitive(
            Node parentNode,
            IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        private TimestampRoundTowardNegativeInfinityPrimitive(
            Node parentNode,
            TimestampRoundTowardNegativeInfinityPrimitive nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// _terminalData is a static field declared later in the class but is initialized before
        /// any instance exists.
        /// </summary>
        private TimestampRoundTowardNegativeInfinityPrimitive(Diagram diagram)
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
            return new TimestampRoundTowardNegativeInfinityPrimitive(
                (Diagram)newParentNode,
                this,
                copyInfo);
        }

        /// <summary>
        /// Factory method for creating a Timestamp round toward negative infinity node.
        /// </summary>
        /// <param name="diagram">Diagram to create the node on</param>
        /// <returns>A new Timestamp round toward negative infinity node</returns>
        public static TimestampRoundTowardNegativeInfinityPrimitive Create(Diagram diagram)
        {
            return new TimestampRoundTowardNegativeInfinityPrimitive(diagram);
        }

        /// <summary>
        /// Specifies semantics for the plugin Timestamp round toward negative infinity node
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                // The output must stay first, since the base class reads its output terminal by
                // position; the name is shared with the numeric floor function.
                Name = "floor(x): largest int <= x",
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
        /// Places this node in the generic RoundTowardNegativeInfinity overload group so a
        /// timestamp input can select it.
        /// </summary>
        public string OverloadGroup => "NI:RoundTowardNegativeInfinity";

        /// <summary>
        /// The sub-id is the full type name, so renaming the class changes it.
        /// </summary>
        public string OverloadGroupSubId => typeof(TimestampRoundTowardNegativeInfinityPrimitive).ToString();

        public Node OriginalNode { get; set; }

        /// <summary>
        /// Explicit interface implementation that exposes the protected base lookup.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
        {
            return GetSideIndexFromTerminal(terminal);
        }
    }
