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
    /// This node concatenates, bit by bit, two numbers.
    /// </summary>
    public sealed class JoinNumbers : Node
    {
        /// <summary>
        /// These three fields are readonly, yet no constructor shown assigns them, so the hotspot
        /// code and Components depend on them being set before use.
        /// </summary>
        private readonly NodeTerminal _highX;
        private readonly NodeTerminal _lowX;
        private readonly NodeTerminal _x;

        private const string ElementName = "JoinNumbers";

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
        public static JoinNumbers Create(IElementCreateInfo elementCreateInfo)
        {
            var instance = new JoinNumbers();
            instance.Initialize(elementCreateInfo);
            return instance;
        }

        private void SetIconViewGeometry()
        {
            // The icon is a fixed 30 by 30 square; Left and Top are kept so the node stays where
            // it is.
            const float width = 30;
            const float height = 30;

            Bounds = new SMRect(Left, Top, width, height);

            // The joined output is a single terminal centered on the right edge; the halves go
            // into the left input slots, high in slot 0 above low in slot 1.
            _x.Hotspot = TerminalHotspots.CreateSingleCenteredOutputTerminalHotspot(Width, Height);
            _lowX.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Param, 1);
            _highX.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Param, 0);
        }

        /// <summary>
        /// Returns the child elements.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                // The order is output, low half, high half, unlike SplitNumber, which yields high
                // before low; code that walks Components by position depends on this.
                yield return _x;
                yield return _lowX;
                yield return _highX;
            }
        }

        /// <summary>
        /// Ensures whether the Join Numbers node has proper hot spots and relative positions for its 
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
        /// Gets the output terminal.
        /// </summary>
        public NodeTerminal OutputTerminal => _x;

        /// <summary>
        /// Gets the lower half terminal.
        /// </summary>
        public NodeTerminal LowerHalfTerminal => _lowX;

        /// <summary>
        /// Gets the upper half terminal.
        /// </summary>
        public NodeTerminal UpperHalfTerminal => _highX;

        /// <summary>
        /// Does IElement.AcceptVisitor for subclasses.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A VI visitor gets the dedicated VisitJoinNumbers callback; any other visitor falls
            // back to the base element handling.
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                virtualInstrumentVisitor.VisitJoinNumbers(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Property symbol to use for the JoinNumbers Node's terminals.
        /// </summary>
        /// <remarks>This will expose a fixed collection of terminals.</remarks>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<JoinNumbers>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
