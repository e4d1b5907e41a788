/*
 * Defines a primitive diagram node that combines a real part x and an imaginary part y into one
 * complex double output, x + iy. The constructor creates three terminals in a fixed order (output,
 * y, x), and the accessors and icon hotspots rely on that order. Visitors that implement
 * IVirtualInstrumentVisitor receive a dedicated callback, and all other visitors go to the base
 * handling.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Outputs a complex number with the specified real and imaginary parts.
    /// </summary>
    public class RealAndImaginaryToComplex : Primitive
    {
        private const string ElementName = "RealAndImaginaryToComplex";
        private const string ElementNamespace = "http://www.ni.com/LabVIEW.VI";
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// The private Constructor.
        /// </summary>
        private RealAndImaginaryToComplex()
        {
            // The locals are named by role, but the list order is what counts: index 0 is the
            // output, index 1 is y and index 2 is x. Putting y before x makes the imaginary input
            // index 1 and the real input index 2.
            var complexTerminal = new NodeTerminal(Direction.Output, SolvaNia.ComplexDouble, "x + iy");
            var imaginaryInputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "y");
            var realInputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
            _terminals = ReadOnlyList.Create(complexTerminal, imaginaryInputTerminal, realInputTerminal);
            SetIconViewGeometry();
        }

        #region Terminal Members

        /// <summary>
        /// Terminal that outputs the x + iy value.
        /// </summary>
        public NodeTerminal ComplexOutTerminal => _terminals[0];

        /// <summary>
        /// Terminal that receives the imaginary part y.
        /// </summary>
        public NodeTerminal ImaginaryTerminal => _terminals[1];

        /// <summary>
        /// Terminal that receives the real part x.
        /// </summary>
        public NodeTerminal RealTerminal => _terminals[2];

        #endregion

        #region Element Members

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, ElementNamespace);
        /// <summary>
        /// Initializes a new instance of a element from XML.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns>The created instance</returns>
        [XmlParserFactoryMethod(ElementName, ElementNamespace)]
        public static RealAndImaginaryToComplex Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new RealAndImaginaryToComplex();
            element.Initialize(elementCreateInfo);
            return element;
        }

        #endregion

        #region Element Overrides

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A virtual-instrument visitor gets the type-specific call instead of the base
            // dispatch, never both.
            if (visitor is IVirtualInstrumentVisitor viv)
                viv.VisitRealAndImaginaryToComplex(this);
            else
                base.AcceptVisitor(visitor);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint switches between icon geometry and a full list view, while a
            // bounds-only hint just rearranges the list view outputs.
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

        /// <summary>
        /// On the 30 by 30 icon the output sits mid-right at (30, 15). Because of the terminal
        /// order, the real input x (index 2) sits above the imaginary input y (index 1), at y = 5
        /// against y = 20 on the left edge.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Icon is 30x30
            Bounds = new SMRect(Left, Top, 30.0f, 30.0f);
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            nodeTerminals[0].Hotspot = new SMPoint(30, 15);
            nodeTerminals[1].Hotspot = new SMPoint(0, 20);
            nodeTerminals[2].Hotspot = new SMPoint(0, 5);
        }
        #endregion
    }
}
