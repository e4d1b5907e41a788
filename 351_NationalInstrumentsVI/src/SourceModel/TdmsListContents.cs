using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Source-model node that lists the groups of a TDMS file, or the channels of one group when
    /// "group name" is wired. Terminal order is fixed and the index-based accessors and icon
    /// hotspots below depend on it.
    /// </summary>
    public class TdmsListContents : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// the element name of the TDMS List Contents node.
        /// </summary>
        private const string ElementName = "TDMSListContents";

        /// <summary>
        /// Holds the seven terminals in declaration order. The accessors cast by index, so
        /// reordering this collection changes which terminal each property returns.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        // Only used to share identifier between a static property and instance methods
        private static readonly string _groupNameOutIdentifier = "group name out";
        /// <summary>
        /// Joined to SpecificKind and to the documentation resource base name. Changing either
        /// string changes the keys used to look up terminal documentation.
        /// </summary>
        private static readonly string _channelNamesIdentifier = "channel names";

        /// <summary>
        /// Private so that instances come only from Create, which runs Initialize after the
        /// terminals exist.
        /// </summary>
        private TdmsListContents()
        {
            // Outputs come first (indices 0-3) and inputs follow (4-6). SetIconViewGeometry and
            // the accessor properties assume exactly this order.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"),
                new NodeTerminal(Direction.Output, SolvaNia.StringArray2D, "group/channel names"),
                new NodeTerminal(Direction.Output, SolvaNia.StringArray1D, "group names"),
                new NodeTerminal(Direction.Output, VITypes.TDMSFileRefnum, "tdms file out"),
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"),
                new NodeTerminal(Direction.Input, SolvaNia.String, "group name"),
                new NodeTerminal(Direction.Input, VITypes.TDMSFileRefnum, "tdms file")
            };
            // Gives a fresh node icon geometry before any view hint arrives.
            SetIconViewGeometry();
        }

        #region Element

        /// <summary>
        /// Gets the components belonging to this element.
        /// </summary>
        /// <value>Member <see cref="ElementModelComponent"/>'s.</value>
        public override IEnumerable<Element> Components => _terminals;

        #endregion

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Creates an instance of <see cref="TdmsListContents"/> from the definition in xml.
        /// </summary>
        /// <param name="elementCreateInfo">the create info.</param>
        /// <returns>the <see cref="TdmsListContents"/> instance.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static TdmsListContents Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor must finish building the terminals before Initialize applies the
            // element create info.
            var instance = new TdmsListContents();
            instance.Initialize(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// this dependent node property is used to expose the node terminals for serialization.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<TdmsListContents>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout. A bounds change only moves the outputs
            // in the list view.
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
        /// Places the terminals on a 40x40 icon. Outputs sit on the right edge (x = 40) and inputs
        /// on the left (x = 0), at y = 5, 15, 25, 35. Indices follow the constructor order.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // "error out" is at the bottom right, the same height as "error in" at index 4.
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 25);
            terminals[2].Hotspot = new SMPoint(40, 15);
            terminals[3].Hotspot = new SMPoint(40, 5);
            terminals[4].Hotspot = new SMPoint(0, 35);
            terminals[5].Hotspot = new SMPoint(0, 15);
            terminals[6].Hotspot = new SMPoint(0, 5);
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Terminal info and helper are not used. The primitive is created the same way for
            // every instance.
            return TdmsListContentsPrimitive.Create(null);
        }

        /// <summary>
        /// Gets the NodeTerminal for the "error out" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "error out" terminal.</value>
        public NodeTerminal ErrorOutTerminal => (NodeTerminal)_terminals[0];

        /// <summary>
        /// Gets the NodeTerminal for the "group/channel names" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "group/channel names" terminal.</value>
        public NodeTerminal GroupOrChannelNamesTerminal => (NodeTerminal)_terminals[1];

        /// <summary>
        /// Gets the NodeTerminal for the "group names" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "group names" terminal.</value>
        public NodeTerminal GroupNamesTerminal => (NodeTerminal)_terminals[2];

        /// <summary>
        /// Gets the NodeTerminal for the "tdms file out" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "tdms file out" terminal.</value>
        public NodeTerminal ReferenceOutTerminal => (NodeTerminal)_terminals[3];

        /// <summary>
        /// Gets the NodeTerminal for the "error in" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "error in" terminal.</value>
        public NodeTerminal ErrorInTerminal => (NodeTerminal)_terminals[4];

        /// <summary>
        /// Gets the NodeTerminal for the "group name" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "group name" terminal.</value>
        public NodeTerminal GroupNameInTerminal => (NodeTerminal)_terminals[5];

        /// <summary>
        /// Gets the NodeTerminal for the "tdms file" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "tdms file" terminal.</value>
        public NodeTerminal ReferenceInTerminal => (NodeTerminal)_terminals[6];

        /// <inheritdoc />
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // When "group name" is wired, the two name outputs take on a different meaning: group
            // name out and channel names. They therefore report their own specific kind, suffixed
            // with the shared identifier.
            if (terminal == GroupNamesTerminal && this.GroupNameInTerminal.Connected)
            {
                return SpecificKind + "." + _groupNameOutIdentifier;
            }
            if (terminal == GroupOrChannelNamesTerminal && this.GroupNameInTerminal.Connected)
            {
                return SpecificKind + "." + _channelNamesIdentifier;
            }

            // Every other terminal, and the unwired case, keeps the default kind.
            return base.TerminalSpecificKind(terminal);
        }

        /// <inheritdoc />
        public override IDocumentation CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Only this node's own terminals are documented. A terminal from another node is
            // rejected.
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }

            // Only the two name outputs have documentation that depends on the wiring. All other
            // terminals use the base lookup.
            if (terminal == GroupNamesTerminal || terminal == GroupOrChannelNamesTerminal)
            {
                // Always overwritten by one of the two branches below, since the outer condition
                // admits only these two terminals.
                string identifier = string.Empty;

                if (terminal == GroupNamesTerminal)
                {
                    // While "group name" is wired, the documentation is keyed by the alternate
                    // identifier. Otherwise it uses the terminal's own identifier, e.g. "group
                    // names".
                    identifier = this.GroupNameInTerminal.Connected ? _groupNameOutIdentifier : terminal.TerminalIdentifier;
                }
                else if (terminal == GroupOrChannelNamesTerminal)
                {
                    identifier = this.GroupNameInTerminal.Connected ? _channelNamesIdentifier : terminal.TerminalIdentifier;
                }

                // Key format: resource base name, an underscore, then the identifier, e.g.
                // "<base>_channel names" when the group name is wired.
                string key = ResourceBasedDocumentation.GetResourceBaseName(this) + "_" + identifier;
                return new Documentation(ResourceBasedDocumentation.RetrieveForTerminal(Host, this, key));
            }
            else
            {
                return base.CreateDocumentationForTerminal(terminal);
            }
        }

    }
}
