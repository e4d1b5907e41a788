using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using XmlParser = NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary> 
    /// Represents a VI .GetMenuItemInfo node
    /// </summary> 
    public class GetMenuItemInfo : ControlDotNetInvokeNode
    {
        #region XML Constants

        /// <summary>
        /// Element name for this node.
        /// </summary>
        private const string ElementName = "GetMenuItemInfo";

        #endregion

        #region Element Factory

        /// <summary>
        /// Gets the XML element name.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }

        /// <summary>
        /// Creates a View object from XML when reading a .vi or subVI.
        /// </summary>
        /// <param name="info">The element info.</param>
        /// <returns>The new object.</returns>
        [XmlParser(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static GetMenuItemInfo Create(IElementCreateInfo info)
        {
            // Parsing goes through this factory so Init runs on every instance built from a saved
            // file; the protected constructor keeps other code from skipping it.
            GetMenuItemInfo element = new GetMenuItemInfo();
            element.Init(info);
            return element;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Don't call this constructor. Use the factory method <see cref="Create"/>.
        /// </summary>
        protected GetMenuItemInfo()
        {
        }
        #endregion

        #region Dfir Creation

        /// <summary>
        /// Creates the dfir node.
        /// </summary>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="helper">The helper.</param>
        /// <returns>Get Menu Item Info node.</returns>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The first argument is passed as null, so the compiler node is built from the control
            // reference proxy type alone; the terminal info handed in is not used here.
            return VI.Dfir.GetMenuItemInfoNode.Create(null, ControlReferenceProxyType);
        }

        /// <summary>
        /// Gets the terminal info.
        /// </summary>
        /// <returns>The terminal info</returns>
        protected override CommonPluginNodeInfo GetTerminalInfo()
        {
            // Terminal layout follows the control reference proxy type, so the set and order of
            // terminals depends on that type, and the index-based hotspots below assume the order
            // it produces.
            return VI.Dfir.GetMenuItemInfoNode.CreateTerminalInfo(ControlReferenceProxyType);
        }
        #endregion

        /// <summary>
        /// Sets the icon view geometry.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            // Size is applied before the hotspots because the output and bottom hotspots are
            // placed using Width and Height.
            Width = CustomWidth;
            Height = CustomHeight;

            // Terminals may not exist yet during early layout; with an empty collection this skips
            // all hotspot placement instead of failing in ElementAt.
            if (NodeTerminals != null && NodeTerminals.Any())
            {
                // set the input and output terminal hotspots
                ReferenceInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Medium, VIIconLayoutUtilities.IconTopLabel);
                ReferenceOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Medium, Width, VIIconLayoutUtilities.IconTopLabel);

                ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Medium, VIIconLayoutUtilities.IconBottomLabel);
                ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Medium, Width, VIIconLayoutUtilities.IconBottomLabel);

                // Terminals four to nine are reached by position, so the collection must hold at
                // least ten entries here or ElementAt throws; changing terminal order in the
                // terminal info moves these hotspots onto other terminals.
                this.NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Medium, VIIconLayoutUtilities.IconBottomLabel);
                this.NodeTerminals.ElementAt(5).Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Medium, VIIconLayoutUtilities.IconBottomFutureLabel);
                this.NodeTerminals.ElementAt(6).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Medium, Width, VIIconLayoutUtilities.IconBottomFutureLabel);
                this.NodeTerminals.ElementAt(7).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Medium, Width, 3);
                this.NodeTerminals.ElementAt(8).Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Medium, VIIconLayoutUtilities.IconBottomFutureLabel, Height);
                this.NodeTerminals.ElementAt(9).Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Medium, VIIconLayoutUtilities.IconBottomLabel, Height);
            }
        }
    }
}
