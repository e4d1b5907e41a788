using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This class represents a DownloadGraphImage node.
    /// </summary>
    public class DownloadGraphImage : ControlProxyMethod
    {
        private const string ElementName = "DownloadGraphImage";

        /// <summary>
        /// Gets the image name terminal.
        /// </summary>
        public NodeTerminal ImageNameTerminal => NodeTerminals.ElementAt(4);

        /// <summary>
        /// Get XmlElement tag name.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Creates the DownloadGraphImage from the provided Element Create Info.
        /// </summary>
        /// <param name="elementCreateInfo"><see cref="IElementCreateInfo"/> object.</param>
        /// <returns><see cref="DownloadGraphImage"/> instance.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static DownloadGraphImage Create(IElementCreateInfo elementCreateInfo)
        {
            DownloadGraphImage dgi = new DownloadGraphImage();
            dgi.Initialize(elementCreateInfo);
            return dgi;
        }

        private DownloadGraphImage()
        {
        }

        /// <inheritdoc/>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Built with null, without the terminal info or helper passed in.
            return DownloadGraphImageNode.Create(null);
        }

        /// <summary>
        /// Gets terminal information to describe a list of terminals for this node.
        /// </summary>
        /// <returns>List of terminal info for the terminals.</returns>
        protected override IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo()
        {
            return DownloadGraphImageNode.CreateTerminalInfo();
        }

        /// <summary>
        /// Sets the icon view geometry.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            // The terminals may not exist yet when this runs, so geometry is applied only once
            // there is at least one terminal; the indexing below still assumes all five exist.
            if (Terminals.Any())
            {
                // The size comes from CustomWidth and CustomHeight instead of a fixed size, and
                // the hotspots below are placed relative to them.
                Bounds = new SMRect(Left, Top, (float)CustomWidth, (float)CustomHeight);
                var terminals = Terminals.OfType<NodeTerminal>().ToArray();
                // Terminals 0 and 1 sit 5 down on the left and right edges, 2 and 3 sit 5 up from
                // the bottom on those edges. For a height of 40 that puts them at 35.
                terminals[0].Hotspot = new SMPoint(0, 5);
                terminals[1].Hotspot = new SMPoint((float)CustomWidth, 5);
                terminals[2].Hotspot = new SMPoint(0, (float)(CustomHeight - 5));
                terminals[3].Hotspot = new SMPoint((float)CustomWidth, (float)(CustomHeight - 5));
                // The image name terminal, index 4, sits on the left edge 15 down, between
                // terminal 0 and the bottom-left terminal. ImageNameTerminal relies on this same
                // index.
                terminals[4].Hotspot = new SMPoint(0, 15);
            }
        }
    }
}
