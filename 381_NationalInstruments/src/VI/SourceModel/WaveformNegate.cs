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
    [ExportOverloadInformation("NI:Negate")]
    public class WaveformNegate : WaveformOverloadNode
    {
        /// <summary>Element name of the source model element.</summary>
        public new const string ElementName = "WaveformNegate";
        /// <summary>
        /// Exactly two terminals, with the output in Item0 and the input in Item1. The icon layout
        /// indexes them by this order.
        /// </summary>
        private TwoItemEnumerable<Element> _terminals;
        /// <summary>
        /// Creates a blank instance of the source model element.
        /// </summary>
        protected WaveformNegate()
        {
            _terminals = new TwoItemEnumerable<Element>();
            // The output sits at index 0. Its identifier "-x" is matched by AddParsedComponent
            // when a saved file is loaded.
            _terminals.Item0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "-x");
            _terminals.Item1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "x");
            // Geometry is set at construction, so the node has bounds before the first EnsureView
            // call.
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
            get { return XName.Get(WaveformNegate.ElementName, Schema.Namespace); }
        }

        /// <summary>
        /// Override this method to add a parsed child element to this element.
        /// </summary>
        /// <param name="component"></param>
        protected override void AddParsedComponent(Element component)
        {
            var terminal = component as ConfigurableTerminal;
            // Only a parsed terminal carrying the output's identifier replaces the default. The
            // input and other components are ignored, so Item1 keeps its constructed instance.
            if ((terminal != null) && (((NodeTerminal)_terminals.Item0).TerminalIdentifier == terminal.TerminalIdentifier))
            {
                _terminals.Item0 = terminal;
                // Fired once the new terminal is stored, so observers see it.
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
            get { return "Negate"; }
        }
        #endregion

        #region Source Model Element Management
        /// <summary>
        /// Creates the source model element.
        /// </summary>
        /// <param name="elementCreateInfo">IElementCreateInfo object.</param>
        /// <returns></returns>
        [XmlParserFactoryMethod(WaveformNegate.ElementName, Schema.Namespace)]
        public static WaveformNegate Create(IElementCreateInfo elementCreateInfo)
        {
            var elem = new WaveformNegate();
            // Init runs after construction, so the default terminals exist when loading adds
            // children.
            elem.Init(elementCreateInfo);
            return elem;
        }

        /// <summary>
        /// Ensures that the view children exist.
        /// </summary>
        /// <param name="hints"></param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence. With only a bounds hint, just the list-view
            // outputs move.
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

            // Index 0 is the output and index 1 is the input.
            var terms = _terminals.OfType<NodeTerminal>().ToArray();

            // Right hand side terminals.
            terms[0].Hotspot = new SMPoint(width, height / 2);

            // Left hand side terminals.
            terms[1].Hotspot = new SMPoint(0, height / 2);
        }
        #endregion

        #region DataflowNode Members

        /// <summary>
        /// Ignores terminalInfo and helper; every call builds the same node.
        /// </summary>
        public override NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Dfir.Plugin.IPluginNodeDfirBuilderHelper helper)
        {
            return Dfir.WaveformNegatePluginNode.Create(null);
        }



        #endregion

    }
}
