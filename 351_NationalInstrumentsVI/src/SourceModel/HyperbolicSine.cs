/*
 * Models a diagram primitive that takes x and gives sinh(x), both terminals typed SolvaNia.Double.
 * The static Create is what the XML parser calls: it runs the private constructor (terminals, icon
 * geometry) and then Initialize. AcceptVisitor routes VI visitors to their sinh callback, and
 * EnsureView switches between a fixed 30 by 30 icon and the base list-view layout.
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

    public class HyperbolicSine : Primitive
    {
        private const string ElementName = "HyperbolicSine";

        private const string NamespaceUri = "http://www.ni.com/LabVIEW.VI";

        /// <summary>
        /// The output is stored at index 0 and the input at index 1; the properties below and
        /// SetIconViewGeometry use those indexes directly.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private HyperbolicSine()
        {
            var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "sinh(x)");
            var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
            _terminals = ReadOnlyList.Create(outputTerminal, inputTerminal);

            SetIconViewGeometry();
        }

        public override IEnumerable<Element> Components => _terminals;

        public override XName XmlElementName => XName.Get(ElementName, NamespaceUri);

        public NodeTerminal OutputTerminal => _terminals[0];

        public NodeTerminal InputTerminal => _terminals[1];

        [XmlParserFactoryMethod(ElementName, NamespaceUri)]
        public static HyperbolicSine Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new HyperbolicSine();
            element.Initialize(elementCreateInfo);
            return element;
        }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // The typed sinh callback replaces the base dispatch for VI visitors; other visitors
            // go to base.AcceptVisitor.
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                viVisitor.VisitHyperbolicSine(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // Default template means icon layout, any other template means list layout; a bounds
            // hint is looked at only when there is no template hint.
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
            Bounds = new SMRect(Left, Top, 30.0f, 30.0f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output on the right edge at (30, 5), input on the left edge at (0, 5).
            terminals[0].Hotspot = new SMPoint(30.0f, 5.0f);
            terminals[1].Hotspot = new SMPoint(0.0f, 5.0f);
        }
    }
}
