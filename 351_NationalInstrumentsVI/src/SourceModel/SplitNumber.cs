using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Compiler;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This node splits, bit by bit, one number.
    /// </summary>
    public sealed class SplitNumber : Node
    {
        private readonly NodeTerminal _highX;
        private readonly NodeTerminal _lowX;
        private readonly NodeTerminal _x;

        private const string ElementName = "SplitNumber";

        private const string ElementNamespace = "http://www.ni.com/LabVIEW.VI";

        /// <summary>
        /// Does IXmlStore.GetXmlName for subclasses.
        /// </summary>
        /// <returns>The XmlName</returns>
        public override XName XmlElementName => XName.Get(ElementName, ElementNamespace);

        /// <summary>
        /// IXmlLoadParser implementation for loading a node from an XML stream.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, ElementNamespace)]
        public static SplitNumber Create(IElementCreateInfo elementCreateInfo)
        {
            var instance = new SplitNumber();
            instance.Initialize(elementCreateInfo);
            return instance;
        }

        private void SetIconViewGeometry()
        {
            // Same fixed 30 by 30 icon as JoinNumbers, mirrored: a single input in the middle of
            // the left edge, with the halves leaving on the right.
            const float width = 30;
            const float height = 30;

            Bounds = new SMRect(Left, Top, width, height);

            _x.Hotspot = TerminalHotspots.CreateSingleCenteredInputTerminalHotspot(Height);
            // Outputs on the right edge: the high half in slot 0 above the low half in slot 1, the
            // reverse of the order Components yields.
            _lowX.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Param, Width, 1);
            _highX.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Param, Width, 0);
        }

        /// <summary>
        /// Returns the child elements.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                // The order is input, high half, low half; positional consumers of Components
                // depend on it.
                yield return _x;
                yield return _highX;
                yield return _lowX;
            }
        }

        /// <summary>
        /// Gets the input terminal.
        /// </summary>
        public NodeTerminal InputTerminal => _x;

        /// <summary>
        /// Gets the upper half terminal.
        /// </summary>
        public NodeTerminal UpperHalfTerminal => _highX;

        /// <summary>
        /// Gets the lower half terminal.
        /// </summary>
        public NodeTerminal LowerHalfTerminal => _lowX;

        /// <summary>
        /// Ensures whether the Split Number has proper hot spots and relative positions for its 
        /// list view terminals.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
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
        /// Does IElement.AcceptVisitor for subclasses.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A VI visitor is sent to VisitSplitNumber; every other visitor gets the base element
            // behavior.
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                virtualInstrumentVisitor.VisitSplitNumber(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Property symbol to use for the SplitNumber Node's terminals.
        /// </summary>
        /// <remarks>This will expose a fixed collection of terminals.</remarks>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<SplitNumber>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
