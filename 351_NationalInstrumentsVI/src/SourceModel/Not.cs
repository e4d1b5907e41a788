/*
 * Models a Boolean NOT primitive as a source-model node with one Boolean input and one Boolean
 * output, built through an XML parser factory method. The terminal properties and icon hotspots
 * read terminals by index, so they depend on the order fixed in the constructor. VI-aware visitors
 * go to their Not-specific visit, and view hints choose between a fixed icon layout and the base
 * list-view arrangement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Not
    /// </summary>
    public class Not : Primitive
    {
        private const string ElementName = "Not";
        private readonly IReadOnlyList<NodeTerminal> _terminals;
        /// <summary>
        /// Suffix added to SpecificKind to form the kind reported for the output terminal only.
        /// </summary>
        private const string OverrideString = "NOT x";

        private Not()
        {
            NodeTerminal outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Boolean, ".not. x?");
            NodeTerminal inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Boolean, "x");
            // The output must stay at index 0 and the input at index 1, or OutputTerminal,
            // InputTerminal and the icon hotspots would refer to the wrong terminal.
            _terminals = ReadOnlyList.Create(outputTerminal, inputTerminal);

            // Applies the icon layout at construction, before Initialize runs in Create, so a new
            // node already has bounds and hotspots.
            SetIconViewGeometry();
        }

        #region Not Properties

        /// <summary>
        /// The terminal for x.NOT.
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>
        /// The terminal for 'x' in x.NOT.
        /// </summary>
        public NodeTerminal InputTerminal => _terminals[1];

        /// <see cref="Element.Components"/>
        public override IEnumerable<Element> Components => _terminals;

        /// <see cref="Element.XmlElementName"/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        /// <summary>Creates a new instance from the given element creation information.</summary>
        public static Not Create(IElementCreateInfo elementCreateInfo)
        {
            Not element = new Not();
            element.Initialize(elementCreateInfo);
            return element;
        }
        #endregion

        #region Visitor implementation

        /// <see cref="Element.AcceptVisitor"/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                viVisitor.VisitNot(this);
                // Returns here so a VI-aware visitor does not also receive the base class visit.
                return;
            }
            base.AcceptVisitor(visitor);
        }
        #endregion

        /// <summary>
        /// Gets the specific kind identifier for the given terminal.
        /// </summary>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Only the output terminal gets the overridden id, SpecificKind followed by ".NOT x".
            // Any other terminal is handed to the base implementation, which is passed in as the
            // fallback.
            return terminal.OverrideSpecificTerminalId(OutputTerminal, $"{SpecificKind}.{OverrideString}", base.TerminalSpecificKind);
        }

        /// <see cref="Element.EnsureView"/>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds-only hint rearranges just the list-view outputs. With neither hint,
                // nothing changes.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 25, 20);

            NodeTerminal[] icon = _terminals.OfType<NodeTerminal>().ToArray();

            // Both hotspots sit at half the 20-unit height, y=10. The output is on the right edge
            // (x=25) and the input on the left edge (x=0).
            icon[0].Hotspot = new SMPoint(25, 10);  // Output
            icon[1].Hotspot = new SMPoint(0, 10);   // Input
        }
    }
}
