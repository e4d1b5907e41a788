/*
 * Models a two-input Boolean primitive with inputs x and y and an output labelled x .implies. y?,
 * all typed SolvaNia.Boolean. The XML parser goes through Create, which runs the private
 * constructor for terminals and a 25 by 20 icon and then Initialize. AcceptVisitor sends VI
 * visitors to VisitImplies, and EnsureView switches between the icon and the base list-view
 * layout.
 */
namespace NationalInstruments.VI.SourceModel
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    using NationalInstruments.CommonModel;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;

    public class Implies : Primitive
    {
        private const string ElementName = "Implies";

        private const string NamespaceUri = "http://www.ni.com/LabVIEW.VI";

        /// <summary>
        /// The order is output, y, x: y is stored before x, so YTerminal is index 1 and XTerminal
        /// is index 2, and SetIconViewGeometry relies on the same positions.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private Implies()
        {
            var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Boolean, "x .implies. y?"); 
            var yInputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Boolean, "y"); 
            var xInputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Boolean, "x");
            _terminals = ReadOnlyList.Create(outputTerminal, yInputTerminal, xInputTerminal);

            SetIconViewGeometry();
        }

        public NodeTerminal OutputTerminal => _terminals[0];

        public NodeTerminal YTerminal => _terminals[1];

        public NodeTerminal XTerminal => _terminals[2];

        public override IEnumerable<Element> Components => _terminals;

        public override XName XmlElementName => XName.Get(ElementName, NamespaceUri);

        [XmlParserFactoryMethod(ElementName, NamespaceUri)]
        public static Implies Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new Implies();
            element.Initialize(elementCreateInfo);
            return element;
        }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // VI visitors get the typed call and skip the base dispatch; any other visitor goes to
            // base.AcceptVisitor.
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                viVisitor.VisitImplies(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint; a bounds hint alone only rearranges
            // outputs, and with neither hint nothing changes.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Default)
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
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // The icon is wider than tall (25 by 20), unlike the 30 by 30 single-input primitives,
            // and keeps its current Left and Top.
            Bounds = new SMRect(Left, Top, 25.0f, 20.0f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits mid-height on the right edge (25, 10). On the left edge, index 2 (x)
            // goes to the upper slot at y=5 and index 1 (y) to the lower slot at y=15.
            terminals[0].Hotspot = new SMPoint(25.0f, 10.0f);
            terminals[1].Hotspot = new SMPoint(0.0f, 15.0f);
            terminals[2].Hotspot = new SMPoint(0.0f, 5.0f);
        }
    }
}
