using System;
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
    /// Model element for the "quotient and remainder" primitive.
    /// </summary>
    public class QuotientAndRemainder : Primitive
    {
        private const string ElementName = "QuotientAndRemainder";

        readonly IReadOnlyList<NodeTerminal> _terminals;

        private QuotientAndRemainder()
        {
            // The labels give the floor-based definition: for x = 7 and y = 2 the outputs are 3
            // and 1; for x = -7 they are -4 and 1.
            var quotientTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "floor(x/y)");
            var remainderTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "x-y*floor(x/y)");
            var yTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "y");
            var xTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");

            // The order here fixes the indices used by the terminal properties and by
            // SetIconViewGeometry: 0 quotient, 1 remainder, 2 y, 3 x.
            _terminals = ReadOnlyList.Create(quotientTerminal, remainderTerminal, yTerminal, xTerminal);

            // The icon layout is applied at construction so a new node has bounds and hotspots
            // before any EnsureView call.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the quotient terminal for this <see cref="QuotientAndRemainder"/>.
        /// </summary>
        public NodeTerminal QuotientTerminal => _terminals[0];

        /// <summary>
        /// Gets the remainder terminal for this <see cref="QuotientAndRemainder"/>.
        /// </summary>
        public NodeTerminal RemainderTerminal => _terminals[1];

        /// <summary>
        /// Gets the y terminal for this <see cref="QuotientAndRemainder"/>.
        /// </summary>
        public NodeTerminal YTerminal => _terminals[2];

        /// <summary>
        /// Gets the x terminal for this <see cref="QuotientAndRemainder"/>.
        /// </summary>
        public NodeTerminal XTerminal => _terminals[3];

        #region OOG-overrides

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// XmlParser factory method.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static QuotientAndRemainder Create(IElementCreateInfo elementCreateInfo)
        {
            var instance = new QuotientAndRemainder();
            instance.Initialize(elementCreateInfo);
            return instance;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that know this model get the specific callback; any other visitor falls
            // back to the generic element visit.
            if (visitor is IVirtualInstrumentVisitor vi)
                vi.VisitQuotientAndRemainder(this);
            else
                base.AcceptVisitor(visitor);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change redoes the whole layout, while a bounds-only change rearranges
            // just the outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // *** IMPORTANT: If you want to update this logic, you must also update QuotientAndRemainder.GetBounds in the NetFramework version of the VSD toolset. ***

            var height = 30.0f;
            var width = 30.0f;
            Bounds = new SMRect(Left, Top, width, height);

            var terminalArray = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs sit on the right edge (x = 30) and inputs on the left (x = 0), with the
            // first of each pair at y = 20 and the second at y = 5 on the 30 by 30 icon.
            terminalArray[0].Hotspot = new SMPoint(30, 20);
            terminalArray[1].Hotspot = new SMPoint(30, 5);
            terminalArray[2].Hotspot = new SMPoint(0, 20);
            terminalArray[3].Hotspot = new SMPoint(0, 5); 
        }
        #endregion
    }
}
