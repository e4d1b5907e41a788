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
    /// Class Definition for function: Waveform Complex To Polar
    /// </summary>
    [ExportOverloadInformation("NI:ComplexToPolar")]
    public class WaveformComplexToPolar : WaveformOverloadNode
    {
        /// <summary>
        /// Gets the enumeration of the top-level nodes in the source model, ignoring any trees.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Only the "z" terminal gets its help from the "WaveformComplexToPolar_z" key. The other
        /// terminals fall back to the base key, RootElementName plus "_" plus the identifier, for
        /// example "ComplexToPolar_r".
        /// </summary>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            string terminalIdentifier = terminal.TerminalIdentifier;
            if (terminalIdentifier != "z")
            {
                return base.CreateDocumentationForTerminal(terminal);
            }

            return StaticDocumentation.Retrieve(this, "WaveformComplexToPolar" + "_" + terminal.TerminalIdentifier);
        }

        /// <summary>
        /// Holds three terminals in a fixed order: input z, then outputs r and theta.
        /// SetIconViewGeometry relies on this order.
        /// </summary>
        private readonly ThreeItemEnumerable<Element> _terminals;
        protected WaveformComplexToPolar()
        {
            _terminals = new ThreeItemEnumerable<Element>();
            // The input is a complex double waveform, and both outputs are double waveforms
            // carrying magnitude and angle.
            _terminals.Item0 = new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleAnalogWaveform, "z");
            _terminals.Item1 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "r");
            _terminals.Item2 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "theta");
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
                // Also serves as the prefix for terminal help keys in the base class.
                return "ComplexToPolar";
            }
        }


        /// <summary>
        /// The serialized element name.
        /// </summary>
        public const string ElementName = "WaveformComplexToPolar";

        /// <summary>
        /// Registers this factory so serialized "WaveformComplexToPolar" elements load through
        /// Init.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VINamespaces.VIPluginSchema)]
        public static WaveformComplexToPolar Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new WaveformComplexToPolar();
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
            // The icon is a 30x30 box. The input sits at mid-left (0, 15), and the outputs sit on
            // the right edge at y = 5 and y = 20.
            Bounds = new Core.SMRect(Left, Top, 30, 30);
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            //Inputs
            nodeTerminals[0].Hotspot = new Core.SMPoint(0, 15);
            //Outputs
            nodeTerminals[1].Hotspot = new Core.SMPoint(30, 5);
            nodeTerminals[2].Hotspot = new Core.SMPoint(30, 20);
        }

        #region IDfirBuilderNodeProvider
        /// <summary>
        /// Build DFIR node.
        /// </summary>
        /// <param name="terminalInfo">Terminal information.</param>
        /// <param name="helper">DFIR builder helper.</param>
        /// <returns>DFIR node.</returns>
        public override NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Dfir.Plugin.IPluginNodeDfirBuilderHelper helper)
        {
            return WaveformComplexToPolarPluginNode.Create(null);
        }
        #endregion
    }
}
