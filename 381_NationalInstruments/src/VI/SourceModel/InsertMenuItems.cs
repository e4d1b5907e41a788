using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// InsertMenuItems source model for the front panel.
    /// </summary>
    public class InsertMenuItems : ControlDotNetInvokeNode
    {
        private const string ElementName = "InsertMenuItems";

        /// <summary>
        /// Initializes a new instance of the <see cref="InsertMenuItems"/> class.
        /// </summary>
        protected InsertMenuItems()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, XmlConstants.VINamespace);

        /// <summary>
        /// Creates an instance of InsertMenuItems.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns>A new InsertMenuItems.</returns>
        [XmlParserFactoryMethod(ElementName, XmlConstants.VINamespace)]
        public static InsertMenuItems Create(IElementCreateInfo elementCreateInfo)
        {
            var newInsertMenuItems = new InsertMenuItems();
            newInsertMenuItems.Init(elementCreateInfo);
            return newInsertMenuItems;
        }

        /// <summary>
        /// Gets Terminal info.
        /// </summary>
        /// <returns>Plugin node terminal info.</returns>
        protected override CommonPluginNodeInfo GetTerminalInfo()
        {
            // The terminal order comes from this info, so the indexes below are not in the order
            // they are declared: names are 4, tags are 5, the menu tag is 6, the after item is 7
            // and the tags output is 8.
            return VI.Dfir.InsertMenuItemsNode.CreateTerminalInfo(ControlReferenceProxyType);
        }

        /// <inheritdoc />
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return VI.Dfir.InsertMenuItemsNode.Create(null, ControlReferenceProxyType);
        }
         
        /// <summary>
        /// Gets menu tag terminal.
        /// </summary>
        public NodeTerminal MenuTagInTerminal => NodeTerminals.ElementAt(6);

        /// <summary>
        /// Gets item names terminal.
        /// </summary>
        public NodeTerminal ItemNamesInTerminal => NodeTerminals.ElementAt(4);

        /// <summary>
        /// Gets item tags terminal.
        /// </summary>
        public NodeTerminal ItemTagsInTerminal => NodeTerminals.ElementAt(5);

        /// <summary>
        /// Gets after item terminal.
        /// </summary>
        public NodeTerminal AfterItemInTerminal => NodeTerminals.ElementAt(7);

        /// <summary>
        /// Gets out terminal.
        /// </summary>
        internal NodeTerminal ItemTagsOutTerminal => NodeTerminals.ElementAt(8);
    }
}
