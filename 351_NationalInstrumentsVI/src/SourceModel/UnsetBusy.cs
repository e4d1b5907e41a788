using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.VI.SourceModel;
using CommonPluginNodeTerminalInfo = NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// UnsetBusy has an error in terminal, a target terminal, an error out terminal, and unsets the busy
    /// state on a control.
    /// </summary>
    public class UnsetBusy : ControlProxyMethod
    {
        private const string ElementName = "UnsetBusy";

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Create function for UnsetBusy.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static UnsetBusy Create(IElementCreateInfo elementCreateInfo)
        {
            var unsetBusy = new UnsetBusy();
            unsetBusy.Initialize(elementCreateInfo);
            return unsetBusy;
        }

        private UnsetBusy() { }

        /// <inheritdoc/>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return UnsetBusyNode.Create(null);
        }

        /// <summary>
        /// Unset busy has an input reference terminal, an input error terminal, an output reference terminal, and an output error terminal.
        /// </summary>
        protected override IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo()
        {
            return UnsetBusyNode.CreateTerminalInfo();
        }

        /// <summary>
        /// Arranges the bounds and hotspots for the icon view.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            // With no terminals there is nothing to place, and indexing the array below would
            // fail.
            if (Terminals.Any())
            {
                // The icon uses CustomWidth and CustomHeight, so the lower hotspots, which use
                // CustomHeight, sit on its bottom edge.
                Bounds = new NationalInstruments.Core.SMRect(Left, Top, CustomWidth, CustomHeight);
                NationalInstruments.SourceModel.NodeTerminal[] nodeTerminals = Terminals.OfType<NationalInstruments.SourceModel.NodeTerminal>().ToArray();
                // Assumes at least four terminals in the order given by
                // UnsetBusyNode.CreateTerminalInfo: left and right at the top, then left and right
                // at the bottom, five units from each edge.
                nodeTerminals[0].Hotspot = new NationalInstruments.Core.SMPoint(0, 5);
                nodeTerminals[1].Hotspot = new NationalInstruments.Core.SMPoint(CustomWidth, 5);
                nodeTerminals[2].Hotspot = new NationalInstruments.Core.SMPoint(0, CustomHeight - 5);
                nodeTerminals[3].Hotspot = new NationalInstruments.Core.SMPoint(CustomWidth, CustomHeight - 5);
            }
        }
    }
}
