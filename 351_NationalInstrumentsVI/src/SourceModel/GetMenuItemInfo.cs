using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
	
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Restricted.VI.SourceModel;


namespace NationalInstruments.VI.SourceModel
{
	///<summary>
	/// GetMenuItemInfo class
	///</summary>
    public class GetMenuItemInfo : MocCommon.SourceModel.ControlProxyMethod
    {
        private const string ElementName = "GetMenuItemInfo";

		/// <summary><see cref="Element.XmlElementName"/></summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }
		
		/// <summary>
		/// Creates and initializes a new instance from the given create info.
		/// </summary>
        [XmlParserFactoryMethod("GetMenuItemInfo", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static new GetMenuItemInfo Create(IElementCreateInfo info)
        {
            GetMenuItemInfo newInstance = new GetMenuItemInfo();
            newInstance.Initialize(info);
            return newInstance;
        }

        /// <summary>
        /// The default constructor.
        /// </summary>
        private GetMenuItemInfo()
        {
        }

		#region Properties

        /// <summary>
        /// ItemTag node terminal
        /// </summary>
        public NodeTerminal ItemTagTerminal
        {
            // Positions 4 to 9 follow the order produced by
            // GetMenuItemInfoNode.CreateTerminalInfo; these getters and SetIconViewGeometry must
            // change with that order.
            get { return NodeTerminals.ElementAt(4); } 
        }

        /// <summary>
        /// SubItemTags node terminal
        /// </summary>
        public NodeTerminal SubItemTagsTerminal
        {
            get { return NodeTerminals.ElementAt(5); }
        }

        /// <summary>
        /// ItemName node terminal. Returns the node terminal that represents the ItemName parameter. This is an output. 
        /// </summary>
        public NodeTerminal ItemNameTerminal
        {
            get { return NodeTerminals.ElementAt(6); }
        }
        
        /// <summary>
        /// IsEnabled node terminal. Returns the node terminal that represents the IsEnabled parameter. This is an output.
        /// </summary>
        public NodeTerminal IsEnabledTerminal
        {
            get { return NodeTerminals.ElementAt(7); }
        }
		
		/// <summary>
        /// IsChecked node terminal. Returns the node terminal that represents the IsChecked parameter.
        /// </summary>
        public NodeTerminal IsCheckedTerminal
        {
            get { return NodeTerminals.ElementAt(8); }
        }
		
		/// <summary>
        /// Shortcut node terminal. Returns the node terminal that represents the Shortcut parameter.
        /// </summary>
        public NodeTerminal ShortcutTerminal
        {
            get { return NodeTerminals.ElementAt(9); }
        }
		
       #endregion

        #region Other Overrides

        /// <summary>
        /// Creates the Dfir node to represent this element
        /// </summary>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node depends only on the control reference type, the same value that
            // sets the terminal list in GetTerminalInfo.
            return GetMenuItemInfoNode.Create(null, ControlReferenceProxyType);
        }
		
		#endregion

		#region Overrides
		/// <summary>
        /// GetTerminalInfo creates the terminal description based on the terminals creation rules.
        /// </summary>
        /// <returns>IReadOnlyList of CommonPluginNodeTerminalInfo describing the Node Terminals and respective properties.</returns>
        protected override IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo()
        {
            // The terminal set is rebuilt from the reference type, so the fixed positions used by
            // the getters below assume every type yields the same layout.
            return GetMenuItemInfoNode.CreateTerminalInfo(ControlReferenceProxyType);
        }
		
		/// <see cref="Node.SetIconViewGeometry" />
        protected override void SetIconViewGeometry()
        {   
            this.Width = (float)CustomWidth;
            this.Height = (float)CustomHeight;

            // Geometry may be set before any terminals exist; in that case only the size is
            // applied.
            if((this.NodeTerminals != null) && (this.NodeTerminals.Any()))
            {
                ReferenceInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
                ReferenceOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, this.Width, 0);

                ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
                ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, this.Width, 1);
		
                // Item tag and sub-item tags sit on the top edge, item name and enabled state on
                // the right below reference and error, and checked state and shortcut on the
                // bottom edge.
                NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 1);
                NodeTerminals.ElementAt(5).Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 2);
				NodeTerminals.ElementAt(6).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, this.Width, 2);
                NodeTerminals.ElementAt(7).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, this.Width, 3);
                NodeTerminals.ElementAt(8).Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 2, this.Height);
                NodeTerminals.ElementAt(9).Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 1, this.Height);
            }
        }
		#endregion
    }
}
