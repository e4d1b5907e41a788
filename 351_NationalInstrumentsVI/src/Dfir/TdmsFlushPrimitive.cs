/*
 * A primitive node that takes a TDMS file refnum and an error cluster. It passes the refnum
 * through to a matching output alongside error out. Like the close and defragment primitives, it
 * requests strong immediacy and current execution and cannot be removed. Terminal types are the
 * fixed declarations in _terminalData.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.DataTypes;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;
namespace NationalInstruments.VI.Dfir
{
    public sealed class TdmsFlushPrimitive : PluginPrimitiveNode
    {   
        /// <summary>
        /// Private construction: Create makes new nodes, and CopyNodeInto recreates them under a
        /// new parent diagram.
        /// </summary>
        private TdmsFlushPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private TdmsFlushPrimitive(
            Diagram newParentDiagram,
            TdmsFlushPrimitive nodeToCopy,
            NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static TdmsFlushPrimitive Create(Diagram diagram)
        {
            return new TdmsFlushPrimitive(diagram);
        }

        /// <summary>
        /// The outputs sit at indices 0 and 1 and the inputs at 2 and 3, matching the order in
        /// _terminalData.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        public Terminal ReferenceOutTerminal => Terminals[1];

        public Terminal ErrorInTerminal => Terminals[2];

        public Terminal ReferenceInTerminal => Terminals[3];

        /// <summary>
        /// These flags are the same three used by the close and defragment primitives.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.RequiresStrongImmediacy | RuntimeBehaviorFlags.RequiresCurrentExecution | RuntimeBehaviorFlags.CannotBeRemoved;

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TdmsFlushPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The refnum output has the same TDMSFileRefnum type as the input, so a flush can be
        /// chained into later TDMS nodes.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "tdms file out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = VITypes.TDMSFileRefnum,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error in",
                Direction = Direction.Input,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "tdms file",
                Direction = Direction.Input,
                Usage = TerminalUsage.Output,
                DataType = VITypes.TDMSFileRefnum,
            }
        };
    }
}
