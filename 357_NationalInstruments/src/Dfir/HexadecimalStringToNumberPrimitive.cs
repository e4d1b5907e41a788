using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <remarks>
    /// <para>This is LabVIEW's Hexadecimal String to Number plug-in node.</para>
    /// <para>Converts a string containing a hexadecimal number to U32.</para>
    /// </remarks>
    public sealed class HexadecimalStringToNumberPrimitive : Primitive
    {
        /// <summary>
        /// Order: number 0, offset past number 1, default 2, offset 3, string 4. There are five
        /// terminals because, unlike the floating-point node, there is no decimal-point input.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new()
        {
            new() { Name = "number", Direction = NationalInstruments.Dfir.Direction.Output, Usage = NationalInstruments.Dfir.TerminalUsage.Standard,
                    DataType = SolvaNia.UInt32 },
            new() { Name = "offset past number", Direction = NationalInstruments.Dfir.Direction.Output, Usage = NationalInstruments.Dfir.TerminalUsage.Optional,
                    DataType = SolvaNia.Int32 },
            new() { Name = "default (0 U32)", Direction = NationalInstruments.Dfir.Direction.Input, Usage = NationalInstruments.Dfir.TerminalUsage.Optional,
                    DataType = SolvaNia.UInt32 },
            new() { Name = "offset", Direction = NationalInstruments.Dfir.Direction.Input, Usage = NationalInstruments.Dfir.TerminalUsage.Optional,
                    DataType = SolvaNia.Int32 },
            new() { Name = "string", Direction = NationalInstruments.Dfir.Direction.Input, Usage = NationalInstruments.Dfir.TerminalUsage.StrictStandard,
                    DataType = SolvaNia.String }
        };

        // No public construction, must use the element factory to create new instances of primitives.
        private HexadecimalStringToNumberPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {

        }

        /// <summary>
        /// Base copy only.
        /// </summary>
        private HexadecimalStringToNumberPrimitive(Diagram newParentDiagram, HexadecimalStringToNumberPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method for creating new Hexadecimal String to Number nodes.
        /// </summary>
        /// <param name="diagram">Diagram to add the node to.</param>
        /// <returns>Reference to the newly created Hexadecimal String to Number node.</returns>
        public static HexadecimalStringToNumberPrimitive Create(Diagram diagram)
        {
            // The only public creation path.
            return new HexadecimalStringToNumberPrimitive(diagram);
        }

        /// <summary>
        /// Dispatches to the hexadecimal conversion visitor method.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitHexadecimalStringToNumberPrimitive(this);
        }

        /// <summary>
        /// Throws if the parent is not a Diagram.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new HexadecimalStringToNumberPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>The Hexadecimal String to Number node's number output node.</summary>
        public Terminal ValueOutTerminal => Terminals[0];

        /// <summary>The Hexadecimal String to Number node's offset past number output node.</summary>
        public Terminal OffsetOutTerminal => Terminals[1];

        /// <summary>The Hexadecimal String to Number node's default (0 U32) input node.</summary>
        public Terminal DefaultValueTerminal => Terminals[2];

        /// <summary>The Hexadecimal String to Number node's offset input node.</summary>
        public Terminal OffsetInTerminal => Terminals[3];

        /// <summary>The Hexadecimal String to Number node's string input node.</summary>
        public Terminal StringInTerminal => Terminals[4];

        public override int ResourceId => 1185;
    }
}
