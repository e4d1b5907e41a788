/*
 * Declares the terminals and layout of a node whose input x and output labelled -x are both double
 * analog waveforms, and connects it to the XML parser and the compiler graph. Create runs the
 * private constructor, which gives WaveformUnaryOperation the output terminal and then the input
 * terminal and sets the 30 by 30 icon layout, and then applies the create info. EnsureView
 * restores the icon or list layout when hints arrive. BuildDfirNode supplies WaveformNegateNode
 * for compilation.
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

    [ExportOverloadInformation ("NI:Negate")]
    public class WaveformNegate : WaveformUnaryOperation
    {
        #region Public Constants

		private const string ElementName = "WaveformNegate";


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
        /// Differs from the XML element name. If the inherited documentation lookup is
        /// WaveformOperation's, it joins this value and the terminal identifier with an underscore.
        /// </summary>
        protected override string RootElementName
        {
            get
            {
                return "Negate";
            }
        }       

        #endregion

        #region Constructors

        // Intentionally not a public constructor. This should only be constructed by
        // deserialization logic.
        private WaveformNegate() : base(
			new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveform, "-x"),         // -x
            new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "x"))
        {            
            // Applied in the constructor so the node already has icon bounds and hotspots before
            // Create calls Initialize.
            SetIconViewGeometry();
        }

        #endregion

        #region Class Methods

        [XmlParserFactoryMethod (ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveformNegate Create (IElementCreateInfo elementCreateInfo)
        {
            var element = new WaveformNegate();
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
        /// Relies on NodeTerminals keeping constructor order, with index 0 as the output and index
        /// 1 as the input. Swapping the base arguments would swap the hotspots.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and sets a fixed 30 by 30 size.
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
            return WaveformNegateNode.Create (null);
        }

        #endregion
        #endregion
    }
}
