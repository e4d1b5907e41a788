/*
 * Defines a control proxy method node that the XML parser builds through its factory, that is
 * saved under a fixed element name in the LabVIEW VI namespace, and that hands both its compiled
 * node and its terminal layout to ReinitializeToDefaultNode.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
    /// Proxy for the control's ReinitializeToDefault method, which resets a control value to its default.
    /// </summary>
    public class ReinitializeToDefault : ControlProxyMethod
    {
        /// <summary>
        /// Keep this equal to the name in the XmlParserFactoryMethod attribute on Create, because
        /// the parser matches that name and namespace when it reads the element back.
        /// </summary>
        private const string ElementName = "ReinitializeToDefault";

        #region Metadata
        /// <see cref="Element.XmlElementName"/>.
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        #endregion

        #region Factory

        /// <summary>
        /// Constructs a new ReinitializeToDefault.
        /// </summary>
        /// <param name="elementCreateInfo">Info about the environment used when constructing this element.</param>
        /// <returns>A new element.</returns>
        [XmlParserFactoryMethod("ReinitializeToDefault", "http://www.ni.com/LabVIEW.VI")]
        public static ReinitializeToDefault Create(IElementCreateInfo elementCreateInfo)
        {
            var instance = new ReinitializeToDefault();
            // Initialize applies the creation environment before the instance is returned.
            instance.Initialize(elementCreateInfo);
            return instance;
        }
        #endregion

        #region Dfir

        /// <see cref="IDfirBuilderNodeProvider.BuildDfirNode"/>.
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Neither terminalInfo nor helper is used, so every call builds the DFIR node in the
            // same way.
            return ReinitializeToDefaultNode.Create(null);
        }

        /// <see cref="IDfirBuilderNodeProvider.GetTerminalInfo"/>.
        protected override IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo()
        {
            // The terminal list comes from ReinitializeToDefaultNode, so this proxy's terminals
            // follow that node's definition.
            return ReinitializeToDefaultNode.CreateTerminalInfo();
        }
#endregion
    }
}
