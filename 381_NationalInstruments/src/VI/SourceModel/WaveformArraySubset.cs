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
    /// WaveformArraySubset polymorphic VI Overload
    /// </summary>
    [ExportOverloadInformation("NI:ArraySubset")]
    public class WaveformArraySubset : WaveformOverloadNode
    {
        /// <summary>
        /// WaveformArraySubset element name
        /// </summary>
        public new const string ElementName = "WaveformArraySubset";
        /// <summary>
        /// Terminal order is fixed: SetIconViewGeometry places hotspots by index, so slot 0 is the
        /// input waveform, 1 the subset output, 2 index and 3 length.
        /// </summary>
        private readonly FourItemEnumerable<Element> _terminals;

        /// <summary>
        /// Creates a new instance of WaveformArraySubset
        /// </summary>
        protected WaveformArraySubset()
            : base()
        {
            // Built before SetIconViewGeometry runs, because that method reads these terminals by
            // position.
            _terminals = new FourItemEnumerable<Element>()
            {
                Item0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "waveform"),
                Item1 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "waveform_subset"),
                Item2 = new NodeTerminal(Direction.Input, PFTypes.Int32, "index"),
                Item3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "length")
            };

            // Gives a new node a 40 by 40 icon layout before any view hint arrives; Create then
            // calls Init, which may replace it from saved data.
            SetIconViewGeometry();
        }

        /// <summary>
        /// The IEnumerable of the elements that the PolyVIObject is composed of.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            // The serializer and view walk this sequence, so its order must match the hotspot
            // indices below.
            get { return _terminals; }
        }

        /// <summary>
        /// The XML element name for the source model.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Must match the name and namespace on the Create factory attribute, or saved
                // files will not load back into this class.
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
                // Differs from ElementName: ElementName picks the parser factory while this names
                // the serialized root element.
                return "ArraySubset";
            }
        }               

        /// <summary>
        /// An XmlSerializer factory method for creating instances of the given element.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns></returns>
        [XmlParserFactoryMethod(WaveformArraySubset.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveformArraySubset Create(IElementCreateInfo elementCreateInfo)
        {
            // Init runs after construction so the terminals already exist when saved state is
            // applied.
            var result = new WaveformArraySubset();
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
                // A template hint re-lays out everything; other templates fall back to list
                // layout.
                if (Template == ViewElementTemplate.IconView)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    // List view is default for this class
                    ArrangeListView();
                }
            }
            // If the Bounds changed then terminals need to be updated
            else if (hints.HasBoundsHint())
            {
                // Bounds-only changes move just the output terminals; the icon layout is not
                // recomputed here.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Lays out the terminals in the icon view.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Give our object a specific size and shape
            Bounds = new SMRect(Left, Top, 40, 40);

            //Place the terminals on the border of the rectangle
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output at x 40 sits on the right edge of the 40-wide icon; the three inputs sit on
            // the left edge at y 5, 25 and 35.
            terminals[0].Hotspot = new SMPoint(0, 5);
            terminals[1].Hotspot = new SMPoint(40, 5);
            terminals[2].Hotspot = new SMPoint(0, 25);
            terminals[3].Hotspot = new SMPoint(0, 35);
        }

        /// <summary>
        /// Build the DFIR node for a given plugin node and nested wire table scope
        /// </summary>
        /// <param name="terminalInfo">The PluginNodeTerminalInfo of the node that is being built</param>
        /// <param name="helper">Helper object containing information relevant to building this node's DFIR</param>
        /// <returns>PluginNode</returns>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node is built without the terminal info or helper; its wiring is left
            // to that node.
            return WaveformArraySubsetPluginNode.Create(null);
        }

        /// <summary>
        /// Override the CreateDocumentationForTerminal with a variant that returns a different help topic on a per-instance basis.
        /// </summary>
        /// <param name="terminal">The terminal for which to get help content</param>
        /// <returns>The documentation for the given terminal</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Per-instance documentation can be provided also.
            string terminalName = terminal.TerminalIdentifier;
            if (terminalName == "waveform")
            {
                // The shared waveform input uses one common help topic across the waveform
                // overloads.
                return StaticDocumentation.Retrieve(this, "Waveform_waveform");
            }

            // Other terminals map to topics by prefix, for example "length" gives
            // "WaveformArraySubset_length".
            return StaticDocumentation.Retrieve(this, "WaveformArraySubset_" + terminal.TerminalIdentifier);
        }
    }
}
