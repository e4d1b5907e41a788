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
    [ExportOverloadInformation("NI:SquareRoot")]
    public class WaveformSquareRoot : WaveformOverloadNode
    {
        /// <summary>Element name of the source model element.</summary>
        public new const string ElementName = "WaveformSquareRoot";
        /// <summary>
        /// Two fixed slots: Item0 is the output and Item1 is the input. SetIconViewGeometry depends
        /// on this order.
        /// </summary>
        private TwoItemEnumerable<Element> _terminals;
        /// <summary>
        /// Creates a blank instance of the source model element.
        /// </summary>
        protected WaveformSquareRoot()
        {
            _terminals = new TwoItemEnumerable<Element>();
            // The output is placed at index 0. The identifier "sqrt(x)" is what AddParsedComponent
            // compares against when a saved file is loaded.
            _terminals.Item0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "sqrt(x)");
            _terminals.Item1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "x");
            // Geometry is applied in the constructor, so a fresh node is sized before EnsureView
            // runs.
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
            get { return XName.Get(WaveformSquareRoot.ElementName, Schema.Namespace); }
        }

        /// <summary>
        /// Override this method to add a parsed child element to this element.
        /// </summary>
        /// <param name="component"></param>
        protected override void AddParsedComponent(Element component)
        {
            var terminal = component as ConfigurableTerminal;
            // Only the parsed terminal whose identifier matches the output is taken. The input and
            // anything else are ignored, leaving Item1 as constructed.
            if ((terminal != null) && (((NodeTerminal)_terminals.Item0).TerminalIdentifier == terminal.TerminalIdentifier))
            {
                _terminals.Item0 = terminal;
                // Raised after the swap, so listeners receive the stored terminal.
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
            get { return "SquareRoot"; }
        }
        #endregion

        #region Source Model Element Management
        /// <summary>
        /// Creates the source model element.
        /// </summary>
        /// <param name="elementCreateInfo">IElementCreateInfo object.</param>
        /// <returns></returns>
        [XmlParserFactoryMethod(WaveformSquareRoot.ElementName, Schema.Namespace)]
        public static WaveformSquareRoot Create(IElementCreateInfo elementCreateInfo)
        {
            var elem = new WaveformSquareRoot();
            // Init comes after construction, so both terminals exist before parsed children
            // arrive.
            elem.Init(elementCreateInfo);
            return elem;
        }

        /// <summary>
        /// Ensures that the view children exist.
        /// </summary>
        /// <param name="hints"></param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // The template hint is checked first. A bounds-only change re-arranges list-view
            // outputs and leaves the icon layout untouched.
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
        /// terminalInfo and helper are unused; the same node is always built.
        /// </summary>
        public override NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Dfir.Plugin.IPluginNodeDfirBuilderHelper helper)
        {
            return Dfir.WaveformSquareRootPluginNode.Create(null);
        }



        #endregion

    }
}
