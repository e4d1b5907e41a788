namespace NationalInstruments.VI.SourceModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    using NationalInstruments.Compiler;
    using NationalInstruments.CommonModel;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.VI.Dfir;

    /// <summary>
    /// Represents an Octal String To Number conversion for Delivery VI.
    /// </summary>
    public class OctalStringToNumber : Primitive
    {
        /// <summary>
        /// Saved files name this node by this element; renaming it stops existing files from
        /// loading as an OctalStringToNumber.
        /// </summary>
        private const string ElementName = "OctalStringToNumber";
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private OctalStringToNumber()
        {
            var valueOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Int32, "number");
            var offsetPastTerminal = new NodeTerminal(Direction.Output, SolvaNia.Int32, "offset past number");
            var defaultValueIn = new NodeTerminal(Direction.Input, SolvaNia.UInt32, "default (0 U32)");
            var offsetIn = new NodeTerminal(Direction.Input, SolvaNia.Int32, "offset");
            var stringIn = new NodeTerminal(Direction.Input, SolvaNia.String, "string");

            // Unlike the other nodes, outputs come first, so index 0 is the number output and the
            // string input is last; the terminal properties and hotspots depend on this order.
            _terminals = ReadOnlyList.Create(valueOutTerminal, offsetPastTerminal, defaultValueIn, offsetIn, stringIn);
            // Runs in the constructor so a node has its icon geometry before Initialize or any
            // view hint arrives.
            this.SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the Terminal for the converted number value.
        /// </summary>
        public NodeTerminal ValueOutTerminal => _terminals[0];

        /// <summary>
        /// Gets the Terminal for the offset past number value.
        /// </summary>
        public NodeTerminal OffsetOutTerminal => _terminals[1];

        /// <summary>
        /// Gets the Terminal for the default value if conversion fails.
        /// </summary>
        public NodeTerminal DefaultValueTerminal => _terminals[2];

        /// <summary>
        /// Gets the Terminal for the offset to start the conversion.
        /// </summary>
        public NodeTerminal OffsetInTerminal => _terminals[3];

        /// <summary>
        /// Gets the Terminal for the octal string input.
        /// </summary>
        public NodeTerminal StringInTerminal => _terminals[4];

        /// <summary>
        /// Gets the Components.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Gets the XML element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Creates the string to number conversion.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static OctalStringToNumber Create(IElementCreateInfo elementCreateInfo)
        {
            var wire = new OctalStringToNumber();
            wire.Initialize(elementCreateInfo);
            return wire;
        }

        #region Overrides

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that know this primitive get the dedicated callback; all others fall back
            // to the base visit.
            if (visitor is IVirtualInstrumentVisitor vnVisitor)
            {
                vnVisitor.VisitOctalStringToNumber(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Ensures the view.
        /// </summary>
        /// <param name="hints">The hints.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
                {
                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }
            #endregion

        #region Helpers
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40f, 40f);

            // The array keeps list order, so indexes 0 and 1 are the outputs and 2 to 4 are the
            // inputs.
            var allTerminals = _terminals.OfType<NodeTerminal>().ToArray();

            // The number output is at y = 25, below the offset-past output at y = 5.
            allTerminals[0].Hotspot = new SMPoint(40f, 25.0f);
            allTerminals[1].Hotspot = new SMPoint(40f, 5.0f);
            // Inputs are on the left edge: string at 5, offset at 15, default at 25.
            allTerminals[2].Hotspot = new SMPoint(0, 25.0f);
            allTerminals[3].Hotspot = new SMPoint(0, 15.0f);
            allTerminals[4].Hotspot = new SMPoint(0, 5.0f);
        }
        #endregion
    }
}
