/*
 * Declares a node that takes a double analog waveform and yields a Double labelled product, and
 * connects it to the XML parser and the compiler graph. Create runs the private constructor, which
 * gives WaveformUnaryOperation the output terminal and then the input terminal and sets the 30 by
 * 30 icon layout, and then applies the create info. EnsureView restores the icon or list layout on
 * hints. BuildDfirNode supplies the compiler node. CreateDocumentationForTerminal gives the
 * waveform input its own fixed documentation entry.
 */
namespace NationalInstruments.VI.SourceModel
{
    #region Using Directives

    using System.Linq; // for ToArray()
    using System.Xml.Linq; // for XName

    using NationalInstruments.Core; // for SMRect
    using NationalInstruments.CommonModel; // for Direction enum
    using NationalInstruments.DataTypes; // for SolvaNia.
    using NationalInstruments.VI.Dfir; // for custom node DFIR types
    using NationalInstruments.SourceModel; // for Node
    using NationalInstruments.SourceModel.Persistence; // for XmlParserFactoryMethod
    using NationalInstruments.Compiler; // for IDfirBuilderNodeProvider
    using NationalInstruments.Dfir.Plugin; // for PluginNodeTerminalInfo

    #endregion

	[ExportOverloadInformation("NI:MultiplyArrayElements")]
    public class WaveformMultiplyArrayElements : WaveformUnaryOperation
    {
        #region Public Constants

		private const string ElementName = "WaveformMultiplyArrayElements";


        #endregion

        #region Public Properties

        public override XName XmlElementName
        {
            get
            {
                return XName.Get (ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Differs from the XML element name and is available to the inherited documentation
        /// lookup. The waveform input skips that lookup through the override below.
        /// </summary>
        protected override string RootElementName
        {
            get
            {
                return "MultiplyArrayElements";
            }
        }       

        #endregion

        #region Constructors

        // Intentionally not a public constructor. This should only be constructed by
        // deserialization logic.
        private WaveformMultiplyArrayElements() : base(
			new NodeTerminal(Direction.Output, SolvaNia.Double, "product"),         // product
			new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "waveform"))
        {            
            // Applied in the constructor so the node already has icon bounds and hotspots before
            // Create calls Initialize.
            SetIconViewGeometry();
        }

        #endregion

        #region Class Methods

        [XmlParserFactoryMethod (ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveformMultiplyArrayElements Create (IElementCreateInfo elementCreateInfo)
        {
            var element = new WaveformMultiplyArrayElements();
            element.Initialize (elementCreateInfo);

           return element;
        }
		
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes priority. The Icon template restores the fixed 30 by 30
            // layout, and any other template gets the list layout.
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
            else if (hints.HasBoundsHint())
            {
                // With only a bounds hint, only the outputs are rearranged. Hints with neither
                // flag change nothing.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Relies on NodeTerminals keeping constructor order, with index 0 as the product output
        /// and index 1 as the waveform input.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 30);

			var nodeTerminals = NodeTerminals.ToArray();
			// (30, 15) is the middle of the right edge for the output. The next line puts the
			// input at (0, 15), the middle of the left edge.
			nodeTerminals[0].Hotspot = new SMPoint(30, 15);
			nodeTerminals[1].Hotspot = new SMPoint(0, 15);
		}
		
        #region IDfirBuilderNodeProvider implementation

        public override NationalInstruments.Dfir.Node BuildDfirNode (
            PluginNodeTerminalInfo terminalInfo,
            NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The terminal info and helper are not used, and null is the only argument.
            return WaveformMultiplyArrayElementsNode.Create (null);
        }

        #endregion

		#region Documentation

        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Matches the identifier given to the input terminal in the constructor. The product
            // output does not match and goes to the base lookup.
            if (terminal.TerminalIdentifier == "waveform")
            {
                // Uses the fixed key Waveform_waveform rather than a key built from this node's
                // root name.
                return ResourceBasedDocumentation.Retrieve(Host, this, "Waveform_waveform");
            }
            else
            {
                return base.CreateDocumentationForTerminal(terminal);
            }
        }

		#endregion
        #endregion
    }
}
