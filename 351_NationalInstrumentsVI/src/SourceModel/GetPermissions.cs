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
    /// Source model node for the file permissions function: two inputs, five outputs, and a 40 by
    /// 40 icon.
    /// </summary>
    public class GetPermissions : NI.SourceModel.Node, IDfirBuilderNodeProvider
    {
        private GetPermissions()
        {
            // Unlike the other nodes, outputs come first and inputs last, and the properties and
            // hotspots below depend on exactly this order.
            _terminals = new OwnerComponentCollection (this)
            {
              new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"),
              new NodeTerminal(Direction.Output, SolvaNia.String, "group"),
              new NodeTerminal(Direction.Output, SolvaNia.String, "owner"),
              new NodeTerminal(Direction.Output, SolvaNia.Path, "path out"),
              new NodeTerminal(Direction.Output, SolvaNia.Int16, "permissions"),
              new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"),
              new NodeTerminal(Direction.Input, SolvaNia.Path, "path")
            };

            // Gives the node its icon geometry at construction so it is valid before the first
            // view event.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Primitive error out reference terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => (NodeTerminal)_terminals[0];

        /// <summary>
        /// Primitive group reference terminal.
        /// </summary>
        public NodeTerminal GroupTerminal => (NodeTerminal)_terminals[1];

        /// <summary>
        /// Primitive owner reference terminal.
        /// </summary>
        public NodeTerminal OwnerTerminal => (NodeTerminal)_terminals[2];

        /// <summary>
        /// Primitive path out reference terminal.
        /// </summary>
        public NodeTerminal PathOutTerminal => (NodeTerminal)_terminals[3];

        /// <summary>
        /// Primitive permissions reference terminal.
        /// </summary>
        public NodeTerminal PermissionsTerminal => (NodeTerminal)_terminals[4];

        /// <summary>
        /// Primitive error in reference terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal => (NodeTerminal)_terminals[5];

        /// <summary>
        /// Primitive path reference terminal.
        /// </summary>
        public NodeTerminal PathInTerminal => (NodeTerminal)_terminals[6];

        /// <summary>
        /// Exposes terminals for the standard ExposeXXXXXPropertySymbol pattern.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Xml element name associated with this node.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Creates instances of the GetPermissions class.
        /// </summary>
        [XmlParserFactoryMethod("GetPermissions", "http://www.ni.com/LabVIEW.VI")]
        public static GetPermissions Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new GetPermissions ();
            element.Initialize (elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Exposes node terminals for serialization purposes.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<GetPermissions>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Entry point for ensure view events
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Test for template hints
            if (hints.HasTemplateHint())
            {
                // Icon template restores the fixed geometry; any other template falls back to the
                // list layout.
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
            // The size is forced to 40 by 40 while the position is kept, matching the edge
            // coordinates used below.
            Bounds = new SMRect(Left, Top, 40, 40);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Outputs run bottom to top on the right edge, so error out at index 0 lands at y 35
            // and path out at index 3 at y 5, level with the path input.
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 25);
            terminals[2].Hotspot = new SMPoint(40, 15);
            terminals[3].Hotspot = new SMPoint(40, 5);
            // Permissions is the only output on the top edge.
            terminals[4].Hotspot = new SMPoint(25, 0);
            // Error in and path sit on the left edge at the same heights as error out and path
            // out.
            terminals[5].Hotspot = new SMPoint(0, 35);
            terminals[6].Hotspot = new SMPoint(0, 5);
        }

        /// <summary>
        /// Creates a preliminary Dfir Node equivalent for the Source Model Node.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The arguments are not used; every instance yields an equal primitive.
            return GetPermissionsPrimitive.Create(null);
        }

        private readonly OwnerComponentCollection _terminals;

        private const string ElementName = "GetPermissions";
    }
}
