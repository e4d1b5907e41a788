using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <remarks>
    /// <para>This is LabVIEW's Floating Point String to Number plug-in node.</para>
    /// <para>Converts a string containing a floating point number to a double.</para>
    /// </remarks>
    public sealed class FloatingPointStringToNumberPrimitive : Primitive
    {
        /// <summary>
        /// Order fixes the accessor indices: number 0, offset past number 1, use system decimal
        /// point 2, default 3, offset 4, string 5. Only the string input is StrictStandard, and the
        /// rest are Optional.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new()
        {
            new() { Name = "number", Direction = NationalInstruments.Dfir.Direction.Output, Usage = NationalInstruments.Dfir.TerminalUsage.Standard,
                    DataType = SolvaNia.Double },
            new() { Name = "offset past number", Direction = NationalInstruments.Dfir.Direction.Output, Usage = NationalInstruments.Dfir.TerminalUsage.Optional,
                    DataType = SolvaNia.Int32 },
            new() { Name = "use system decimal point (T)", Direction = NationalInstruments.Dfir.Direction.Input, Usage = NationalInstruments.Dfir.TerminalUsage.Optional,
                    DataType = SolvaNia.Boolean },
            new() { Name = "default (0 DBL)", Direction = NationalInstruments.Dfir.Direction.Input, Usage = NationalInstruments.Dfir.TerminalUsage.Optional,
                    DataType = SolvaNia.Double },
            new() { Name = "offset", Direction = NationalInstruments.Dfir.Direction.Input, Usage = NationalInstruments.Dfir.TerminalUsage.Optional,
                    DataType = SolvaNia.Int32 },
            new() { Name = "string", Direction = NationalInstruments.Dfir.Direction.Input, Usage = NationalInstruments.Dfir.TerminalUsage.StrictStandard,
                    DataType = SolvaNia.String }
        };

        // No public construction, must use the element factory to create new instances of primitives.
        private FloatingPointStringToNumberPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {

        }

        /// <summary>
        /// Copies only the base state, because this node has no options.
        /// </summary>
        private FloatingPointStringToNumberPrimitive(Diagram newParentDiagram, FloatingPointStringToNumberPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method for creating new Floating Point String to Number nodes.
        /// </summary>
        /// <param name="diagram">Diagram to add the node to.</param>
        /// <returns>Reference to the newly created Floating Point String to Number node.</returns>
        public static FloatingPointStringToNumberPrimitive Create(Diagram diagram)
        {
            // Factory for the private constructor.
            return new FloatingPointStringToNumberPrimitive(diagram);
        }

        /// <summary>
        /// Dispatches to the floating-point string conversion visitor method.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitFloatingPointStringToNumberPrimitive(this);
        }

        /// <summary>
        /// The parent must be a Diagram, otherwise the cast throws.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FloatingPointStringToNumberPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>The Floating Point String to Number node's number output node.</summary>
        public Terminal ValueOutTerminal => Terminals[0];

        /// <summary>The Floating Point String to Number node's offset past number output node.</summary>
        public Terminal OffsetOutTerminal => Terminals[1];

        /// <summary>The Floating Point String to Number node's use system decimal point input node.</summary>
        public Terminal UseSystemDecimalPointTerminal => Terminals[2];

        /// <summary>The Floating Point String to Number node's default (0 DBL) input node.</summary>
        public Terminal DefaultValueTerminal => Terminals[3];

        /// <summary>The Floating Point String to Number node's offset input node.</summary>
        public Terminal OffsetInTerminal => Terminals[4];

        /// <summary>The Floating Point String to Number node's string input node.</summary>
        public Terminal StringInTerminal => Terminals[5];

    }
}
