using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Class Definition for function: Waveform Absolute Value
    /// </summary>
    [ExportOverloadInformation("NI:AbsoluteValue")]
    public class WaveformAbsoluteValue : WaveformOverloadNode
    {
        /// <summary>
        /// Gets the enumeration of the top-level nodes in the source model, ignoring any trees.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// The output is Item0 and the input is Item1; the hotspot indices in SetIconViewGeometry
        /// follow this order.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;
        protected WaveformAbsoluteValue()
        {
            _terminals = new TwoItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "abs(x)");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "x");
            SetIconViewGeometry();
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VINamespaces.VIPluginSchema);
            }
        }

        /// <summary>
        /// Gets the name of the top-level element name used in the serialized XML.
        /// </summary>
        protected override string RootElementName
        {
            get
            {
                // Also serves as the prefix for help keys, for example "AbsoluteValue_x".
                return "AbsoluteValue";
            }
        }


        /// <summary>
        /// The serialized element name.
        /// </summary>
        public const string ElementName = "WaveformAbsoluteValue";

        /// <summary>
        /// Registers this factory so serialized "WaveformAbsoluteValue" elements load through Init.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VINamespaces.VIPluginSchema)]
        public static WaveformAbsoluteValue Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new WaveformAbsoluteValue();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Notifies the object to complete any final tasks that are necessary for the user
        /// interface to display properly.
        /// </summary>
        /// <param name="hints">Hints to the ensure view.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else
            if (hints.HasBoundsHint())
            {
                // A bounds-only change re-arranges the outputs in list style instead of
                // recomputing the icon hotspots.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            Bounds = new Core.SMRect(Left, Top, 30, 30);
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output at index 0 sits at mid-right (30, 15), and the input at index 1 sits at
            // mid-left (0, 15).
            nodeTerminals[0].Hotspot = new Core.SMPoint(30, 15);
            nodeTerminals[1].Hotspot = new Core.SMPoint(0, 15);
        }

        /// <summary>
        /// Build DFIR node.
        /// </summary>
        /// <param name="terminalInfo">Terminal information.</param>
        /// <param name="helper">DFIR builder helper.</param>
        /// <returns>DFIR node.</returns>
        public override NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Dfir.Plugin.IPluginNodeDfirBuilderHelper helper)
        {
            return WaveformAbsoluteValuePluginNode.Create(null);
        }
    }
}
