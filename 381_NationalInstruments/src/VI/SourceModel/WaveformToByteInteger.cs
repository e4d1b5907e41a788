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
    /// WaveformToByteInteger polymorphic VI Overload
    /// </summary>
    [ExportOverloadInformation("NI:ToByteInteger")]
    public class WaveformToByteInteger : WaveformOverloadNode
    {
        /// <summary>
        /// WaveformToByteInteger element name
        /// </summary>
        public new const string ElementName = "WaveformToByteInteger";
        /// <summary>
        /// Slot 0 is the 8-bit integer waveform output and slot 1 the double waveform input;
        /// hotspots use these indices.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Creates a new instance of WaveformToByteInteger
        /// </summary>
        protected WaveformToByteInteger()
            : base()
        {
            // Terminal identifiers include spaces and are matched exactly; renaming them changes
            // how terminals are identified.
            _terminals = new TwoItemEnumerable<Element>()
            {
                Item0 = new NodeTerminal(Direction.Output, PFTypes.Int8AnalogWaveform, "8bit integer"),
                Item1 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "number")
            };

            // Sets the default 30 by 10 icon before Init may apply saved state.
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
                // Must match the factory attribute, or saved files of this node will not reload.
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
                // Serialized root name, separate from ElementName.
                return "ToByteInteger";
            }
        }

        /// <summary>
        /// An XmlSerializer factory method for creating instances of the given element.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns></returns>
        [XmlParserFactoryMethod(WaveformToByteInteger.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveformToByteInteger Create(IElementCreateInfo elementCreateInfo)
        {
            // Init runs after the terminals exist.
            var result = new WaveformToByteInteger();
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
                    // List view is default for this class
                    ArrangeListView();
                }
            }
            // If the Bounds changed then terminals need to be updated
            else if (hints.HasBoundsHint())
            {
                // Bounds-only changes rearrange only the outputs.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Lays out the terminals in the icon view.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Give our object a specific size and shape
            Bounds = new SMRect(Left, Top, 30, 10);

            //Place the terminals on the border of the rectangle
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output on the right edge at x 30; input at x 3, inset from the left edge, both at
            // mid-height y 5 of the 10-high icon.
            terminals[0].Hotspot = new SMPoint(30, 5);
            terminals[1].Hotspot = new SMPoint(3, 5);
        }

        /// <summary>
        /// Build the DFIR node for a given plugin node and nested wire table scope
        /// </summary>
        /// <param name="terminalInfo">The PluginNodeTerminalInfo of the node that is being built</param>
        /// <param name="helper">Helper object containing information relevant to building this node's DFIR</param>
        /// <returns>PluginNode</returns>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Created without terminal info or helper; no terminal help override, so the base help
            // applies.
            return WaveformToByteIntegerPluginNode.Create(null);
        }
    }
}
