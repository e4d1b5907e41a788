using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <remarks>
    /// <para>This is LabVIEW's Format Value plug-in node.</para>
    /// <para>Converts a valid numeric or string value into a string.</para>
    /// </remarks>
    public sealed class FormatValuePrimitive : Primitive
    {
        /// <summary>
        /// Order: output string 0, value 1, format string 2, initial string 3. Only the value input
        /// is StrictStandard.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new()
        {
            new() { Name = "output string", Direction = NationalInstruments.Dfir.Direction.Output, Usage = NationalInstruments.Dfir.TerminalUsage.Standard,
                    DataType = SolvaNia.String },
            new() { Name = "value (0)", Direction = NationalInstruments.Dfir.Direction.Input, Usage = NationalInstruments.Dfir.TerminalUsage.StrictStandard,
                    DataType = SolvaNia.Double },
            new() { Name = "format string", Direction = NationalInstruments.Dfir.Direction.Input, Usage = NationalInstruments.Dfir.TerminalUsage.Standard,
                    DataType = SolvaNia.String },
            new() { Name = "string (\"\")", Direction = NationalInstruments.Dfir.Direction.Input, Usage = NationalInstruments.Dfir.TerminalUsage.Standard,
                    DataType = SolvaNia.String }
        };

        // No public construction, must use the element factory to create new instances of primitives.
        private FormatValuePrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {

        }

        /// <summary>
        /// Base copy only.
        /// </summary>
        private FormatValuePrimitive(Diagram newParentDiagram, FormatValuePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method for creating new Format Value nodes.
        /// </summary>
        /// <param name="diagram">Diagram to add the node to.</param>
        /// <returns>Reference to the newly created Format Value node.</returns>
        public static FormatValuePrimitive Create(Diagram diagram)
        {
            // Factory for the private constructor.
            return new FormatValuePrimitive(diagram);
        }

        /// <summary>
        /// Dispatches to the Format Value visitor method.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitFormatValuePrimitive(this);
        }

        /// <summary>
        /// The parent must be a Diagram.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FormatValuePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>The Format Value node's output string output node.</summary>
        public Terminal StringOutTerminal => Terminals[0];

        /// <summary>The Format Value node's value (0) input node.</summary>
        public Terminal ValueInTerminal => Terminals[1];

        /// <summary>The Format Value node's format string input node.</summary>
        public Terminal FormatStringTerminal => Terminals[2];

        /// <summary>The Format Value node's string ("") input node.</summary>
        public Terminal InitialStringTerminal => Terminals[3];

        public override int ResourceId => 1512;
    }
}
