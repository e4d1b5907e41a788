/*
 * Declares a node with inputs x and y and outputs labelled min(x,y) and max(x,y), all typed
 * Double, and connects it to the XML parser and the compiler graph. Unlike the unary waveform
 * nodes, it derives directly from WaveformOperation and owns its terminals. The private
 * constructor puts them into a fixed four-item list, which Components exposes and the terminal
 * properties index into. Create runs that constructor, which also sets the 30 by 30 icon layout,
 * and then applies the create info. EnsureView redoes the layout on template or bounds hints.
 */
namespace NationalInstruments.VI.SourceModel
{
    #region Using Directives

    using System.Collections.Generic; // for List<>
    using System.Linq; // for ToArray
    using System.Xml.Linq; // for XName

    using NationalInstruments.CommonModel; // for Direction enum
    using NationalInstruments.Core; // for ReadOnlyList
    using NationalInstruments.DataTypes; // for SolvaNia.
    using NationalInstruments.VI.Dfir; // for custom node DFIR types
    using NationalInstruments.SourceModel; // for Node
    using NationalInstruments.SourceModel.Persistence; // for XmlParserFactoryMethod
    using NationalInstruments.Compiler; // for IDfirBuilderNodeProvider
    using NationalInstruments.Dfir.Plugin; // for PluginNodeTerminalInfo

    #endregion

    [ExportOverloadInformation ("NI:MaxAndMin")]
    public class WaveformMaxAndMin : WaveformOperation
    {
        #region Public Constants

        private const string ElementName = "WaveformMaxAndMin";

        #endregion

        #region Fields

        /// <summary>
        /// Fixed order: min, max, y, x. The four terminal properties and the hotspot assignments
        /// all depend on these indexes.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        #endregion

        #region Public Properties

        /// <summary>
        /// Index 0 of _terminals; it is placed at the lower right of the icon.
        /// </summary>
        public NodeTerminal MinValueTerminal
        {
            get
            {
                return _terminals[0];
            }
        }

        /// <summary>
        /// Index 1, placed at the upper right.
        /// </summary>
        public NodeTerminal MaxValueTerminal
        {
            get
            {
                return _terminals[1];
            }
        }

        /// <summary>
        /// Index 2, placed at the lower left.
        /// </summary>
        public NodeTerminal YTerminal
        {
            get
            {
                return _terminals[2];
            }
        }

        /// <summary>
        /// Index 3, placed at the upper left.
        /// </summary>
        public NodeTerminal XTerminal
        {
            get
            {
                return _terminals[3];
            }
        }

        /// <summary>
        /// Exposes the four terminals as the node's components, in list order.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }
        


        public override XName XmlElementName
        {
            get
            {
                return XName.Get (ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// WaveformOperation joins this value, an underscore and a terminal identifier to form each
        /// terminal's documentation key.
        /// </summary>
        protected override string RootElementName
        {
            get
            {
                return "MaxAndMin";
            }
        }      

        #endregion

        #region Constructors

        // Intentionally not a public constructor. This should only be constructed by
        // deserialization logic.
        private WaveformMaxAndMin()
        {
            // Both outputs are typed Double, since they carry min and max values.
            var minValueTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "min(x,y)");
            var maxValueTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "max(x,y)");
            var yTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "y");
            var xTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");

            // Assigned once to a readonly field, so the four-item order holds for the life of the
            // node.
            _terminals = (IReadOnlyList<NodeTerminal>)ReadOnlyList.Create(minValueTerminal, maxValueTerminal, yTerminal, xTerminal);

            // Runs after _terminals is assigned, because the layout reads from that list.
            SetIconViewGeometry();
        }

        #endregion

        #region Class Methods

        [XmlParserFactoryMethod (ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveformMaxAndMin Create (IElementCreateInfo elementCreateInfo)
        {
            var element = new WaveformMaxAndMin();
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
        /// Outputs sit on the right edge (x = 30) and inputs on the left (x = 0). In each pair the
        /// second terminal is 15 units higher: min at y 20 below max at y 5, and y at 20 below x at
        /// 5.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 30);

            // OfType keeps list order, so index 0 is the min output and index 3 is the x input.
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
			nodeTerminals[0].Hotspot = new SMPoint(30, 20);
			nodeTerminals[1].Hotspot = new SMPoint(30, 5);
			nodeTerminals[2].Hotspot = new SMPoint(0, 20);
			nodeTerminals[3].Hotspot = new SMPoint(0, 5);
		}
		
        #region IDfirBuilderNodeProvider implementation

        public override NationalInstruments.Dfir.Node BuildDfirNode (
            PluginNodeTerminalInfo terminalInfo,
            NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The terminal info and helper are not used, and null is the only argument.
            return WaveformMaxAndMinNode.Create (null);
        }

        #endregion
        #endregion
    }
}
