using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.VI;
using NationalInstruments.Compiler;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the C#  implmentation of Send Notification core node 
    /// </summary>
    public class SendNotification : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// ElementName for SendNotificationNode
        /// </summary>
        public const string ElementName = "SendNotification";
        /// <summary>
        /// The five terminals are held in a fixed order, Item0 to Item4. SetIconViewGeometry and
        /// ErrorInTerminal address them by that position.
        /// </summary>
        private readonly FiveItemEnumerable<Element> _terminals;
        private const string OverrideString = "error in";

        /// <summary>
        /// SendNotification class constructor
        /// </summary>
        /// <remarks>This constructor should only be used by XmlParserFactoryMethodAttribute.Create</remarks>
        protected SendNotification()
        {
            // Set up the terminals
            _terminals = new FiveItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Input, VITypes.VoidNotifier, "notifier"),
                Item1 = new NodeTerminal(Direction.Input, PFTypes.String, "notification"),
                Item2 = new NodeTerminal(Direction.Input, PFTypes.Error, "error in (no error)"),
                Item3 = new NodeTerminal(Direction.Output, VITypes.VoidNotifier, "notifier out"),
                Item4 = new NodeTerminal(Direction.Output, PFTypes.Error, "error out")
            };
            // The icon bounds and hotspots are set at construction so that a new node has a layout
            // before any EnsureView call.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the components of to be added to SendNotification node
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the Xml element name for SendNotification node
        /// </summary>
        public override XName XmlElementName
        {
            // The element name and this namespace must match the XmlParserFactoryMethod attribute
            // on Create so that saved elements load back into this class.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// the XML parser factory method for the SendNotificationNode element
        /// </summary>
        /// <param name="elementCreateInfo">The element creation information</param>
        /// <returns>the node that represents the element</returns>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static SendNotification Create(IElementCreateInfo elementCreateInfo)
        {
            // The node is built with the protected constructor first so that the terminals exist
            // before Init applies the element creation information.
            var node = new SendNotification();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Ensures that the view is up-to-date
        /// </summary>
        /// <param name="hints">hints for the arrange</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout for the new view. A bounds-only change
            // rearranges just the list view outputs.
            if (hints.HasTemplateHint())
            {
                // The icon view uses the fixed 40 by 40 layout. Any other template falls back to
                // the list arrangement.
                if (Template == ViewElementTemplate.IconView)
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
                // When only the bounds change, the terminals are not reset to icon hotspots.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Left and Top are kept, and the size is forced to 40 by 40, which the hotspot
            // coordinates assume.
            Bounds = new NationalInstruments.Core.SMRect(Left, Top, 40, 40);
            // OfType keeps the Item0..Item4 order, so termArray[i] is the terminal built as Item
            // i. The hotspots below depend on that order.
            var termArray = _terminals.OfType<NodeTerminal>().ToArray();
            // The icon is 40 by 40. Inputs sit on the left edge (x = 0) and outputs on the right
            // edge (x = 40). Y = 5, 15 and 35 place the notifier, the notification and the error
            // input from top to bottom.
            termArray[0].Hotspot = new NationalInstruments.Core.SMPoint(0, 5);
            termArray[1].Hotspot = new NationalInstruments.Core.SMPoint(0, 15);
            termArray[2].Hotspot = new NationalInstruments.Core.SMPoint(0, 35);
            // Here notifier out and error out face their inputs at y = 5 and y = 35.
            termArray[3].Hotspot = new NationalInstruments.Core.SMPoint(40, 5);
            termArray[4].Hotspot = new NationalInstruments.Core.SMPoint(40, 35);
        }

        /// <summary>
        /// Builds the Dfir node associated with this SendNotification node
        /// </summary>
        /// <param name="terminalInfo">terminal related info</param>
        /// <param name="helper">DFIR node builder helper</param>
        /// <returns>a DFIR node</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The terminal info and helper are not used. The primitive is created the same way for
            // every node instance.
            return Dfir.SendNotificationPrimitive.Create(null);
        }

        /// <summary>
        /// NodeTerminalsPropertySymbol is a property symbol to describe the NodeTerminals of this node
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<SendNotification>(NationalInstruments.SourceModel.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);


        private Terminal ErrorInTerminal
        {
            // Item2 is the "error in (no error)" input in this node's order. The as cast yields
            // null if that item is not a Terminal.
            get { return _terminals.Item2 as Terminal; }
        }

        /// <summary>
        /// TerminalSpecificKind for SendNotification node
        /// </summary>
        /// <param name="terminal">terminal for which this Specific Kind is being queried</param>
        /// <returns>TerminalSpecificKind</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Only the error in terminal gets its id rewritten to SpecificKind plus ".error in".
            // Every other terminal uses the base id, so the error input keeps a stable name
            // whatever its label says.
            return OverrideTerminalId.OverrideSpecificTerminalId(
                terminal,
                ErrorInTerminal,
                SpecificKind + "." + OverrideString,
                base.TerminalSpecificKind);
        }
    }

    /// <summary>
    /// Represents the C#  implmentation of CancelNotification core node 
    /// </summary>
    public class CancelNotification : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// ElementName for CancelNotification node
        /// </summary>
        public const string ElementName = "CancelNotification";
        /// <summary>
        /// There are five terminals with error in at Item1. This differs from SendNotification
        /// because there is no notification input.
        /// </summary>
        private readonly FiveItemEnumerable<Element> _terminals;
        private const string OverrideString = "error in";

        /// <summary>
        /// CancelNotification class constructor
        /// </summary>
        /// <remarks>This constructor should only be used by XmlParserFactoryMethodAttribute.Create</remarks>
        protected CancelNotification()
        {
            // Set up the terminals
            _terminals = new FiveItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Input, VITypes.VoidNotifier, "notifier"),
                Item1 = new NodeTerminal(Direction.Input, PFTypes.Error, "error in (no error)"),
                Item2 = new NodeTerminal(Direction.Output, VITypes.VoidNotifier, "notifier out"),
                Item3 = new NodeTerminal(Direction.Output, PFTypes.String, "canceled notification"),
                Item4 = new NodeTerminal(Direction.Output, PFTypes.Error, "error out")
            };
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the components of to be added to CancelNotification node
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the Xml element name for CancelNotification node
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// the XML parser factory method for the CancelNotificationNode element
        /// </summary>
        /// <param name="elementCreateInfo">The element creation information</param>
        /// <returns>the node that represents the element</returns>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static CancelNotification Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new CancelNotification();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Ensures that the view is up-to-date
        /// </summary>
        /// <param name="hints">hints for the arrange</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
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
            Bounds = new NationalInstruments.Core.SMRect(Left, Top, 40, 40);
            // The array order matches the constructor, so index 1 is error in and index 3 is
            // canceled notification.
            var termArray = _terminals.OfType<NodeTerminal>().ToArray();
            termArray[0].Hotspot = new NationalInstruments.Core.SMPoint(0, 5);
            // Error in sits at the bottom (y = 35), like error out, because this node has only one
            // data input above it.
            termArray[1].Hotspot = new NationalInstruments.Core.SMPoint(0, 35);
            termArray[2].Hotspot = new NationalInstruments.Core.SMPoint(40, 5);
            // Canceled notification takes the middle right slot (y = 15), between notifier out and
            // error out.
            termArray[3].Hotspot = new NationalInstruments.Core.SMPoint(40, 15);
            termArray[4].Hotspot = new NationalInstruments.Core.SMPoint(40, 35);
        }

        /// <summary>
        /// Builds the Dfir node associated with this CancelNotification node
        /// </summary>
        /// <param name="terminalInfo">terminal related info</param>
        /// <param name="helper">DFIR node builder helper</param>
        /// <returns>a DFIR node</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return Dfir.CancelNotificationPrimitive.Create(null);
        }

        /// <summary>
        /// NodeTerminalsPropertySymbol is a property symbol to describe the NodeTerminals of this node
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<CancelNotification>(NationalInstruments.SourceModel.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);


        private Terminal ErrorInTerminal
        {
            get { return _terminals.Item1 as Terminal; }
        }

        /// <summary>
        /// TerminalSpecificKind for CancelNotification node
        /// </summary>
        /// <param name="terminal">terminal for which this Specific Kind is being queried</param>
        /// <returns>TerminalSpecificKind</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // This is the same override as in SendNotification, but here the error in terminal is
            // Item1, not Item2.
            return OverrideTerminalId.OverrideSpecificTerminalId(
                terminal,
                ErrorInTerminal,
                SpecificKind + "." + OverrideString,
                base.TerminalSpecificKind);
        }
    }

    /// <summary>
    /// Represents the C#  implmentation of GetNotifierStatus core node 
    /// </summary>
    public class GetNotifierStatus : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// ElementName for GetNotifierStatus node
        /// </summary>
        public const string ElementName = "GetNotifierStatus";
        /// <summary>
        /// Unlike the fixed item enumerables in the other nodes, this is an owner collection built
        /// with this node as owner, sized to the seven terminals.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;
        private const string OverrideString = "error in";

        /// <summary>
        /// GetNotifierStatus class constructor
        /// </summary>
        /// <remarks>This constructor should only be used by XmlParserFactoryMethodAttribute.Create</remarks>
        protected GetNotifierStatus()
        {
            // Set up the terminals
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Input, VITypes.VoidNotifier, "notifier"),
                new NodeTerminal(Direction.Input, PFTypes.Error, "error in (no error)"),
                new NodeTerminal(Direction.Output, PFTypes.String, "notifier name"),
                new NodeTerminal(Direction.Output, VITypes.VoidNotifier, "notifier out"),
                new NodeTerminal(Direction.Output, PFTypes.String, "latest notification"),
                new NodeTerminal(Direction.Output, PFTypes.Int32, "number waiting"),
                new NodeTerminal(Direction.Output, PFTypes.Error, "error out")
            };
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the components of to be added to GetNotifierStatus node
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the Xml element name for GetNotifierStatus node
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// the XML parser factory method for the GetNotifierStatusNode element
        /// </summary>
        /// <param name="elementCreateInfo">The element creation information</param>
        /// <returns>the node that represents the element</returns>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static GetNotifierStatus Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new GetNotifierStatus();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Ensures that the view is up-to-date
        /// </summary>
        /// <param name="hints">hints for the arrange</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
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
            Bounds = new NationalInstruments.Core.SMRect(Left, Top, 40, 40);
            // Seven terminals are indexed in constructor order. An index past 6 would throw
            // IndexOutOfRangeException.
            var termArray = _terminals.OfType<NodeTerminal>().ToArray();
            termArray[0].Hotspot = new NationalInstruments.Core.SMPoint(0, 5);
            termArray[1].Hotspot = new NationalInstruments.Core.SMPoint(0, 35); 
            // The notifier name output is on the top edge (y = 0, x = 25), not on the right. The
            // right edge already holds four outputs at y = 5, 15, 25 and 35.
            termArray[2].Hotspot = new NationalInstruments.Core.SMPoint(25, 0); 
            termArray[3].Hotspot = new NationalInstruments.Core.SMPoint(40, 5);
            termArray[4].Hotspot = new NationalInstruments.Core.SMPoint(40, 15);
            termArray[5].Hotspot = new NationalInstruments.Core.SMPoint(40, 25);
            termArray[6].Hotspot = new NationalInstruments.Core.SMPoint(40, 35);
        }

        /// <summary>
        /// Builds the Dfir node associated with this GetNotifierStatus node
        /// </summary>
        /// <param name="terminalInfo">terminal related info</param>
        /// <param name="helper">DFIR node builder helper</param>
        /// <returns>a DFIR node</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return Dfir.GetNotifierStatusPrimitive.Create(null);
        }

        /// <summary>
        /// NodeTerminalsPropertySymbol is a property symbol to describe the NodeTerminals of this node
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<GetNotifierStatus>(NationalInstruments.SourceModel.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);


        private Terminal ErrorInTerminal
        {
            // Unlike the other three nodes, this reads the error in terminal through Terminals by
            // position, not through a typed field. It relies on the collection keeping the
            // constructor's order, where index 1 is "error in (no error)".
            get { return Terminals.ElementAt(1); }
        }

        /// <summary>
        /// TerminalSpecificKind for GetNotifierStatus node
        /// </summary>
        /// <param name="terminal">terminal for which this Specific Kind is being queried</param>
        /// <returns>TerminalSpecificKind</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // This is the same override as in the other nodes, with the error terminal located by
            // its position in Terminals.
            return OverrideTerminalId.OverrideSpecificTerminalId(
                terminal,
                ErrorInTerminal,
                SpecificKind + "." + OverrideString,
                base.TerminalSpecificKind);
        }
    }

    /// <summary>
    /// Represents the C#  implmentation of ReleaseNotifier core node 
    /// </summary>
    public class ReleaseNotifier : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// ElementName for ReleaseNotifier node
        /// </summary>
        public const string ElementName = "ReleaseNotifier";
        /// <summary>
        /// There are six terminals here because release adds the force destroy input. The Item
        /// order fixes the indices used by the accessors and default values below.
        /// </summary>
        private readonly SixItemEnumerable<Element> _terminals;
        /// <summary>
        /// The force destroy label doubles as the suffix of that terminal's specific id, so
        /// renaming it changes both.
        /// </summary>
        private const string ForceDestroyOverrideString = "force destroy";
        private const string ErrorInOverrideString = "error in";

        /// <summary>
        /// ReleaseNotifier class constructor
        /// </summary>
        /// <remarks>This constructor should only be used by XmlParserFactoryMethodAttribute.Create</remarks>
        protected ReleaseNotifier()
        {
            // Set up the terminals
            _terminals = new SixItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Input, VITypes.VoidNotifier, "notifier"),
                Item1 = new NodeTerminal(Direction.Input, PFTypes.Boolean, ForceDestroyOverrideString),
                Item2 = new NodeTerminal(Direction.Input, PFTypes.Error, "error in (no error)"),
                Item3 = new NodeTerminal(Direction.Output, PFTypes.String, "notifier name"),
                Item4 = new NodeTerminal(Direction.Output, PFTypes.String, "last notification"),
                Item5 = new NodeTerminal(Direction.Output, PFTypes.Error, "error out")
            };
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the components of to be added to ReleaseNotifier node
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the Xml element name for ReleaseNotifier node
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the default value that associated with an unwired terminal
        /// </summary>
        /// <param name="terminal">the Source Model representation of the unwired terminal</param>
        /// <returns>the default value to use for the provided terminal</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            var terminalIndex = terminal.Index;
            // Index 1 is the "force destroy" Boolean input in the constructor's order. When it is
            // unwired it defaults to false, and moving that terminal would silently hand this
            // default to a different one.
            if (terminalIndex == 1)
            {
                return false;
            }

            // All other unwired terminals, including notifier and error in, use whatever default
            // the base class provides.
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// the XML parser factory method for the ReleaseNotifierNode element
        /// </summary>
        /// <param name="elementCreateInfo">The element creation information</param>
        /// <returns>the node that represents the element</returns>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ReleaseNotifier Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new ReleaseNotifier();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Ensures that the view is up-to-date
        /// </summary>
        /// <param name="hints">hints for the arrange</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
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
            Bounds = new NationalInstruments.Core.SMRect(Left, Top, 40, 40);
            // The six terminals are indexed in constructor order. Index 1 is force destroy, placed
            // at y = 25, between the notifier (5) and error in (35).
            var termArray = _terminals.OfType<NodeTerminal>().ToArray();
            termArray[0].Hotspot = new NationalInstruments.Core.SMPoint(0, 5);
            termArray[1].Hotspot = new NationalInstruments.Core.SMPoint(0, 25);
            termArray[2].Hotspot = new NationalInstruments.Core.SMPoint(0, 35);
            termArray[3].Hotspot = new NationalInstruments.Core.SMPoint(40, 5);
            // Last notification takes y = 15. Notifier name takes y = 5 and error out takes y =
            // 35.
            termArray[4].Hotspot = new NationalInstruments.Core.SMPoint(40, 15);
            termArray[5].Hotspot = new NationalInstruments.Core.SMPoint(40, 35);
        }

        /// <summary>
        /// Builds the Dfir node associated with this ReleaseNotifier node
        /// </summary>
        /// <param name="terminalInfo">terminal related info</param>
        /// <param name="helper">DFIR node builder helper</param>
        /// <returns>a DFIR node</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return Dfir.ReleaseNotifierPrimitive.Create(null);
        }

        /// <summary>
        /// NodeTerminalsPropertySymbol is a property symbol to describe the NodeTerminals of this node
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<ReleaseNotifier>(NationalInstruments.SourceModel.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        private Terminal ForceDestroyTerminal
        {
            // Item1 is the Boolean force destroy input.
            get { return _terminals.Item1 as Terminal; }
        }

        private Terminal ErrorInTerminal
        {
            // Item2 is the error input, after the notifier and force destroy.
            get { return _terminals.Item2 as Terminal; }
        }

        /// <summary>
        /// TerminalSpecificKind for ReleaseNotifier node
        /// </summary>
        /// <param name="terminal">terminal for which this Specific Kind is being queried</param>
        /// <returns>TerminalSpecificKind</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // The two arrays are paired by position: terms[i] gets terminalIds[i]. Adding a
            // terminal to one array without the other would give it the wrong identifier.
            Terminal[] terms = {ForceDestroyTerminal, ErrorInTerminal};
            string[] terminalIds =
            {
                SpecificKind + "." + ForceDestroyOverrideString, SpecificKind + "." + ErrorInOverrideString
            };

            // Only force destroy and error in get an id built from SpecificKind plus their fixed
            // name. Every other terminal falls back to base.TerminalSpecificKind.
            return OverrideTerminalId.OverrideSpecificTerminalsId(
                terminal,
                terms,
                terminalIds,
                base.TerminalSpecificKind);
        }
    }
}
