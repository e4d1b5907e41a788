/*
 * A primitive node with one path input and two outputs: a stripped path and a name string. It
 * declares no type propagation of its own, so its terminal types come from the declarations at the
 * end of the class and whatever the base class does.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using NationalInstruments.DataTypes;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    public sealed class StripPathPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Construction is private; callers use Create, and graph copies go through CopyNodeInto.
        /// </summary>
        private StripPathPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private StripPathPrimitive(
            Diagram newParentDiagram,
            StripPathPrimitive nodeToCopy,
            NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static StripPathPrimitive Create(Diagram diagram)
        {
            return new StripPathPrimitive(diagram);
        }

        /// <summary>
        /// These indices must match the order of _terminalData: path in, stripped path out, name
        /// out.
        /// </summary>
        public Terminal PathInTerminal => Terminals[0];
        public Terminal PathOutTerminal => Terminals[1];
        public Terminal NameTerminal => Terminals[2];

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StripPathPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Reordering these entries changes which terminal each accessor above returns.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                Name = "path",
                Direction = Direction.Input,
                Usage = TerminalUsage.Output,
                DataType = SolvaNia.Path,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "stripped path",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.Path,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "name",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.String,
            },
        };
    }
}
