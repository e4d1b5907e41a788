/*
 * Declares two method nodes, one to insert and one to remove the panel of a VI reached through a
 * refnum. Both derive from ControlProxyMethod and differ only in their XML element name and in the
 * DFIR node type they hand work to. Each is built only through its static Create factory, which
 * the XML parser finds by element name and namespace. The terminal layout comes from the DFIR
 * type's CreateTerminalInfo and the compiled node from its Create, so the editor view and the
 * compiled form describe the same terminals.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Method node that inserts the panel of the VI referenced by a refnum.
    /// </summary>
    public class InsertVIPanel : ControlProxyMethod
    {
        public override XName XmlElementName
        {
            get
            {
                // Pairs ElementName with the VI XML namespace, which is the same pair the factory
                // attribute uses, so an element saved under this name is read back through Create.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        public NodeTerminal VIReferenceInTerminal
        {
            get
            {
                // Picks the fifth entry of NodeTerminals by position, so it relies on the order
                // InsertVIPanelNode.CreateTerminalInfo produces; ElementAt throws if fewer than
                // five terminals exist.
                return NodeTerminals.ElementAt(4);
            }
        }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static InsertVIPanel Create(IElementCreateInfo elementCreateInfo)
        {
            InsertVIPanel newInsertVIPanel = new InsertVIPanel();
            // The private constructor does no setup, so Initialize is what applies the parsed
            // creation info before the node is handed back.
            newInsertVIPanel.Initialize(elementCreateInfo);

            return newInsertVIPanel;
        }

        private const string ElementName = "InsertVIPanel";

        private InsertVIPanel()
        {
        }

        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo,
                                                                    NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Neither terminalInfo nor helper is read; the DFIR node is created the same way every
            // time.
            return NationalInstruments.VI.Dfir.InsertVIPanelNode.Create(null);
        }

        protected override IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo()
        {
            return NationalInstruments.VI.Dfir.InsertVIPanelNode.CreateTerminalInfo();
        }
    }

    /// <summary>
    /// Method node that removes the panel of the VI referenced by a refnum.
    /// </summary>
    public class RemoveVIPanel : ControlProxyMethod
    {
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static RemoveVIPanel Create(IElementCreateInfo elementCreateInfo)
        {
            RemoveVIPanel newRemoveVIPanel = new RemoveVIPanel();
            newRemoveVIPanel.Initialize(elementCreateInfo);

            return newRemoveVIPanel;
        }

        private const string ElementName = "RemoveVIPanel";

        private RemoveVIPanel()
        {
        }

        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo,
                                                                    NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return NationalInstruments.VI.Dfir.RemoveVIPanelNode.Create(null);
        }

        protected override IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo()
        {
            // Takes the terminal layout from the DFIR node type, so the terminals shown here match
            // the ones BuildDfirNode's node expects.
            return NationalInstruments.VI.Dfir.RemoveVIPanelNode.CreateTerminalInfo();
        }
    }
}
