/*
 * A sealed diagram node with five fixed terminals, built from the terminal info of the Dfir
 * GetComponentByNameNode. The XML parser reaches it through Create, which constructs the node and
 * then runs Init. The constructor has already built the terminals and placed them on the icon.
 * Components returns that same fixed list, and BuildDfirNode creates the Dfir node without using
 * its arguments.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.CommonModel;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    public sealed class GetComponentByName : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Built once in the constructor and never changed afterwards, and Components hands out
        /// this same sequence.
        /// </summary>
        private readonly IEnumerable<Element> _terminals;

        public const string ElementName = "GetComponentByName";

        private GetComponentByName()
        {
            _terminals = new List<Element>();
            var terminalInfo = GetTerminalInfo();
            _terminals = terminalInfo.CreateSourceModelTerminals();
            // The icon geometry is set here in the constructor, so it exists before Create calls
            // Init.
            SetIconViewGeometry();
        }

        public override IEnumerable<Element> Components => _terminals;
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// These accessors address terminals by position, so they rely on the order the terminal
        /// info creates them in, and ElementAt throws if fewer than five exist.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals.ElementAt(0);
        public Terminal ComponentReferenceTerminal => Terminals.ElementAt(1);
        public Terminal ErrorInTerminal => Terminals.ElementAt(2);
        public Terminal ComponentNameTerminal => Terminals.ElementAt(3);
        public Terminal ApplicationReferenceTerminal => Terminals.ElementAt(4);

        /// <summary>
        /// Exposes the node's fixed terminals as a property, serialized with the connected fixed
        /// reference serializer.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<GetComponentByName>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        /// <summary>
        /// Registered as the XML parser factory for this element name in the VI namespace. It
        /// builds the node and then calls Init with the create info.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static GetComponentByName Create(IElementCreateInfo elementCreateInfo)
        {
            GetComponentByName getComponentByName = new GetComponentByName();
            getComponentByName.Init(elementCreateInfo);
            return getComponentByName;
        }

        /// <summary>
        /// A template change re-lays the whole node as an icon or a list, while a bounds change
        /// only rearranges the list view outputs.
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
                this.ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top but fixes the size at 40 by 40. Indexes 0 and 1 go on
            // the right edge at y = 35 and 5, and indexes 2, 3 and 4 go on the left edge at y =
            // 35, 15 and 5. There must be at least five node terminals or the indexing throws.
            Bounds = new SMRect(Left, Top, 40, 40);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 5);
            terminals[2].Hotspot = new SMPoint(0, 35);
            terminals[3].Hotspot = new SMPoint(0, 15);
            terminals[4].Hotspot = new SMPoint(0, 5);
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Ignores both terminalInfo and helper and passes null to the Dfir factory.
            return Dfir.GetComponentByNameNode.Create(null);
        }

        private CommonPluginNodeInfo GetTerminalInfo()
        {
            return Dfir.GetComponentByNameNode.CreateTerminalInfo();
        }
    }
}
