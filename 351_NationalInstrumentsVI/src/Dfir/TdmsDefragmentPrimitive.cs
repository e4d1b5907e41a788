/*
 * A primitive node that takes a file path and an error cluster and outputs only an error cluster.
 * It is the only primitive in this group that takes a path rather than a TDMS refnum. Its runtime
 * flags match the close and flush primitives, so the node is marked as not removable. Terminal
 * types come from _terminalData, since there is no propagation override.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using NationalInstruments.DataTypes;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;
namespace NationalInstruments.VI.Dfir
{
    public sealed class TdmsDefragmentPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Private construction: use Create for new nodes; CopyNodeInto handles copies.
        /// </summary>
        private TdmsDefragmentPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private TdmsDefragmentPrimitive(
            Diagram newParentDiagram,
            TdmsDefragmentPrimitive nodeToCopy,
            NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static TdmsDefragmentPrimitive Create(Diagram diagram)
        {
            return new TdmsDefragmentPrimitive(diagram);
        }

        /// <summary>
        /// Indices follow _terminalData: error out first, then error in, then the file path input.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        public Terminal ErrorInTerminal => Terminals[1];

        public Terminal PathInTerminal => Terminals[2];

        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.RequiresStrongImmediacy | RuntimeBehaviorFlags.RequiresCurrentExecution | RuntimeBehaviorFlags.CannotBeRemoved;

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TdmsDefragmentPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Three terminals only; this node has no refnum in or out and no path out.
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
                Name = "error in",
                Direction = Direction.Input,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "file path",
                Direction = Direction.Input,
                Usage = TerminalUsage.Output,
                DataType = SolvaNia.Path,
            }
        };
    }
}
