/*
 * Defines a diagram node that takes one double-precision number and exposes two double-precision
 * outputs, mantissa and exponent. The constructor fixes the three terminals in a read-only list,
 * and the accessors, Components and the icon hotspots all read them by position. The XML parser
 * builds instances through Create, visitors that know the VI model are routed to a dedicated visit
 * method, and EnsureView picks between the fixed icon geometry and the base list layouts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A MantissaAndExponent Node
    /// </summary>
    public class MantissaAndExponent : Primitive
    {
        #region Construction

        private MantissaAndExponent()
        {
            var input = new NodeTerminal(Direction.Input, SolvaNia.Double, "number");
            var outMantissa = new NodeTerminal(Direction.Output, SolvaNia.Double, "mantissa");
            var outExponent = new NodeTerminal(Direction.Output, SolvaNia.Double, "exponent");

            // Index 0 is the input and indexes 1 and 2 are the outputs; the accessors and
            // SetIconViewGeometry depend on this order.
            _terminals = ReadOnlyList.Create(input, outMantissa, outExponent);

            // Gives a freshly constructed node its icon bounds and hotspots before any EnsureView
            // call.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the input terminal.
        /// </summary>
        public NodeTerminal InputTerminal { get { return _terminals[0]; } }

        /// <summary>
        /// Gets the mantissa out terminal.
        /// </summary>
        public NodeTerminal MantissaTerminal { get { return _terminals[1]; } }

        /// <summary>
        /// Gets the exponent out terminal.
        /// </summary>
        public NodeTerminal ExponentTerminal { get { return _terminals[2]; } }
        #endregion

        #region Serialization

        private const string ElementName = "MantissaAndExponent";

        readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Constructor for parser.
        /// </summary>
        /// <param name="elementCreateInfo">Element create information.</param>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static MantissaAndExponent Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new MantissaAndExponent();
            node.Initialize(elementCreateInfo);
            return node;
        }

        #endregion

        #region Overrides

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that implement the VI visitor interface get the typed callback, and any
            // other visitor goes through the base dispatch.
            if (visitor is IVirtualInstrumentVisitor vi)
            {
                vi.VisitMantissaAndExponent(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint chooses between icon and list layout, a bounds-only hint rearranges
            // just the list outputs, and other hints change nothing.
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
            // Only two terminal rows are needed, at y 5 and y 20, so the icon is 40 wide but just
            // 30 tall.
            Bounds = new SMRect(Left, Top, 40.0f, 30.0f);

            var baseTerms = _terminals.OfType<NodeTerminal>().ToArray();

            // The input shares row y 5 with the mantissa output on the right edge (x = 40), while
            // the exponent output sits lower at y 20.
            baseTerms[0].Hotspot = new SMPoint(0.0f, 5.0f);

            baseTerms[1].Hotspot = new SMPoint(40.0f, 5.0f);
            baseTerms[2].Hotspot = new SMPoint(40.0f, 20.0f);
        }

        #endregion
    }
}
