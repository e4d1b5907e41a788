/*
 * A diagram node with five terminals, taken from the terminal info of the Dfir GetPanelImageNode.
 * The XML parser reaches it through Create, which calls Init. Init adds the terminals in order and
 * places them on a 40 by 40 icon, and EnsureView re-lays them when the template or bounds change.
 * BuildDfirNode forwards the terminal info to the Dfir node.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.CommonModel;

// ReSharper disable StringLiteralTypo

namespace NationalInstruments.VI.SourceModel
{
    public class GetPanelImage : Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "GetPanelImage";

        /// <summary>
        /// Created on the first read of Components instead of in the constructor.
        /// </summary>
        private OwnerComponentCollection _components;

        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static GetPanelImage Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new GetPanelImage();
            node.Init(elementCreateInfo);
            return node;
        }

        protected GetPanelImage()
        {
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Passes null as the first argument and forwards the terminal info it receives
            // unchanged.
            return Dfir.GetPanelImageNode.Create(null, terminalInfo);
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

        /// <summary>
        /// Terminals are added after base.Init in the order the terminal info creates them. That
        /// order fixes the indexes used by both SetIconViewGeometry and the accessors below.
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            CommonPluginNodeInfo terminalInfo = Dfir.GetPanelImageNode.CreateTerminalInfo();

            foreach (NodeTerminal terminal in terminalInfo.CreateSourceModelTerminals())
            {
                AddComponent(terminal);
            }

            SetIconViewGeometry();
        }

        /// <summary>
        /// Even indexes 0 and 2 sit on the left edge at y = 5 and 15, and indexes 1, 3 and 4 sit on
        /// the right edge at y = 5, 15 and 35. Fewer than five terminals makes ElementAt throw.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Width = 40;
            Height = 40;
            Terminals.ElementAt(0).Hotspot = new SMPoint(0, 5);
            // Width is read after it has been set to 40, so the right-edge points land at x = 40.
            Terminals.ElementAt(1).Hotspot = new SMPoint(Width, 5);
            Terminals.ElementAt(2).Hotspot = new SMPoint(0, 15);
            Terminals.ElementAt(3).Hotspot = new SMPoint(Width, 15);
            Terminals.ElementAt(4).Hotspot = new SMPoint(Width, 35);
        }

        /// <summary>
        /// Even a read creates the collection if it is missing, so Components never returns null.
        /// </summary>
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        public NodeTerminal ReferenceInTerminal => NodeTerminals.ElementAt(0);

        public NodeTerminal ReferenceOutTerminal => NodeTerminals.ElementAt(1);

        public NodeTerminal ErrorInTerminal => NodeTerminals.ElementAt(2);

        public NodeTerminal ErrorOutTerminal => NodeTerminals.ElementAt(3);

        public NodeTerminal ImageDataTerminal => NodeTerminals.ElementAt(4);
    }
}
