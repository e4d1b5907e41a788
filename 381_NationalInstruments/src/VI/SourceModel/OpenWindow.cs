using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel.DynamicProperties;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// OpenWindow NIOpenWindow.h
    /// Opens the specified window, using Visual LabVIEW proxies.
    /// </summary>
    public class OpenWindow : ControlDotNetInvokeNode
    {
        /// <summary>
        /// This must match the identifier given to the modal terminal by OpenWindowNode's terminal
        /// info.
        /// </summary>
        private const string ModalTerminalIdentifier = "modal";
        /// <summary>
        /// This is converted once and shared, like in CloseWindow, so both nodes use the same
        /// window proxy type.
        /// </summary>
        private static readonly ValriTor _windowProxyValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(PanelExecutionWindowProxy), null, new VisualProxyTypeResolver());

        /// <summary>
        /// Xml Element name for the element
        /// </summary>
        private const string ElementName = "OpenWindow";

        /// <seealso cref="SourceElement.XmlElementName"/>
        public override XName XmlElementName => XName.Get(ElementName, NIVIConstants.ViNamespace);
        
        /// <summary>
        /// Creates the Element from the VI file.
        /// </summary>
        /// <param name="elementCreateInfo">Information used to create the element</param>
        /// <returns>New OpenWindow element</returns>
        [XmlParserFactoryMethod(ElementName, NIVIConstants.ViNamespace)]
        public static OpenWindow Create(IElementCreateInfo elementCreateInfo)
        {
            //do not replace any references in this method!
            var result = new OpenWindow();
            result.Init(elementCreateInfo);
            return result;
        }

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        protected OpenWindow()
        {
        }

        #endregion

        /// <inheritdoc />
        public override Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The created node takes its terminals from the terminal info passed in by the
            // compiler.
            var newNode = VI.Dfir.OpenWindowNode.Create(null, terminalInfo);

            return newNode;
        }

        /// <summary>
        /// Sets the default value for the terminal.  Can also be used to change the default value dependent on some other element
        /// value. 
        /// </summary>
        /// <param name="terminal">The terminal for which to get the default value.</param>
        /// <returns>The default value for the terminal based on the element state.</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // An unwired modal terminal takes the runtime node's default, so the editor and the
            // compiled code agree.
            if (terminal.TerminalIdentifier == ModalTerminalIdentifier)
            {
                return VI.Dfir.OpenWindowNode.ModalDefaultValue;
            }       
                
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <inheritdoc/>
        protected override CommonPluginNodeInfo GetTerminalInfo()
        {
            // The window input is typed as the window proxy converted above.
            return VI.Dfir.OpenWindowNode.CreateTerminalInfo(_windowProxyValriTor);
        }
    }
}
