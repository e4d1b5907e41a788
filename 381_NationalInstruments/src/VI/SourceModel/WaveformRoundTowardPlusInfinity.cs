using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents an exported VI element that can be used on the block diagram.
    /// </summary>
    [ExportOverloadInformation("NI:RoundTowardPositiveInfinity")]
    public class WaveformRoundTowardPlusInfinity : WaveformOverloadNode
    {
        /// <summary>Element name of the source model element.</summary>
        public new const string ElementName = "WaveformRoundTowardPlusInfinity";
        /// <summary>
        /// Two terminals in fixed order: the output in Item0 and the input in Item1.
        /// SetIconViewGeometry depends on it.
        /// </summary>
        private TwoItemEnumerable<Element> _terminals;
        /// <summary>
        /// Creates a blank instance of the source model element.
        /// </summary>
        protected WaveformRoundTowardPlusInfinity()
        {
            _terminals = new TwoItemEnumerable<Element>();
            // The output is stored at index 0. This identifier is also the key that
            // AddParsedComponent matches on load, so editing the text changes which saved terminal
            // is picked up.
            _terminals.Item0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "ceil(x): smallest int >= x");
            _terminals.Item1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "x");
            // Geometry is applied up front, so a fresh node is sized before EnsureView runs.
            SetIconViewGeometry();
        }

        #region Element Members
        /// <summary>
        /// Enumerates the direct sub-elements of this element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the Xml element name.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(WaveformRoundTowardPlusInfinity.ElementName, Schema.Namespace); }
        }

        /// <summary>
        /// Override this method to add a parsed child element to this element.
        /// </summary>
        /// <param name="component"></param>
        protected override void AddParsedComponent(Element component)
        {
            var terminal = component as ConfigurableTerminal;
            // Only the parsed terminal with the output's identifier is accepted. The input and
            // others are dropped, leaving Item1 as constructed.
            if ((terminal != null) && (((NodeTerminal)_terminals.Item0).TerminalIdentifier == terminal.TerminalIdentifier))
            {
                _terminals.Item0 = terminal;
                // Raised after assignment, so observers get the stored terminal.
                this.OnComponentInserted(_terminals.Item0);
            }
            
        }
        #endregion

        #region WaveformNode Members
        /// <summary>
        /// Gets the xml root element name of the waveform node.
        /// </summary>
        protected override string RootElementName
        {
            get { return "RoundTowardPlusInfinity"; }
        }
        #endregion

        #region Source Model Element Management
        /// <summary>
        /// Creates the source model element.
        /// </summary>
        /// <param name="elementCreateInfo">IElementCreateInfo object.</param>
        /// <returns></returns>
        [XmlParserFactoryMethod(WaveformRoundTowardPlusInfinity.ElementName, Schema.Namespace)]
        public static WaveformRoundTowardPlusInfinity Create(IElementCreateInfo elementCreateInfo)
        {
            var elem = new WaveformRoundTowardPlusInfinity();
            // Init follows construction, so both terminals exist before parsed children arrive.
            elem.Init(elementCreateInfo);
            return elem;
        }

        /// <summary>
        /// Ensures that the view children exist.
        /// </summary>
        /// <param name="hints"></param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // The template hint takes priority. A bounds-only hint just re-arranges the list-view
            // outputs.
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
        #endregion

        #region Private Methods
        /// <summary>
        /// Sets the bounds and offsets for each term for the icon view.
        /// </summary>
        private void SetIconViewGeometry()
        {
            const int width = 30;
            const int height = 30;

            // There are 2 possible template modes: Icon, or Detailed (list view).
            // All other sizes will show the method list layout.
            Bounds = new SMRect(Left, Top, width, height);

            // Element 0 is the output and element 1 is the input.
            var terms = _terminals.OfType<NodeTerminal>().ToArray();

            // Right hand side terminals.
            terms[0].Hotspot = new SMPoint(width, height / 2);

            // Left hand side terminals.
            terms[1].Hotspot = new SMPoint(0, height / 2);
        }
        #endregion

        #region DataflowNode Members

        /// <summary>
        /// The same node is built every time; the parameters are unused.
        /// </summary>
        public override NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Dfir.Plugin.IPluginNodeDfirBuilderHelper helper)
        {
            return Dfir.WaveformRoundTowardPlusInfinityPluginNode.Create(null);
        }



        #endregion

        #region IDocumentor Members

        /// <summary>
        /// The help key is the export name plus "_" plus the terminal identifier, for example
        /// "RoundTowardPositiveInfinity_x". It is independent of ElementName and RootElementName,
        /// so renaming those leaves the help lookup unchanged.
        /// </summary>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            return NationalInstruments.SourceModel.StaticDocumentation.Retrieve(this, "RoundTowardPositiveInfinity" + "_" + terminal.TerminalIdentifier);
        }

        #endregion
    }
}
