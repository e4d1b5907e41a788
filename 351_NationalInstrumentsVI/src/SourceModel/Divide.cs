using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a Divide primitive.
    /// </summary>
    [ExportOverloadInformation("NI:Divide")]
    public class Divide : ConfigurablePrimitive
    {
        private const string ElementName = "Divide";

        private IReadOnlyList<NodeTerminal> _terminals;

        private Divide()
        {
            // Terminal order is fixed: index 0 is the output, 1 is y and 2 is x. OutputTerminal,
            // YTerminal, XTerminal and the hotspots all index into this order, so reordering it
            // breaks every accessor.
            var terminal1 = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "x/y");
            var terminal2 = new NodeTerminal(Direction.Input, SolvaNia.Double, "y");
            var terminal3 = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
            // Only the output is configurable; y and x stay plain NodeTerminals, and
            // AddParsedComponent replaces only slot 0.
            _terminals = ReadOnlyList.Create<NodeTerminal>(terminal1, terminal2, terminal3);
            // Called from the constructor so a new node has a 30 by 30 icon and hotspots before
            // any view hint arrives.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the OutputTerminal.
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>
        /// Gets the YTerminal.
        /// </summary>
        public NodeTerminal YTerminal => _terminals[1];

        /// <summary>
        /// Gets the XTerminal.
        /// </summary>
        public NodeTerminal XTerminal => _terminals[2];

        /// <summary>
        /// Gets Components for the <see cref="Divide"/>.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Gets the XName for the <see cref="Divide"/> VI element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Adds a parsed Component to the <see cref="Divide"/>.
        /// </summary>
        /// <param name="component">Component for the <see cref="Divide"/>.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Only a parsed configurable terminal whose identifier matches the current output is
            // taken; any other parsed component is ignored, so y and x keep the instances made in
            // the constructor.
            if (component is ConfigurableTerminal configurableTerminal &&
                _terminals[0].TerminalIdentifier == configurableTerminal.TerminalIdentifier)
            {
                // The list is rebuilt rather than edited because it is read-only; the output moves
                // to the parsed instance and the inputs keep their positions.
                _terminals = ReadOnlyList.Create<NodeTerminal>(configurableTerminal, _terminals[1], _terminals[2]);
                // The parent is told of the swapped-in terminal only after the list already holds
                // it, so it sees the new terminal among Components.
                OnComponentInserted(configurableTerminal);
            }
        }

        /// <summary>
        /// Creates the Polymorphic primitive from the provided Element Creation Info.
        /// </summary>
        /// <param name="elementCreateInfo">Element Creation Info.</param>
        /// <returns>NI.VI.<see cref="Divide"/>.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static Divide Create(IElementCreateInfo elementCreateInfo)
        {
            var divide = new Divide();
            divide.Initialize(elementCreateInfo);
            return divide;
        }

        /// <summary>
        /// Checks if visitor is an IVirtualInstrumentVisitor and invokes the specialized visit method.
        /// </summary>
        /// <param name="visitor">The IElementVisitor for this Element.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor visitorBase)
            {
                visitorBase.VisitDivide(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Examines the provided hint and ensures that the Divide has a valid view.
        /// </summary>
        /// <param name="hints">The hints bit mask.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes priority: when both a template and a bounds hint are set, only
            // the template branch runs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds change alone lays out only the outputs again and leaves the input
                // placement as it was.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 30);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits on the right edge at mid height (30 wide, 15 down); the inputs are
            // on the left edge, x above at 5 and y below at 20.
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 20);
            terminals[2].Hotspot = new SMPoint(0, 5);
        }

        /// <summary>
        /// Method to get <see cref="ConfigurableTerminalCapabilities"/>
        /// that is supported by the terminal.
        /// </summary>
        /// <param name="terminal">The terminal to provide capabilities.</param>
        /// <returns>NI.DataFlow.SourceModel.<see cref="ConfigurableTerminalCapabilities"/>.</returns>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(
            ConfigurableTerminal terminal) => ConfigurableTerminalCapabilities.Divide;
    }
}
