using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <remarks>
    /// <para>This is LabVIEW's Format Date Time String plug-in node.</para>
    /// <para>Converts a timestamp to a string indicating the year, day, time.</para>
    /// </remarks>
    public sealed class FormatDateTimeStringPrimitive : Primitive
    {
        /// <summary>
        /// Order: date/time string 0, UTC format 1, time stamp 2, format string 3. None of these is
        /// StrictStandard, and the time stamp type is Void rather than Timestamp.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new()
        {
            new() { Name = "date/time string", Direction = NationalInstruments.Dfir.Direction.Output, Usage = NationalInstruments.Dfir.TerminalUsage.Standard,
                    DataType = SolvaNia.String },
            new() { Name = "UTC format", Direction = NationalInstruments.Dfir.Direction.Input, Usage = NationalInstruments.Dfir.TerminalUsage.Standard,
                    DataType = SolvaNia.Boolean },
            new() { Name = "time stamp", Direction = NationalInstruments.Dfir.Direction.Input, Usage = NationalInstruments.Dfir.TerminalUsage.Standard,
                    DataType = SolvaNia.Void },
            new() { Name = "time format string (%c)", Direction = NationalInstruments.Dfir.Direction.Input, Usage = NationalInstruments.Dfir.TerminalUsage.Standard,
                    DataType = SolvaNia.String }
        };

        // No public construction, must use the element factory to create new instances of primitives.
        private FormatDateTimeStringPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {

        }

        /// <summary>
        /// There is no extra state, so the base copy is complete.
        /// </summary>
        private FormatDateTimeStringPrimitive(Diagram newParentDiagram, FormatDateTimeStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method for creating new Format Date Time String nodes.
        /// </summary>
        /// <param name="diagram">Diagram to add the node to.</param>
        /// <returns>Reference to the newly created Format Date Time String node.</returns>
        public static FormatDateTimeStringPrimitive Create(Diagram diagram)
        {
            // The only public creation path.
            return new FormatDateTimeStringPrimitive(diagram);
        }

        /// <summary>
        /// Dispatches to the date/time formatting visitor method.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitFormatDateTimeStringPrimitive(this);
        }

        /// <summary>
        /// Throws if the new parent is not a Diagram.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FormatDateTimeStringPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>The Format Date Time String node's date/time string output node.</summary>
        public Terminal StringOutTerminal => Terminals[0];

        /// <summary>The Format Date Time String node's UTC format input node.</summary>
        public Terminal UseUtcTerminal => Terminals[1];

        /// <summary>The Format Date Time String node's time stamp input node.</summary>
        public Terminal TimestampInTerminal => Terminals[2];

        /// <summary>The Format Date Time String node's time format string (%c) input node.</summary>
        public Terminal FormatStringTerminal => Terminals[3];

        public Terminal DateOrTimeStringTerminal => Terminals[0];
        public Terminal TimeFormatStringTerminal => Terminals[3];
        public Terminal TimeStampTerminal => Terminals[2];
        public Terminal UTCFormatTerminal => Terminals[1];

        public override int ResourceId => 8100;
    }
}
