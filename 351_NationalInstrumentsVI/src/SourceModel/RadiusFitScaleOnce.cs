/*
 * Defines the diagram element that fits a polar graph's radius axis scale once. The XML parser
 * builds it through Create, which runs Initialize on a new instance. Its terminals come from
 * RadiusFitScaleOnceNode.CreateTerminalInfo. Compiling it yields a RadiusFitScaleOnceNode typed
 * with a control reference to PolarRadiusAxisProxy.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Core;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Model Element for the RadiusFitScaleOnce
    /// </summary>
    [ExportOverloadInformation(Dfir.FitScaleOnceNode.FitScaleOnceNodeOverloadGroup)]
    public class RadiusFitScaleOnce : ControlProxyMethod
    {
        private const string ElementName = "RadiusFitScaleOnce";

        #region OOG-overrides
        /// <inheritdoc />
        public override string NodeOverloadGroup => Dfir.FitScaleOnceNode.FitScaleOnceNodeOverloadGroup;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
        /// <summary>
        /// Static, so the control-reference type for PolarRadiusAxisProxy is built once and shared
        /// by every instance and every DFIR node this class creates.
        /// </summary>
        private static ValriTor _polarRadiusAxisProxyType = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(
            typeof(PolarRadiusAxisProxy), DefaultPropertyTypeDescriber.Instance, null);

        /// <summary>
        /// XmlParser factory method.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static RadiusFitScaleOnce Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected, so parsed elements are created only here or in
            // subclasses.
            var instance = new RadiusFitScaleOnce();
            // Initialize must run after construction so the parsed create info is applied to the
            // fully built instance.
            instance.Initialize(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// Standard constructor
        /// </summary>
        protected RadiusFitScaleOnce()
        {
        }

        /// <inheritdoc />
        public NodeTerminal FitOptionTerminal => NodeTerminals.ElementAt(4);
        
        /// <inheritdoc />
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The node does not depend on terminalInfo or helper: every call yields a node typed
            // with the same shared radius axis reference type.
            return RadiusFitScaleOnceNode.Create(null, _polarRadiusAxisProxyType);
        }

        /// <inheritdoc />
        protected override IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo()
        {
            // FitOptionTerminal reads the fifth terminal, so it relies on this list putting the
            // fit option at index 4.
            return RadiusFitScaleOnceNode.CreateTerminalInfo(ControlReferenceProxyType);
        }

        #endregion
    }
}
