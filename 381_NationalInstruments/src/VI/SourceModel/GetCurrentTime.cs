using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a GetCurrentTime primitive on a block diagram.
    /// </summary>
    public class GetCurrentTime : Primitive
    {
        /// <summary>
        /// Name of XML element representing a GetCurrentTime in a VI file.
        /// </summary>
        public new const string ElementName = "GetCurrentTime";

        private readonly OneItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initialize terminals and geometry.
        /// </summary>
        protected GetCurrentTime()
        {
            // There is one slot, holding only the output; the node has no inputs.
            _terminals = new OneItemEnumerable<Element>();
            
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Timestamp, "current time");

            // Sets the icon size and hotspot at construction so a new node is ready before any
            // view hint.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets components contained in this element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XML element name for this GetCurrentTime in a VI file.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VINamespaceProvider.SourceModelNamespace); }
        }

        /// <summary>
        /// Gets the GetCurrentTime kind.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.GetCurrentTime; }
        }

        /// <summary>
        /// Parse method for GetCurrentTime from XML.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VINamespaceProvider.SourceModelNamespace)]
        public static GetCurrentTime Create(IElementCreateInfo elementCreateInfo)
        {
            // The terminal exists before Init applies the saved state.
            var element = new GetCurrentTime();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Ensure the view.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Template hints relayout fully; a bounds hint only moves the output.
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
            // The box is 35 wide, 5 wider than the 30-wide math nodes, and the output hotspot
            // below matches that width.
            Bounds = new SMRect(Left, Top, 35f, 30f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // The output sits on the right edge at x 35; there is no input to place.
            terminals[0].Hotspot = new SMPoint(35f, 5f);
        }
    }
}
