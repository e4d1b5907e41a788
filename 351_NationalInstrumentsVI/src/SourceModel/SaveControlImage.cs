/*
 * Defines a control proxy method node whose terminal list and compiled node both come from
 * SaveControlImageNode, each given the control reference proxy type held by the base class. The
 * serializer builds instances through Create. GetDefaultValueForTerminal adds a background color
 * default ahead of the base defaults. The two terminal properties pick terminals by their position
 * in the node terminal list.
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
    /// A node that saves the image of a control
    /// </summary>
    public class SaveControlImage : ControlProxyMethod
    {
        /// <summary>
        /// Shared by XmlElementName and the factory attribute, so the name written on save is the
        /// name looked up on load.
        /// </summary>
        private const string ElementName = "SaveControlImage";

        private SaveControlImage()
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
        /// <returns>New instance of SaveControlImage.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static SaveControlImage Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new SaveControlImage();
            element.Initialize(elementCreateInfo);
            return element;
        }

        #endregion

        /// <inheritdoc />
        public override DfirNode BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper) => SaveControlImageNode.Create(null, terminalInfo.TerminalInfos, ControlReferenceProxyType);

        /// <inheritdoc />
        protected override IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo() =>
            SaveControlImageNode.CreateTerminalInfo(ControlReferenceProxyType);

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Matches on the exact terminal identifier string, so a terminal with any other
            // identifier falls through to the base class default.
            if (terminal.TerminalIdentifier == "background color")
            {
                return SaveControlImageNode.DefaultBackgroundColor;
            }

            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// The background color terminal.
        /// </summary>
        public NodeTerminal BackgroundColorTerminal
        {
            // Reads by position, so this property and PathTerminal below depend on the order of
            // NodeTerminals; if that order changes, both return different terminals. ElementAt
            // walks the sequence up to the index on each access.
            get { return NodeTerminals.ElementAt(5); }
        }

        /// <summary>
        /// The path terminal.
        /// </summary>
        public NodeTerminal PathTerminal
        {
            get { return NodeTerminals.ElementAt(4); }
        }
    }
}
