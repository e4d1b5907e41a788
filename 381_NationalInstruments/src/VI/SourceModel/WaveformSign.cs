using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.Design;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Class Definition for function: Waveform Sign
    /// </summary>
    [ExportOverloadInformation("NI:Sign")]
    public class WaveformSign : WaveformOverloadNode
    {
        /// <summary>
        /// Gets the enumeration of the top-level nodes in the source model, ignoring any trees.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// The output is deliberately Item0 and the input Item1. AddParsedComponent and
        /// SetIconViewGeometry both depend on this order.
        /// </summary>
        private TwoItemEnumerable<Element> _terminals;
        protected WaveformSign()
        {
            _terminals = new TwoItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "-1, 0, 1");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "number");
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
        /// While loading, a configurable terminal whose identifier matches the output replaces the
        /// default output terminal and is announced as inserted. Any other parsed component is
        /// ignored here.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            ConfigurableTerminal terminal = component as ConfigurableTerminal;
            if ((terminal != null) && (((NodeTerminal)_terminals.Item0).TerminalIdentifier == terminal.TerminalIdentifier))
            {
                _terminals.Item0 = terminal;
                OnComponentInserted(_terminals.Item0);
            }
        }

        /// <summary>
        /// Gets the name of the top-level element name used in the serialized XML.
        /// </summary>
        protected override string RootElementName
        {
            get
            {
                // Also serves as the prefix for help keys, for example "Sign_-1, 0, 1".
                return "Sign";
            }
        }


        /// <summary>
        /// The serialized element name.
        /// </summary>
        public const string ElementName = "WaveformSign";

        /// <summary>
        /// Registers this factory so serialized "WaveformSign" elements load through Init.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VINamespaces.VIPluginSchema)]
        public static WaveformSign Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new WaveformSign();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Notify the Element to ensure that all components of this Element have been properly laid out.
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
            return WaveformSignPluginNode.Create(null);
        }
    }
}
