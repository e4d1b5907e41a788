/*
 * Defines the SetBusy control method node, a ControlProxyMethod whose terminals and compiled node
 * both come from Dfir.SetBusyNode. Create builds it through the private constructor and then calls
 * Initialize. GetTerminalInfo supplies the terminal list to the base class. SetIconViewGeometry
 * places four terminals at the corners of a CustomWidth by CustomHeight box.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    //----------------------------------------------------------------------------------------------------------
    /// <summary> Control.SetBusy wrapper class. </summary>
    public class SetBusy : ControlProxyMethod
    {
        /// <summary>
        /// Must stay equal to the factory attribute name on Create, so saved SetBusy elements parse
        /// back into this class.
        /// </summary>
        private const string ElementName = "SetBusy";

        #region Constructors
        [XmlParserFactoryMethodAttribute("SetBusy", "http://www.ni.com/LabVIEW.VI")]
        public static SetBusy Create(IElementCreateInfo elementCreateInfo)
        {
            var newInstance = new SetBusy();
            newInstance.Initialize(elementCreateInfo);
            return newInstance;
        }

        /// <summary>
        /// Private, so every instance goes through Create and its Initialize call.
        /// </summary>
        private SetBusy()
        {
        }
        #endregion

        #region Overridable Methods
        #region Element overrides
        /// <inheritdoc cref="Element.XmlElementName"/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
        #endregion

        #region IDfirBuilderNodeProvider Methods
        /// <inheritdoc cref="IDfirBuilderNodeProvider.BuildDfirNode" />
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the Dfir node without using terminalInfo or helper; the terminal layout comes
            // from CreateTerminalInfo instead.
            return Dfir.SetBusyNode.Create(null);
        }
        #endregion

        /// <inheritdoc cref="ControlProxyMethod.GetTerminalInfo" />
        protected override IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo()
        {
            return Dfir.SetBusyNode.CreateTerminalInfo();
        }

        /// <inheritdoc cref="ControlProxyMethod.SetIconViewGeometry"/>
        protected override void SetIconViewGeometry()
        {
            // Skips layout while the node has no terminals. Once terminals are present, the
            // indexing below requires at least four of them.
            if (Terminals.Any())
            {
                // Uses CustomWidth and CustomHeight, so the bounds match the edges where the
                // hotspots are placed.
                Bounds = new SMRect(Left, Top, CustomWidth, CustomHeight);
                var terminals = Terminals.OfType<NodeTerminal>().ToArray();
                // Terminals 0 and 2 sit on the left edge and terminals 1 and 3 on the right, each
                // 5 units from the top or bottom. For example, with CustomHeight 20 the lower pair
                // lands at y 15.
                terminals[0].Hotspot = new SMPoint(0, 5);
                terminals[1].Hotspot = new SMPoint(CustomWidth, 5);
                terminals[2].Hotspot = new SMPoint(0, CustomHeight - 5);
                terminals[3].Hotspot = new SMPoint(CustomWidth, CustomHeight - 5);
            }
        }
        #endregion
    }
}
