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
    /// Overload group for the Fit Scale Once node
    /// </summary>
    [ExportOverloadInformation("NI:FitScaleOnceNode")]
    public class RadiusFitScaleOnce : ControlDotNetInvokeNode
    {
        /// <summary>
        /// The polar radius axis proxy type is converted once and then passed to the compiled node.
        /// </summary>
        private static ValriTor _polarRadiusAxisProxyType = DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(PolarRadiusAxisProxy));

        /// <seealso cref="INodeDefinition.NodeOverloadGroup"/>
        public override string NodeOverloadGroup => "NI:FitScaleOnceNode";

        /// <summary>
        /// XML ElementName for this element.
        /// </summary>
        private const string ElementName = "RadiusFitScaleOnce";

        
        /// <seealso cref="SourceElement.XmlElementName"/>
        public override XName XmlElementName => XName.Get(ElementName, NIVIConstants.ViNamespace);

        /// <summary>
        /// Creates the Element from the VI file.
        /// </summary>
        /// <param name="elementCreateInfo">The input element to be created.</param>
        /// <returns>New RadiusFitScaleOnce.</returns>
        [XmlParserFactoryMethod(ElementName, NIVIConstants.ViNamespace)]
        public static RadiusFitScaleOnce Create(IElementCreateInfo elementCreateInfo)
        {
            //do not replace any references in this method!
            var result = new RadiusFitScaleOnce();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        protected RadiusFitScaleOnce()
        {
        }

        /// <inheritdoc/>
        public override Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiled node gets the polar radius axis type, while its terminal info below
            // uses the control reference proxy type.
            var newNode = VI.Dfir.RadiusFitScaleOnceNode.Create(null, _polarRadiusAxisProxyType);

            return newNode;
        }

        /// <inheritdoc/>
        protected override CommonPluginNodeInfo GetTerminalInfo()
        {
            // The terminals are typed from the inherited control reference proxy type, not from
            // the radius axis type.
            return VI.Dfir.RadiusFitScaleOnceNode.CreateTerminalInfo(ControlReferenceProxyType);           
        }
    }
}
