/*
 * A primitive node that takes a TDMS file refnum and an error cluster. Its outputs are an error
 * cluster and a file path. Its runtime behaviour flags ask for strong immediacy and current
 * execution, and mark the node as one that cannot be removed. It has no type propagation override,
 * so terminal types are the fixed ones declared in _terminalData.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.DataTypes;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;
namespace NationalInstruments.VI.Dfir
{
    public sealed class TdmsClosePrimitive : PluginPrimitiveNode
    {   
        /// <summary>
        /// Construction is private; Create builds new nodes and CopyNodeInto builds copies under a
        /// new parent diagram.
        /// </summary>
        private TdmsClosePrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private TdmsClosePrimitive(
            Diagram newParentDiagram,
            TdmsClosePrimitive nodeToCopy,
            NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static TdmsClosePrimitive Create(Diagram diagram)
        {
            return new TdmsClosePrimitive(diagram);
        }

        /// <summary>
        /// The accessor indices mirror _terminalData: the two outputs come first, followed by error
        /// in and the refnum input.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        public Terminal PathOutTerminal => Terminals[1];

        public Terminal ErrorInTerminal => Terminals[2];

        public Terminal ReferenceInTerminal => Terminals[3];

        /// <summary>
        /// The CannotBeRemoved flag sets this node apart from TdmsGetPropertiesPrimitive, which
        /// requests only the first two flags.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.RequiresStrongImmediacy | RuntimeBehaviorFlags.RequiresCurrentExecution | RuntimeBehaviorFlags.CannotBeRemoved;

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TdmsClosePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The refnum comes in, but no refnum is passed out; the only outputs are the error cluster
        /// and a path.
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
                Name = "file path out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.Path,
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
