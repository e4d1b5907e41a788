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
    /// DeleteMenuItems source model for the front panel.
    /// </summary>
    public class DeleteMenuItems : ControlDotNetInvokeNode
    {
        /// <summary>
        /// This must stay equal to the name in the XmlParserFactoryMethod attribute and in
        /// XmlElementName, or saved nodes will not load again.
        /// </summary>
        private const string ElementName = "DeleteMenuItems";

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteMenuItems"/> class.
        /// </summary>
        protected DeleteMenuItems()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, XmlConstants.VINamespace);

        /// <summary>
        /// Creates an instance of DeleteMenuItems.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns>A new DeleteMenuItems.</returns>
        [XmlParserFactoryMethod(ElementName, XmlConstants.VINamespace)]
        public static DeleteMenuItems Create(IElementCreateInfo elementCreateInfo)
        {
            var newDeleteMenuItems = new DeleteMenuItems();
            newDeleteMenuItems.Init(elementCreateInfo);
            return newDeleteMenuItems;
        }

        /// <inheritdoc />
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiled node is built from the shared proxy type rather than from terminalInfo,
            // so its terminals are meant to match GetTerminalInfo.
            return DeleteMenuItemsNode.Create(null, ControlReferenceProxyType);
        }

        /// <summary>
        /// Gets Terminal info.
        /// </summary>
        /// <returns>Plugin node terminal info.</returns>
        protected override CommonPluginNodeInfo GetTerminalInfo()
        {
            // The terminal order set here fixes indexes 4 and 5 below; the first four are the
            // reference and error terminals of the base class.
            return VI.Dfir.DeleteMenuItemsNode.CreateTerminalInfo(ControlReferenceProxyType);
        }

        /// <summary>
        /// Gets menu tag in terminal. 
        /// </summary>
        public NodeTerminal MenuTagInTerminal => NodeTerminals.ElementAt(4);

        /// <summary>
        /// Gets items in terminal.
        /// </summary>
        public NodeTerminal ItemsInTerminal => NodeTerminals.ElementAt(5);
    }
}
