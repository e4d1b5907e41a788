using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a function that inserts menu items into a menu.
    /// </summary>

    public class InsertMenuItems : ControlProxyMethod
    {
        /// <summary>
        /// The XML name of this element.
        /// </summary>
        private const string ElementName = "InsertMenuItems";

        /// <summary>
        /// This property is used by IXmlRoundTripNode to determine the XML element name of this element.
        /// </summary>
        public override XName XmlElementName
        {
            // The element name is qualified by the VI namespace, and together they must match the
            // XmlParserFactoryMethod attribute on Create so that saved files load back into this
            // type.
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }


        /// <summary>
        /// Parser Factory Method for InsertMenuItems.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static InsertMenuItems Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected, so parsing goes through this factory; Initialize must
            // run before the element is used.
            InsertMenuItems result = new InsertMenuItems();

            result.Initialize(elementCreateInfo);

            return result;
        }

        /// <summary>
        /// Creates a new instance of InsertMenuItems.
        /// </summary>
        protected InsertMenuItems()
        {
        }

        /// <summary>
        /// Gets the terminal information for the element.
        /// </summary>
        /// <returns>The terminal information for the element.</returns>
        protected override IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo()
        {
            // The terminal layout comes from the DFIR node for the current control reference type,
            // so the NodeTerminals indices below depend on that list's order.
            return InsertMenuItemsNode.CreateTerminalInfo(ControlReferenceProxyType);
        }

        /// <summary>
        /// Factory method that creates the InsertMenuItems DFIR node.
        /// </summary>
        /// <param name="terminalInfo"> Terminal information.</param>
        /// <param name="helper">Helper interface of DFIR builder.</param>
        /// <returns>DFIR node.</returns> 
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Null is passed for the parent, and terminalInfo and helper are not used; the node's
            // shape depends only on ControlReferenceProxyType.
            return InsertMenuItemsNode.Create(null, ControlReferenceProxyType);
        }

        #region NodeTerminals

        /// <summary>
        /// Gets the menu tag input terminal.
        /// </summary>
        public NodeTerminal MenuTagInTerminal => NodeTerminals.ElementAt(6);

        /// <summary>
        /// Gets the item names input terminal.
        /// </summary>
        public NodeTerminal ItemNamesInTerminal => NodeTerminals.ElementAt(4);

        /// <summary>
        /// Gets the item tags input terminal.
        /// </summary>
        public NodeTerminal ItemTagsInTerminal => NodeTerminals.ElementAt(5);

        /// <summary>
        /// Gets the after item input terminal.
        /// </summary>
        public NodeTerminal AfterItemInTerminal => NodeTerminals.ElementAt(7);

        /// <summary>
        /// Gets the item tags output terminal.
        /// </summary>
        public NodeTerminal ItemTagsOutTerminal => NodeTerminals.ElementAt(8);
        #endregion
    }
}
