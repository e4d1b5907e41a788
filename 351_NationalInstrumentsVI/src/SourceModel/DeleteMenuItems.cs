/*
 * Defines a control proxy method whose terminals and DFIR node both come from
 * VIDfir.DeleteMenuItemsNode, built from the current ControlReferenceProxyType. This class adds
 * the XML element name, the parser factory and two accessors that read terminals by position.
 * Because terminal info and the DFIR node come from the same proxy type, their terminal layouts
 * line up.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.PanelCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.SourceModel;
using VIDfir = NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Deletes items specified by indices from a menu.
    /// </summary>
    public class DeleteMenuItems : ControlProxyMethod
    {
        #region Element Members

        /// <summary>
        /// Shared by XmlElementName and the parser factory attribute, so saving and loading use the
        /// same element name.
        /// </summary>
        private const string ElementName = "DeleteMenuItems";
         
        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        #endregion

        /// <summary>
        /// Factory method.
        /// </summary>
        /// <param name="elementCreateInfo">Create info.</param>
        /// <returns>A dynamic VI method with the <see cref="DeleteMenuItems"/> signature.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static DeleteMenuItems Create(IElementCreateInfo elementCreateInfo)
        {
            // The protected constructor adds no terminals itself. Initialize on the base runs
            // after construction, and terminal info comes from GetTerminalInfo.
            DeleteMenuItems result = new DeleteMenuItems();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected DeleteMenuItems()
        { }

        #region Nodes

        /// <inheritdoc />
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Passes null and the current proxy type, the same type GetTerminalInfo uses, so the
            // compiled node matches the terminals shown. terminalInfo and helper are not used.
            return VIDfir.DeleteMenuItemsNode.Create(null, ControlReferenceProxyType);
        }

        /// <inheritdoc />
        protected override IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo()
        {
            // Recomputed from ControlReferenceProxyType on each call. The accessors below read
            // positions 4 and 5 of the terminals this returns, for menu tag and items.
            return VIDfir.DeleteMenuItemsNode.CreateTerminalInfo(ControlReferenceProxyType);
        }

        #endregion // Nodes

        /// <summary>
        /// Gets the tag input terminal.
        /// </summary>
        public NodeTerminal MenuTagInTerminal { get { return NodeTerminals.ElementAt(4); } }
        /// <summary>
        /// Gets the items input terminal.
        /// </summary>
        public NodeTerminal ItemsInTerminal { get { return NodeTerminals.ElementAt(5); } }
    }
}
