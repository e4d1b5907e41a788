/*
 * Builds a diagram node on the control-proxy method base, reads and writes itself as an XML
 * element in the VI namespace, and lays out its icon terminals. The parser factory creates an
 * instance and then initializes it from the element data. The terminal list is taken from
 * SetMenuItemInfoNode.CreateTerminalInfo for the current ControlReferenceProxyType. Compiling
 * builds a SetMenuItemInfoNode for that same type. The icon layout and the five typed accessors
 * depend on the terminal order that this list produces.
 */
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This node is more or less the NS Method polymorphic with a different rep
    /// </summary>
    public class SetMenuItemInfo : ControlProxyMethod
    {
        private const string ElementName = "SetMenuItemInfo";

        /// <inheritdoc/>
        override public XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// The parser finds this method through the element name and namespace, so both must match
        /// XmlElementName or saved elements will not load.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static SetMenuItemInfo Create(IElementCreateInfo info)
        {
            var setMenuItemInfo = new SetMenuItemInfo();
            // Initialize runs only after construction, so the new object exists before any element
            // data is applied to it.
            setMenuItemInfo.Initialize(info);
            return setMenuItemInfo;
        }

        /// <summary>
        /// The constructor is protected, so code outside the class hierarchy creates instances
        /// through Create.
        /// </summary>
        protected SetMenuItemInfo() { }

        /// <summary>
        /// Positions 4 to 8 hold the menu-item terminals. These fixed indices must match the order
        /// that SetMenuItemInfoNode.CreateTerminalInfo returns, or each accessor will return the
        /// wrong terminal.
        /// </summary>
        public NodeTerminal ItemTagTerminal => NodeTerminals.ElementAt(4);
        public NodeTerminal ItemNameTerminal => NodeTerminals.ElementAt(5);
        public NodeTerminal IsEnabledTerminal => NodeTerminals.ElementAt(6);
        public NodeTerminal IsCheckedTerminal => NodeTerminals.ElementAt(7);
        public NodeTerminal ShortcutTerminal => NodeTerminals.ElementAt(8);

        override public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The compiled node is built from ControlReferenceProxyType only, so it matches the
            // type that GetTerminalInfo used for the terminal list.
            return SetMenuItemInfoNode.Create(null, ControlReferenceProxyType);
        }

        override protected IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo()
        {
            // The terminal layout depends on the proxy type. When ControlReferenceProxyType
            // changes, this list can change with it.
            return SetMenuItemInfoNode.CreateTerminalInfo(ControlReferenceProxyType);
        }

        override protected void SetIconViewGeometry()
        {
            // The icon size comes from CustomWidth and CustomHeight, and it is set before the
            // hotspots because the right and bottom hotspots use Width and Height.
            Width = (float)CustomWidth;
            Height = (float)CustomHeight;
            // Hotspots are set only when terminals exist, so an empty node still gets its size.
            // Reference and error use slots 0 and 1 on the left and right sides. The item tag is
            // at top slot 1. Name and enabled are at left slots 2 and 3. Checked and shortcut are
            // at bottom slots 1 and 2.
            if (NodeTerminals != null && NodeTerminals.Any())
            {
                ((Terminal)ReferenceInTerminal).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
                ((Terminal)ReferenceOutTerminal).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);
                ((Terminal)ErrorInTerminal).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
                ((Terminal)ErrorOutTerminal).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 1);
                ((Terminal)NodeTerminals.ElementAt(4)).Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 1);
                ((Terminal)NodeTerminals.ElementAt(5)).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
                ((Terminal)NodeTerminals.ElementAt(6)).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
                ((Terminal)NodeTerminals.ElementAt(7)).Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 1, Height);
                ((Terminal)NodeTerminals.ElementAt(8)).Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 2, Height);
            }
        }
    }
}
