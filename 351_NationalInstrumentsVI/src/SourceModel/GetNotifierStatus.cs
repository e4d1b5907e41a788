using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;
using Dfir = NationalInstruments.Dfir;
using NI = NationalInstruments;
using Plugin = NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Source model node for the notifier status function: seven fixed terminals, a 40 by 40 icon,
    /// and a compiler node built without terminal info.
    /// </summary>
    public class GetNotifierStatus : NI.SourceModel.Node, IDfirBuilderNodeProvider
    {
        private GetNotifierStatus()
        {
            // The order of this list is fixed: the terminal properties below and the hotspots in
            // SetIconViewGeometry both index into it by position, so inserting or reordering
            // entries would move every later terminal.
            _terminals = new OwnerComponentCollection (this)
            {
              new NodeTerminal(Direction.Input, VITypes.VoidNotifier, "notifier"),
              new NodeTerminal(Direction.Input, SolvaNia.Error, "error in (no error)"),
              new NodeTerminal(Direction.Output, SolvaNia.String, "notifier name"),
              new NodeTerminal(Direction.Output, VITypes.VoidNotifier, "notifier out"),
              new NodeTerminal(Direction.Output, SolvaNia.String, "latest notification"),
              new NodeTerminal(Direction.Output, SolvaNia.Int32, "number waiting"),
              new NodeTerminal(Direction.Output, SolvaNia.Error, "error out")
            };

            // Called here so a new node has a size and terminal positions even before any view
            // event arrives.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Primitive Prim Wrapper reference terminal.
        /// </summary>
        public NodeTerminal ReferenceInTerminal => (NodeTerminal)_terminals[0];

        /// <summary>
        /// Primitive Error In reference terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal => (NodeTerminal)_terminals[1];

        /// <summary>
        /// Primitive notifier name reference terminal.
        /// </summary>
        public NodeTerminal NameTerminal => (NodeTerminal)_terminals[2];

        /// <summary>
        /// Primitive PrimWrapperOut reference terminal.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal => (NodeTerminal)_terminals[3];

        /// <summary>
        /// Primitive Latest Value Out reference terminal.
        /// </summary>
        public NodeTerminal ValueOutTerminal => (NodeTerminal)_terminals[4];

        /// <summary>
        /// Primitive # of Pending Waits reference terminal.
        /// </summary>
        public NodeTerminal NumberOfPendingWaitsTerminal => (NodeTerminal)_terminals[5];

        /// <summary>
        /// Primitive Error Out reference terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => (NodeTerminal)_terminals[6];

        /// <summary>
        /// Exposes terminals for the standard ExposeXXXXXPropertySymbol pattern.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Xml element name associated with this node.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Creates instances of the GetNotifierStatus class.
        /// </summary>
        [XmlParserFactoryMethod("GetNotifierStatus", "http://www.ni.com/LabVIEW.VI")]
        public static GetNotifierStatus Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new GetNotifierStatus ();
            element.Initialize (elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Exposes node terminals for serialization purposes.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<GetNotifierStatus>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Entry point for ensure view events
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Test for template hints
            if (hints.HasTemplateHint())
            {
                // Switching to the icon template resets bounds to the fixed icon size, because the
                // hotspots are absolute offsets that only fit a 40 by 40 box.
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
                // A bounds change without a template change only rearranges the outputs of the
                // list view, and the icon layout is left alone.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Updates the terminals for the icon view.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Keeps the current position and forces the size, so hotspots at x 40 sit on the right
            // edge.
            Bounds = new SMRect(Left, Top, 40, 40);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Inputs sit on the left edge (x 0), outputs on the right edge (x 40), and the name
            // output on the top edge; the error pair takes the bottom slot at y 35 on each side.
            terminals[0].Hotspot = new SMPoint(0, 5);
            terminals[1].Hotspot = new SMPoint(0, 35);
            terminals[2].Hotspot = new SMPoint(25, 0);
            terminals[3].Hotspot = new SMPoint(40, 5);
            terminals[4].Hotspot = new SMPoint(40, 15);
            terminals[5].Hotspot = new SMPoint(40, 25);
            terminals[6].Hotspot = new SMPoint(40, 35);
        }

        /// <summary>
        /// Creates a preliminary Dfir Node equivalent for the Source Model Node.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The terminal info and helper are unused; the primitive is created the same way for
            // every instance of this node.
            return GetNotifierStatusPrimitive.Create(null);
        }

        private readonly OwnerComponentCollection _terminals;

        private const string ElementName = "GetNotifierStatus";

        private const string OverrideString = "error in";

        /// <summary>
        /// Only the error input gets a substitute specific kind, built from OverrideString; every
        /// other terminal goes through the base behavior.
        /// </summary>
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            return OverrideTerminalId.OverrideSpecificTerminalId(terminal, ErrorInTerminal, $"{SpecificKind}.{OverrideString}", base.TerminalSpecificKind);
        }
    }
}
