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
    [ExportOverloadInformation("NI:Decrement")]
    public class WaveformDecrement : WaveformOverloadNode
    {
        /// <summary>Element name of the source model element.</summary>
        public new const string ElementName = "WaveformDecrement";
        /// <summary>
        /// Holds exactly two terminals: Item0 is the output and Item1 is the input.
        /// SetIconViewGeometry indexes them by position, so keep this order.
        /// </summary>
        private TwoItemEnumerable<Element> _terminals;
        /// <summary>
        /// Creates a blank instance of the source model element.
        /// </summary>
        protected WaveformDecrement()
        {
            _terminals = new TwoItemEnumerable<Element>();
            // The output is created first so that it lands at index 0. Its identifier "x-1" is
            // what AddParsedComponent matches against when a saved file is loaded.
            _terminals.Item0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "x-1");
            _terminals.Item1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "x");
            // Geometry is set here so that a new node has icon bounds and hotspots before any
            // EnsureView call.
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
            get { return XName.Get(WaveformDecrement.ElementName, Schema.Namespace); }
        }

        /// <summary>
        /// Override this method to add a parsed child element to this element.
        /// </summary>
        /// <param name="component"></param>
        protected override void AddParsedComponent(Element component)
        {
            var terminal = component as ConfigurableTerminal;
            // Only a parsed terminal whose identifier matches the output replaces the default. The
            // input terminal and any other component are ignored, so Item1 keeps its constructed
            // instance.
            if ((terminal != null) && (((NodeTerminal)_terminals.Item0).TerminalIdentifier == terminal.TerminalIdentifier))
            {
                _terminals.Item0 = terminal;
                // Notify only after the swap, so listeners see the terminal that is now stored.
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
            get { return "Decrement"; }
        }
        #endregion

        #region Source Model Element Management
        /// <summary>
        /// Creates the source model element.
        /// </summary>
        /// <param name="elementCreateInfo">IElementCreateInfo object.</param>
        /// <returns></returns>
        [XmlParserFactoryMethod(WaveformDecrement.ElementName, Schema.Namespace)]
        public static WaveformDecrement Create(IElementCreateInfo elementCreateInfo)
        {
            var elem = new WaveformDecrement();
            // Init runs after the constructor, so both default terminals exist before loading
            // calls AddParsedComponent.
            elem.Init(elementCreateInfo);
            return elem;
        }

        /// <summary>
        /// Ensures that the view children exist.
        /// </summary>
        /// <param name="hints"></param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes priority. A bounds-only hint re-arranges just the list-view
            // outputs and leaves the icon geometry unchanged.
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

            // Index 0 is the output and index 1 is the input, in the order they were stored.
            var terms = _terminals.OfType<NodeTerminal>().ToArray();

            // Right hand side terminals.
            terms[0].Hotspot = new SMPoint(width, height / 2);

            // Left hand side terminals.
            terms[1].Hotspot = new SMPoint(0, height / 2);
        }
        #endregion

        #region DataflowNode Members

        /// <summary>
        /// Builds the same node every time; terminalInfo and helper are not read.
        /// </summary>
        public override NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Dfir.Plugin.IPluginNodeDfirBuilderHelper helper)
        {
            return Dfir.WaveformDecrementPluginNode.Create(null);
        }



        #endregion

    }
}
