using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A node that converts a timestamp to a date/time cluster including the time zone
    /// </summary>
    public sealed class TimestampToDateAndTimePrimitive : Primitive
    {
        /// <summary>
        /// Order is cluster output, UTC flag, timestamp input; the properties below index into this
        /// order.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
        {
            new CommonPluginNodeTerminalInfo
            {
                // The output uses the shared date/time cluster type from DfirTypes rather than an
                // SolvaNia primitive.
                Name = "date time rec",
                Direction = Direction.Output,
                Usage = TerminalUsage.Data,
                DataType = DfirTypes.DateTimeClusterType
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "to UTC (F)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.Boolean
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "time stamp",
                Direction = Direction.Input,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.Void
            }
        };

        /// <summary>
        /// Instances come only from Create, so every node starts with the three terminals above.
        /// </summary>
        private TimestampToDateAndTimePrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy relies on the base class for terminals.
        /// </summary>
        private TimestampToDateAndTimePrimitive(Diagram newParentDiagram, TimestampToDateAndTimePrimitive nodeToCopy, NodeCopyInfo copyInfo)
          : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create TimestampToDateAndTimePrimitive instance
        /// </summary>
        /// <param name="diagram"></param>
        /// <returns></returns>
        public static TimestampToDateAndTimePrimitive Create(Diagram diagram)
        {
            // Returns a new node in the given diagram.
            return new TimestampToDateAndTimePrimitive(diagram);
        }

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Dispatches to the visitor method for this node type.
            visitor.VisitTimestampToDateAndTimePrimitive(this);
        }

        /// <summary>
        /// Gets the runtime behavior.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.ReliesOnRuntimeState;

        /// <summary>
        /// Copies a node into a diagram. This type of node doesn't use most of parameters and just create a blank instance.
        /// </summary>
        /// <param name="newParentNode">The parent node into which <see cref="this"/> should be copied.</param>
        /// <param name="copyInfo">The copy info.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent has to be a Diagram for this cast to work.
            return new TimestampToDateAndTimePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets output terminal.
        /// </summary>
        public Terminal DateTimeClusterOutTerminal => Terminals[0];

        /// <summary>
        /// Gets input terminal.
        /// </summary>
        public Terminal UseUtcTerminal => Terminals[1];

        /// <summary>
        /// Gets input terminal.
        /// </summary>
        public Terminal TimestampInTerminal => Terminals[2];
    }
}
