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
    /// WaveformMultiplyArrayElements polymorphic VI Overload
    /// </summary>
    [ExportOverloadInformation("NI:MultiplyArrayElements")]
    public class WaveformMultiplyArrayElements : WaveformOverloadNode
    {
        /// <summary>
        /// WaveformMultiplyArrayElements element name
        /// </summary>
        public new const string ElementName = "WaveformMultiplyArrayElements";
        /// <summary>
        /// Slot 0 is the "product" output and slot 1 the waveform input; hotspot indices depend on
        /// this order.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Creates a new instance of WaveformMultiplyArrayElements
        /// </summary>
        protected WaveformMultiplyArrayElements()
            : base()
        {
            // Built before SetIconViewGeometry, which indexes these terminals.
            _terminals = new TwoItemEnumerable<Element>()
            {
                Item0 = new NodeTerminal(Direction.Output, PFTypes.Double, "product"),
                Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "waveform")
            };

            // Sets the default 30 by 30 icon layout; Init may later apply saved state.
            SetIconViewGeometry();
        }

        /// <summary>
        /// The IEnumerable of the elements that the PolyVIObject is composed of.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// The XML element name for the source model.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Must match the factory attribute name and namespace for saved files to reload.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Name of the element for serialization
        /// </summary>
        protected override string RootElementName
        {
            get
            {
                // Serialized root element name, distinct from the factory key ElementName.
                return "MultiplyArrayElements";
            }
        }

        /// <summary>
        /// An XmlSerializer factory method for creating instances of the given element.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns></returns>
        [XmlParserFactoryMethod(WaveformMultiplyArrayElements.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveformMultiplyArrayElements Create(IElementCreateInfo elementCreateInfo)
        {
            // Construct first, then Init applies the element creation info.
            var result = new WaveformMultiplyArrayElements();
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
                // Icon view gets fixed geometry; any other template uses list layout.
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
                // Bounds-only changes move just the outputs.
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
            // Created without terminal info or helper.
            return WaveformMultiplyArrayElementsPluginNode.Create(null);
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
                // Shared waveform help topic; "product" falls through to the base lookup.
                return StaticDocumentation.Retrieve(this, "Waveform_waveform");
            }
            return base.CreateDocumentationForTerminal(terminal);
        }
    }
}
