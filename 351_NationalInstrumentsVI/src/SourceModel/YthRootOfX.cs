/*
 * Defines a primitive node with one double output and two double inputs, x and y, whose output is
 * labelled as the y-th root of x. The constructor fixes the terminal order as output, x, y, and
 * the accessor properties and icon hotspots use those positions. Visitors that handle virtual
 * instrument elements get a dedicated callback. EnsureView switches between the 30 by 30 icon
 * layout and the list layout.
 */
namespace NationalInstruments.VI.SourceModel
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments;
    using NationalInstruments.CommonModel;
    using NationalInstruments.Compiler;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Dfir;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.VI.DataTypes;
    using NationalInstruments.VI.Dfir;
    using Direction = NationalInstruments.SourceModel.Direction;

    public class YthRootOfX : Primitive
    {
        private const string ElementName = "YthRootOfX";

        /// <summary>
        /// Holds exactly the three terminals created in the constructor, exposed as a read-only
        /// list.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private YthRootOfX()
        {
            var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "y-th root(x)");
            var xTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
            var yTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "y");

            // Position 0 is the output, 1 is x and 2 is y. The properties below and
            // SetIconViewGeometry depend on this order.
            _terminals = ReadOnlyList.Create(outputTerminal, xTerminal, yTerminal);
            SetIconViewGeometry();
        }

        public NodeTerminal OutputTerminal => _terminals[0];

        public NodeTerminal XTerminal => _terminals[1];

        public NodeTerminal YTerminal => _terminals[2];

        public override IEnumerable<Element> Components => _terminals;

        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        [XmlParserFactoryMethod("YthRootOfX", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static YthRootOfX Create(IElementCreateInfo elementCreateInfo)
        {
            var ytRootOfX = new YthRootOfX();
            ytRootOfX.Initialize(elementCreateInfo);
            return ytRootOfX;
        }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A visitor implementing IVirtualInstrumentVisitor gets VisitYthRootOfX and the base
            // handling is skipped. Any other visitor falls through to the base primitive's
            // behavior.
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                viVisitor.VisitYthRootOfX(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // Same dispatch as in WriteToTextFile: a template hint re-lays out for icon or list
            // view, and a bounds hint alone only re-arranges the list view outputs.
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
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps the position and sets a 30 by 30 size. The output sits on the right edge at x
            // 30, and on the left edge y is placed above x, at height 5 against 20.
            Bounds = new SMRect(Left, Top, 30, 30);

            var fixedNodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Set up the output terminal
            fixedNodeTerminals[0].Hotspot = new SMPoint(30, 5);

            // Set up the X terminal
            fixedNodeTerminals[1].Hotspot = new SMPoint(0, 20);

            // Set up the Y terminal
            fixedNodeTerminals[2].Hotspot = new SMPoint(0, 5);
        }
    }
}
