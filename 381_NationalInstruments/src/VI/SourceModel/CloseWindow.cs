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
    /// CloseWindow NICloseWindow.h
    /// Closes the specified window, using Visual LabVIEW proxies.
    /// </summary>
    public class CloseWindow : ControlDotNetInvokeNode
    {
        /// <summary>
        /// The window proxy type is converted once per type and shared by all instances; it sets
        /// the window terminal's type.
        /// </summary>
        private static readonly ValriTor _windowProxyValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(PanelExecutionWindowProxy), null, new VisualProxyTypeResolver());
       
        /// <summary>
        /// XML ElementName for this element.
        /// </summary>
        private const string ElementName = "CloseWindow";
        
        /// <seealso cref="SourceElement.XmlElementName"/>
        public override XName XmlElementName => XName.Get(ElementName, NIVIConstants.ViNamespace);

        /// <summary>
        /// Creates the Element from the VI file.
        /// </summary>
        /// <param name="elementCreateInfo">Information used to create the element.</param>
        /// <returns>New CloseWindow node.</returns>
        [XmlParserFactoryMethod(ElementName, NIVIConstants.ViNamespace)]
        public static CloseWindow Create(IElementCreateInfo elementCreateInfo)
        {
            //do not replace any references in this method!
            var result = new CloseWindow();
            result.Init(elementCreateInfo);
            return result;
        }

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        protected CloseWindow()
        {
        }

        #endregion

        /// <inheritdoc />
        public override Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The created node takes its terminals from the terminal info passed in by the
            // compiler.
            var newNode = VI.Dfir.CloseWindowNode.Create(null, terminalInfo);

            return newNode;
        }

        /// <inheritdoc/>
        protected override CommonPluginNodeInfo GetTerminalInfo()
        {
            // The window input is typed as the panel execution window proxy, resolved through the
            // Visual proxy type resolver.
            return VI.Dfir.CloseWindowNode.CreateTerminalInfo(_windowProxyValriTor);
        }
    }
}
