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
    /// Represents an Interpolate 1D Array function.
    /// </summary>
    /// <seealso cref="Primitive" />
    public class Interpolate1DArray : Primitive
    {
        /// <summary>
        /// The element name.
        /// </summary>
        private const string ElementName = "Interpolate1DArray";
        /// <summary>
        /// The order is output, index, array, and the properties and the icon hotspots below index
        /// into it by position.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="Interpolate1DArray" /> class.
        /// </summary>
        private Interpolate1DArray()
        {
            // The output is built first so that it sits at index 0, ahead of both inputs.
            var output1 = new NodeTerminal(Direction.Output, SolvaNia.Double, "y value");
            var input2 = new NodeTerminal(Direction.Input, SolvaNia.Double, "fractional index or x");
            var input1 = new NodeTerminal(Direction.Input, SolvaNia.DoubleArray1D, "array of numbers or points");

            // Components returns this list, so it defines the terminals the node owns.
            _terminals = ReadOnlyList.Create(output1, input2, input1);

            // New instances start in the static icon layout; EnsureView later switches between
            // icon and list layouts.
            SetIconViewGeometry();
        }

        #region Properties

        /// <summary>
        /// Gets the first output terminal.
        /// </summary>
        public NodeTerminal ValueOutTerminal => _terminals[0];

        /// <summary>
        /// Gets the first input terminal.
        /// </summary>
        public NodeTerminal IndexInTerminal => _terminals[1];

        /// <summary>
        /// Gets the second input terminal.
        /// </summary>
        public NodeTerminal ArrayInTerminal => _terminals[2];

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
        /// Parser Factory Method for Interpolate1DArray.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static Interpolate1DArray Create(IElementCreateInfo elementCreateInfo)
        {
            Interpolate1DArray result = new Interpolate1DArray();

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
                viVisitor.VisitInterpolate1DArray(this);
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
            // The icon is 40 wide by 30 high. The output sits at the right edge at y 25, the index
            // input at the left at y 25, and the array input at the left at y 5.
            Bounds = new SMRect(Left, Top, 40, 30);
            // The hotspots are assigned by position, so this relies on _terminals keeping the
            // constructor's order.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 25);
            terminals[1].Hotspot = new SMPoint(0, 25);
            terminals[2].Hotspot = new SMPoint(0, 5);
        }
        #endregion
    }
}
