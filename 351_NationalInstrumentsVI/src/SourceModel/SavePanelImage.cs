/*
 * Defines a control proxy method node whose terminal list comes from
 * SavePanelImageNode.CreateTerminalInfo and whose compiled form is a SavePanelImageNode. Unlike
 * SaveControlImage, neither call is given the control reference proxy type. The serializer creates
 * instances through Create, which calls Initialize on a newly constructed element.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using DfirNode = NationalInstruments.Dfir.Node;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A node that saves the image of a panel
    /// </summary>
    public class SavePanelImage : ControlProxyMethod
    {
        /// <summary>
        /// Used both for XmlElementName and for the factory attribute, which keeps the saved name
        /// and the parsed name the same.
        /// </summary>
        private const string ElementName = "SavePanelImage";

        private SavePanelImage()
        {
        }

        #region IElement Interface

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
        #endregion

        #region Construction

        /// <summary>
        /// Factory method used only by Serializer.
        /// </summary>
        /// <param name="elementCreateInfo">Element create info.</param>
        /// <returns>New instance of SavePanelImage.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static SavePanelImage Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new SavePanelImage();
            element.Initialize(elementCreateInfo);
            return element;
        }

        #endregion

        /// <inheritdoc />
        public override DfirNode BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper) => SavePanelImageNode.Create(null);

        /// <inheritdoc />
        protected override IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo() =>
            SavePanelImageNode.CreateTerminalInfo();

        /// <summary>
        /// The path terminal.
        /// </summary>
        public NodeTerminal PathTerminal
        {
            // Picks the fifth node terminal by position, so it depends on the order of the
            // terminal list; ElementAt enumerates NodeTerminals up to that point on every access.
            get { return NodeTerminals.ElementAt(4); }
        }
    }
}
