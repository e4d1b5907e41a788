/*
 * Defines the diagram node that sets information on a menu item through a control reference, on
 * top of the control invoke node base. Create and XmlElementName share ElementName, so the node
 * round-trips through XML. BuildDfirNode and GetTerminalInfo both derive their results from
 * ControlReferenceProxyType, and SetIconViewGeometry places each terminal for the icon view.
 */
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using Node = NationalInstruments.Dfir.Node;
using XmlNames = NationalInstruments.VI.SourceModel.VIConstants;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The node used to set the information of a menu item.
    /// </summary>
    public class SetMenuItemInfo : ControlDotNetInvokeNode
    {
        /// <summary>
        /// Used by both XmlElementName and the parser factory attribute on Create.
        /// </summary>
        private const string ElementName = "SetMenuItemInfo";

        /// <summary>
        /// PolyVI: Get parsed XmlElementName of SetMenuItemInfo from the XElement.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, XmlNames.NamespaceString);
            }
        }

        /// <summary>
        /// Create method for this node.
        /// </summary>
        /// <param name="info">The create information for this element.</param>
        /// <returns>The created element.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNames.NamespaceString)]
        public static SetMenuItemInfo Create(IElementCreateInfo info)
        {
            SetMenuItemInfo setMenuItemInfo = new SetMenuItemInfo();
            // Init applies the create info after the protected constructor, which does no setup of
            // its own.
            setMenuItemInfo.Init(info);
            return setMenuItemInfo;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetMenuItemInfo"/> class.
        /// </summary>
        protected SetMenuItemInfo()
        {
        }

        /// <inheritdoc />
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The DFIR node is keyed on ControlReferenceProxyType, the same value GetTerminalInfo
            // uses, so compiled node and terminal layout come from one source.
            return SetMenuItemInfoNode.Create(null, ControlReferenceProxyType);
        }

        #region V2

        /// <inheritdoc />
        protected override CommonPluginNodeInfo GetTerminalInfo()
        {
            return SetMenuItemInfoNode.CreateTerminalInfo(ControlReferenceProxyType);
        }

        /// <inheritdoc />
        protected override void SetIconViewGeometry()
        {
            // Size is set first because the output and bottom hotspots below are computed from
            // Width and Height.
            Width = CustomWidth;
            Height = CustomHeight;

            // Skipped while there are no terminals, since ElementAt on an empty sequence throws.
            if (NodeTerminals != null && NodeTerminals.Any())
            {
                ReferenceInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
                ReferenceOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);

                ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
                ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 1);

                // Terminal 4 sits on the top edge, 5 and 6 are left-side inputs at rows 2 and 3
                // below reference and error, and 7 and 8 sit on the bottom edge at positions 1 and
                // 2.
                NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 1);
                NodeTerminals.ElementAt(5).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
                NodeTerminals.ElementAt(6).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
                NodeTerminals.ElementAt(7).Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 1, Height);
                NodeTerminals.ElementAt(8).Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 2, Height);
            }
        }
        #endregion
    }
}
