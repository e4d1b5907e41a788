/*
 * Declares a sealed diagram node with one Int32 output and three inputs: an Int32 start index, a
 * Double element and a Double 1D array. It is built only through Create or by copying into another
 * diagram. The static terminal table fixes the terminal order, and every terminal property reads
 * Terminals by its position in that order. AcceptVisitor sends the node to the visitor method
 * written for this type.
 */
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Dfir node corresponding to Search1DArray
    /// </summary>
    public sealed class Search1DArrayPrimitive : Primitive
    {
        /// <summary>
        /// Shared by every instance and passed to the base constructor. Each entry's position is
        /// the index that the properties below read, so inserting or reordering an entry changes
        /// what each property returns.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
        {
            new CommonPluginNodeTerminalInfo     { Name = "index of element", Direction = Direction.Output, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.Int32 },
            new CommonPluginNodeTerminalInfo      { Name = "start index (0)", Direction = Direction.Input, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.Int32 },
            new CommonPluginNodeTerminalInfo          { Name = "element", Direction = Direction.Input, Usage = TerminalUsage.Input, DataType = SolvaNia.Double },
            new CommonPluginNodeTerminalInfo               { Name = "1D array", Direction = Direction.Input, Usage = TerminalUsage.Input, DataType = SolvaNia.DoubleArray1D }
        };

        private Search1DArrayPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
            
        }

        /// <summary>
        /// Copy path used by CopyNodeInto. The base constructor takes the terminals from
        /// nodeToCopy, and this type has no extra per-node state to copy.
        /// </summary>
        private Search1DArrayPrimitive(Diagram newParentDiagram, Search1DArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static Search1DArrayPrimitive Create(Diagram diagram)
        {
            return new Search1DArrayPrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitSearch1DArrayPrimitive(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new Search1DArrayPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets the "index of element" terminal from the terminal list.
        /// </summary>
        public Terminal IndexOutTerminal => Terminals[0];
        /// <summary>
        /// Gets the "start index (0)" terminal from the terminal list.
        /// </summary>
        public Terminal IndexInTerminal => Terminals[1];
        /// <summary>
        /// Gets the "element" terminal from the terminal list.
        /// </summary>
        public Terminal ValueInTerminal => Terminals[2];
        /// <summary>
        /// Gets the "1D array" terminal from the terminal list.
        /// </summary>
        public Terminal ArrayInTerminal => Terminals[3];

        /// <summary>
        /// These four return the same terminals as the properties above under other names; for
        /// example, ElementTerminal and ValueInTerminal both give Terminals[2].
        /// </summary>
        public Terminal ElementTerminal => Terminals[2];
        public Terminal IndexOfElementTerminal => Terminals[0];
        public Terminal OneDArrayTerminal => Terminals[3];
        public Terminal StartIndexTerminal => Terminals[1];

        public override int ResourceId => 1901;
    }
}
