/*
 * OpenWindow is a control-proxy method node. It is read from and written to XML as the
 * "OpenWindow" element in the LabVIEW.VI namespace, and Create builds instances and initializes
 * them. Its terminal list comes from OpenWindowNode.CreateTerminalInfo, fed with a proxy type
 * shared by every instance. When compiled, it produces an OpenWindowNode. The terminal with
 * identifier "modal" falls back to OpenWindowNode.ModalDefaultValue, and every other terminal uses
 * the base default.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DataTypesType = NationalInstruments.DataTypes.ValriTor;
using DfirNode = NationalInstruments.Dfir.Node ;

namespace NationalInstruments.VI.SourceModel
{
    public class OpenWindow : ControlProxyMethod
    {
        #region Members
        /// <summary>
        /// Computed once for the type and shared by all instances: the .NET type
        /// PanelExecutionWindowProxy is converted into a ValriTor through a
        /// VisualProxyTypeResolver, and this becomes the window type given to the terminal info.
        /// </summary>
        static private readonly DataTypesType _windowProxyValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(PanelExecutionWindowProxy), null, new VisualProxyTypeResolver());
        /// <summary>
        /// A terminal whose TerminalIdentifier equals this string exactly gets
        /// OpenWindowNode.ModalDefaultValue as its default in GetDefaultValueForTerminal.
        /// </summary>
        const string ModalTerminalIdentifier = "modal";
        #endregion

        #region Ctor
        /// <summary>
        /// Protected so that instances are made through Create, which also runs Initialize.
        /// </summary>
        protected OpenWindow()
        {
        }
        #endregion

        #region Serialization
        private const string ElementName = "OpenWindow";
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        #endregion

        #region Parsing
        /// <summary>
        /// Optionally called factory method to create a Source Model <see cref="Element"/> using an instance of <see cref="IElementCreateInfo"/>
        /// This is used with custom serialization.
        /// </summary>
        /// <param name="elementCreateInfo">Structure used to initialize model <see cref="Element"/>.</param>
        /// <returns>Instance of <see cref="OpenWindow"/>.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static OpenWindow Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new OpenWindow();
            // Initialize applies the create info before the element is handed to the parser.
            element.Initialize(elementCreateInfo);
            return element;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Modal terminal of openWindow node
        /// control modal
        /// </summary>
        public NodeTerminal ModalTerminal { get { return NodeTerminals.ElementAt(4); } }
        #endregion
        #region Methods
        protected override IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo()
        {
            // The node's terminals are defined by OpenWindowNode from the window proxy type, not
            // by a hand-built collection.
            return OpenWindowNode.CreateTerminalInfo(_windowProxyValriTor);
        }
        public override DfirNode BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Uses the terminal infos supplied by the DFIR builder rather than rebuilding them
            // from the proxy type; null is passed as the first argument.
            var node = OpenWindowNode.Create(null, terminalInfo.TerminalInfos);
            return node;
        }
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            if (terminal.TerminalIdentifier == ModalTerminalIdentifier)
                return OpenWindowNode.ModalDefaultValue;
            // Any terminal other than "modal" keeps the base class default.
            return base.GetDefaultValueForTerminal(terminal);
        }
        #endregion
    }
}
