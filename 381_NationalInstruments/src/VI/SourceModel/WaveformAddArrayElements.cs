using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;

using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// WaveformAddArrayElements polymorphic VI Overload
    /// </summary>
    [ExportOverloadInformation("NI:AddArrayElements")]
    public class WaveformAddArrayElements : WaveformOverloadNode
    {
        /// <summary>
        /// WaveformAddArrayElements element name
        /// </summary>
        public new const string ElementName = "WaveformAddArrayElements";
        /// <summary>
        /// Not readonly, because AddParsedComponent can swap Item0 for the terminal read from the
        /// file.
        /// </summary>
        private TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Creates a new instance of WaveformAddArrayElements
        /// </summary>
        protected WaveformAddArrayElements()
            : base()
        {
            // Slot 0 is the scalar "sum" output and slot 1 the waveform input; hotspots and
            // AddParsedComponent rely on these positions.
            _terminals = new TwoItemEnumerable<Element>()
            {
                Item0 = new NodeTerminal(Direction.Output, PFTypes.Double, "sum"),
                Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "waveform")
            };

            // Lays out the default 30 by 30 icon so a freshly created node has hotspots at once.
            SetIconViewGeometry();
        }

        /// <summary>
        /// The IEnumerable of the elements that the PolyVIObject is composed of.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            // Yields whatever Item0 currently holds, so a parsed terminal replaces the default one
            // here too.
            get { return _terminals; }
        }

        /// <summary>
        /// The XML element name for the source model.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Must match the XmlParserFactoryMethod name and namespace, or load and save
                // disagree.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Magic method to override child components, in this case the Strongly typed Terminals
        /// </summary>
        /// <param name="component">The component after the serializer has built it</param>
        protected override void AddParsedComponent(Element component)
        {
            // Only a configurable terminal whose identifier equals the "sum" output is adopted;
            // any other parsed component is ignored.
            var terminal = component as ConfigurableTerminal;
            if (terminal != null
                && ((NodeTerminal)_terminals.Item0).TerminalIdentifier == terminal.TerminalIdentifier)
            {
                // Replacing Item0 keeps the saved configuration of the output; OnComponentInserted
                // then tells the model the new child exists.
                _terminals.Item0 = terminal;
                this.OnComponentInserted(_terminals.Item0);
            }
        }

        /// <summary>
        /// Name of the element for serialization
        /// </summary>
        protected override string RootElementName
        {
            get
            {
                // Differs from ElementName: this is the serialized root element name, not the
                // factory key.
                return "AddArrayElements";
            }
        }        

        /// <summary>
        /// An XmlSerializer factory method for creating instances of the given element.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns></returns>
        [XmlParserFactoryMethod(WaveformAddArrayElements.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveformAddArrayElements Create(IElementCreateInfo elementCreateInfo)
        {
            // Init comes after construction so the default terminals exist before parsed
            // components arrive.
            var result = new WaveformAddArrayElements();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Lays out the Terminals in icon or list view.
        /// </summary>
        /// <param name="hints">Ensure view hints</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Always handle a change in the Template
            if (hints.HasTemplateHint())
            {
                // Icon view gets the fixed geometry; every other template uses list layout.
                if (Template == ViewElementTemplate.IconView)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    // List view is default
                    ArrangeListView();
                }
            }
            // If the Bounds changed then terminals need to be updated
            else if (hints.HasBoundsHint())
            {
                // Bounds-only changes rearrange just the outputs in list layout.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Lays out the terminals in the icon view.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Give our object a specific size and shape
            Bounds = new SMRect(Left, Top, 30, 30);

            //Place the terminals on the border of the rectangle
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Index 0 must be the output because of the order set in the constructor.
            terminals[0].Hotspot = new SMPoint(30, 15); // output
            terminals[1].Hotspot = new SMPoint(0, 15); // input
        }

        /// <summary>
        /// Build the DFIR node for a given plugin node and nested wire table scope
        /// </summary>
        /// <param name="terminalInfo">The PluginNodeTerminalInfo of the node that is being built</param>
        /// <param name="helper">Helper object containing information relevant to building this node's DFIR</param>
        /// <returns>PluginNode</returns>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node ignores terminalInfo and helper and is created from null.
            return WaveformAddArrayElementsPluginNode.Create(null);
        }

        /// <summary>
        /// Override the CreateDocumentationForTerminal with a variant that returns a different help topic on a per-instance basis.
        /// </summary>
        /// <param name="terminal">The terminal for which to get help content</param>
        /// <returns>The documentation for the given terminal</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            if (terminal.TerminalIdentifier == "waveform")
            {
                // The waveform input shares the common help topic; "sum" uses the base lookup.
                return StaticDocumentation.Retrieve(this, "Waveform_waveform");
            }
            return base.CreateDocumentationForTerminal(terminal);
        }
    }
}
