/*
 * Describes a node that builds a timestamp from a date-time cluster input and an "is UTC" Boolean
 * input. Create passes the three-entry terminal table to the Primitive base, and CopyNodeInto
 * clones the node under a new Diagram parent. RuntimeBehavior reports ReliesOnRuntimeState for
 * every instance, regardless of its inputs.
 */
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    public sealed class DateAndTimeToTimestampPrimitive : Primitive
    {
        private DateAndTimeToTimestampPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private DateAndTimeToTimestampPrimitive(Diagram newParentDiagram, DateAndTimeToTimestampPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static DateAndTimeToTimestampPrimitive Create(Diagram diagram)
        {
            return new DateAndTimeToTimestampPrimitive(diagram);
        }
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitDateAndTimeToTimestampPrimitive(this);
        }
        /// <summary>
        /// The flag is a constant, not derived from wiring or terminal values, so any code reading
        /// RuntimeBehavior gets the same answer for each instance of this class.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                return RuntimeBehaviorFlags.ReliesOnRuntimeState;
            }
        }
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DateAndTimeToTimestampPrimitive((Diagram) newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Index 0 is the output, 1 is the Boolean input and 2 is the cluster input, typed
        /// DfirTypes.DateTimeClusterType. The indices and the order of _terminalData must change
        /// together.
        /// </summary>
        public Terminal TimestampOutTerminal => Terminals[0];

        public Terminal UseUtcTerminal => Terminals[1];

        public Terminal DateTimeClusterInTerminal => Terminals[2];

        /// <summary>
        /// The "is UTC (F)" input uses TerminalUsage.ConnectableInTerm, while the cluster input
        /// uses TerminalUsage.Data.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>()
        {
            new CommonPluginNodeTerminalInfo
            {
                Name = "time stamp",
                Direction = Direction.Output,
                Usage = TerminalUsage.ConnectableInTerm,
                DataType = SolvaNia.Timestamp,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "is UTC (F)",
                Direction = Direction.Input,
                Usage = TerminalUsage.ConnectableInTerm,
                DataType = SolvaNia.Boolean,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "date time rec",
                Direction = Direction.Input,
                Usage = TerminalUsage.Data,
                DataType = DfirTypes.DateTimeClusterType,
            },
        };
    }
}
