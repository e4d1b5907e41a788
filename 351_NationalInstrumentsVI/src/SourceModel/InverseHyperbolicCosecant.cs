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
    /// Represents an Inverse Hyperbolic Cosecant function.
    /// </summary>
    /// <seealso cref="Primitive" />
    public class InverseHyperbolicCosecant : Primitive
    {
        /// <summary>
        /// The element name.
        /// </summary>
        private const string ElementName = "InverseHyperbolicCosecant";
        /// <summary>
        /// Index 0 is the output and index 1 is the input; the properties and hotspots rely on this
        /// order.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="InverseHyperbolicCosecant" /> class.
        /// </summary>
        private InverseHyperbolicCosecant()
        {
            var output = new NodeTerminal(Direction.Output, SolvaNia.Double, "arccsch(x)");
            var input = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");

            // Components returns this list, so it defines the terminals the node owns.
            _terminals = ReadOnlyList.Create(output, input);

            // New instances start with the static icon geometry.
            SetIconViewGeometry();
        }

        #region Properties

        /// <summary>
        /// Gets the first output terminal.
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>
        /// Gets the first input terminal.
        /// </summary>
        public NodeTerminal InputTerminal => _terminals[1];

        /// <summary>
        /// Gets the components directly owned by this diagram element.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// This property is used by IXmlRoundTripNode to determine the XML element name of this element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        #endregion

        #region Methods

        /// <summary>
        /// Parser Factory Method for InverseHyperbolicCosecant.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static InverseHyperbolicCosecant Create(IElementCreateInfo elementCreateInfo)
        {
            InverseHyperbolicCosecant result = new InverseHyperbolicCosecant();

            result.Initialize(elementCreateInfo);

            return result;
        }

        /// <summary>
        /// Accepts the visit from the element visitor.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                viVisitor.VisitInverseHyperbolicCosecant(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Ensures the view of the element.
        /// </summary>
        /// <param name="hints">The hints.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change re-lays the whole node, while a bounds-only change just rearranges
            // the list view outputs.
            if (EnsureViewHintsExtensions.HasTemplateHint(hints))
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
            else if (EnsureViewHintsExtensions.HasBoundsHint(hints))
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Set the geometry when in the Icon/"static" view.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The icon is 30 by 30. The output is on the right edge at (30, 5) and the input on
            // the left at (0, 5), so a wire runs straight across.
            Bounds = new SMRect(Left, Top, 30, 30);
            // The hotspots are assigned by position, with output first and input second.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 5);
            terminals[1].Hotspot = new SMPoint(0, 5);
        }
        #endregion
    }
}
