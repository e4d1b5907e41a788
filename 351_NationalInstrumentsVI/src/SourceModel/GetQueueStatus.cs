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
    /// Source model node for the queue status function: three inputs, eight outputs, and a 40 by 40
    /// icon with terminals on all four edges.
    /// </summary>
    public class GetQueueStatus : NI.SourceModel.Node, IDfirBuilderNodeProvider
    {
        private GetQueueStatus()
        {
            // Entries are addressed by index in the properties and in SetIconViewGeometry, and by
            // their names in TerminalSpecificKind, so both order and names must stay in step.
            _terminals = new OwnerComponentCollection (this)
            {
              new NodeTerminal(Direction.Input, VITypes.VoidQueue, "queue"),
              new NodeTerminal(Direction.Input, SolvaNia.Boolean, "return elements"),
              new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"),
              new NodeTerminal(Direction.Output, SolvaNia.Int32, "max queue size"),
              new NodeTerminal(Direction.Output, SolvaNia.Void, "elements"),
              new NodeTerminal(Direction.Output, SolvaNia.String, "queue name"),
              new NodeTerminal(Direction.Output, SolvaNia.Int32, "# elements in queue"),
              new NodeTerminal(Direction.Output, VITypes.VoidQueue, "queue out"),
              new NodeTerminal(Direction.Output, SolvaNia.Int32, "# pending remove"),
              new NodeTerminal(Direction.Output, SolvaNia.Int32, "# pending insert"),
              new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"),
            };

            // Sets the icon geometry at construction so a new node has valid terminal positions.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Primitive Prim Wrapper reference terminal.
        /// </summary>
        public NodeTerminal ReferenceInTerminal => (NodeTerminal)_terminals[0];

        /// <summary>
        /// Primitive Return Elements reference terminal.
        /// </summary>
        public NodeTerminal ShouldReturnElementsTerminal => (NodeTerminal)_terminals[1];

        /// <summary>
        /// Primitive Error In reference terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal => (NodeTerminal)_terminals[2];

        /// <summary>
        /// Primitive Maximum Number of Elements reference terminal.
        /// </summary>
        public NodeTerminal MaxNumberOfElementsTerminal => (NodeTerminal)_terminals[3];

        /// <summary>
        /// Primitive Elements reference terminal.
        /// </summary>
        public NodeTerminal ValuesOutTerminal => (NodeTerminal)_terminals[4];

        /// <summary>
        /// Primitive Queue name reference terminal.
        /// </summary>
        public NodeTerminal NameTerminal => (NodeTerminal)_terminals[5];

        /// <summary>
        /// Primitive Number of Elements reference terminal.
        /// </summary>
        public NodeTerminal NumberOfElementsTerminal => (NodeTerminal)_terminals[6];

        /// <summary>
        /// Primitive PrimWrapperOut reference terminal.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal => (NodeTerminal)_terminals[7];

        /// <summary>
        /// Primitive Number of Pending Removes reference terminal.
        /// </summary>
        public NodeTerminal NumberOfPendingRemovesTerminal => (NodeTerminal)_terminals[8];

        /// <summary>
        /// Primitive Number of Pending Inserts reference terminal.
        /// </summary>
        public NodeTerminal NumberOfPendingInsertsTerminal => (NodeTerminal)_terminals[9];

        /// <summary>
        /// Primitive Error Out reference terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => (NodeTerminal)_terminals[10];

        /// <summary>
        /// Exposes terminals for the standard ExposeXXXXXPropertySymbol pattern.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Xml element name associated with this node.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Creates instances of the GetQueueStatus class.
        /// </summary>
        [XmlParserFactoryMethod("GetQueueStatus", "http://www.ni.com/LabVIEW.VI")]
        public static GetQueueStatus Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new GetQueueStatus ();
            element.Initialize (elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Exposes node terminals for serialization purposes.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<GetQueueStatus>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Entry point for ensure view events
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Test for template hints
            if (hints.HasTemplateHint())
            {
                // Icon template resets the fixed geometry; any other template uses the list
                // layout.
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
                // A bounds change alone only rearranges the list view outputs.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Updates the terminals for the icon view.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Forces a 40 by 40 size at the current position; the hotspots below assume it.
            Bounds = new SMRect(Left, Top, 40, 40);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Inputs on the left edge at y 5, 15 and 35; the gap at 25 keeps error in level with
            // error out.
            terminals[0].Hotspot = new SMPoint(0, 5);
            terminals[1].Hotspot = new SMPoint(0, 15);
            terminals[2].Hotspot = new SMPoint(0, 35);
            // Two outputs go on the top edge and two on the bottom edge (y 40), paired at x 15 and
            // x 25.
            terminals[3].Hotspot = new SMPoint(15, 0);
            terminals[4].Hotspot = new SMPoint(15, 40);
            terminals[5].Hotspot = new SMPoint(25, 0);
            terminals[6].Hotspot = new SMPoint(25, 40);
            // The remaining four outputs fill the right edge at y 5, 15, 25 and 35, with the queue
            // reference at the top beside the queue input.
            terminals[7].Hotspot = new SMPoint(40, 5);
            terminals[8].Hotspot = new SMPoint(40, 15);
            terminals[9].Hotspot = new SMPoint(40, 25);
            terminals[10].Hotspot = new SMPoint(40, 35);
        }

        /// <summary>
        /// Creates a preliminary Dfir Node equivalent for the Source Model Node.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The terminal info and helper are unused.
            return GetQueueStatusPrimitive.Create(null);
        }

        /// <summary>
        /// Names beginning with "#" get a specific kind where "#" is spelled out as "number"; for
        /// example "# pending insert" becomes "&lt;SpecificKind&gt;.number pending insert". The
        /// comparisons are exact, so a renamed terminal silently falls through to the base
        /// behavior.
        /// </summary>
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            if (terminal.TerminalIdentifier == "# elements in queue")
            {
                return $"{SpecificKind}.number elements in queue";
            }
            else if (terminal.TerminalIdentifier == "# pending remove")
            {
                return $"{SpecificKind}.number pending remove";
            }
            else if (terminal.TerminalIdentifier == "# pending insert")
            {
                return $"{SpecificKind}.number pending insert";
            }
            else
            {
                return base.TerminalSpecificKind(terminal);
            }
        }

        private readonly OwnerComponentCollection _terminals;

        private const string ElementName = "GetQueueStatus";
    }
}
