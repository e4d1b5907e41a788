/*
 * Defines a diagram node with two inputs, a string array and a string, and two outputs, an Int32
 * index and an output string. The constructor stores the outputs first, so positions 0 and 1 are
 * outputs and positions 2 and 3 are inputs. The accessors, Components and the icon hotspots all
 * rely on that order. Create serves the XML parser, EnsureView switches between icon and list
 * layouts, and BuildDfirNode maps the node to one Dfir primitive for compilation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A Match First String
    /// </summary>
    public class MatchFirstString : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        #region Construction

        private MatchFirstString()
        {
            // Outputs are declared before inputs here; this order, not the Direction values,
            // decides which index each accessor and hotspot refers to.
            var index = new NodeTerminal(Direction.Output, SolvaNia.Int32, "index");
            var stringOut = new NodeTerminal(Direction.Output, SolvaNia.String, "output string");
            var strArrayIn = new NodeTerminal(Direction.Input, SolvaNia.StringArray1D, "string array");
            var stringIn = new NodeTerminal(Direction.Input, SolvaNia.String, "string");

            // Changing the order of these four arguments silently changes the meaning of every
            // accessor and hotspot below.
            _terminals = ReadOnlyList.Create(index, stringOut, strArrayIn, stringIn);

            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the index out terminal.
        /// </summary>
        public NodeTerminal IndexOutTerminal { get { return _terminals[0]; } }
        /// <summary>
        /// Gets the string out terminal.
        /// </summary>
        public NodeTerminal StringOutTerminal { get { return _terminals[1]; } }
        /// <summary>
        /// Gets the string array in terminal.
        /// </summary>
        public NodeTerminal StringArrayInTerminal { get { return _terminals[2]; } }
        /// <summary>
        /// Gets the string in terminal.
        /// </summary>
        public NodeTerminal StringInTerminal { get { return _terminals[3]; } }

        #endregion

        #region Serialization

        private const string ElementName = "MatchFirstString";

        /// <summary>
        /// Fixed at construction and never reassigned, so the four terminals and their indexes stay
        /// stable for the node's lifetime.
        /// </summary>
        readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Constructor for parser.
        /// </summary>
        /// <param name="elementCreateInfo">Element create information.</param>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static MatchFirstString Create(IElementCreateInfo elementCreateInfo)
        {
            // The private constructor has already built the terminals and icon geometry before
            // Initialize receives the parser's create info.
            var node = new MatchFirstString();
            node.Initialize(elementCreateInfo);
            return node;
        }

        #endregion

        #region Node members

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint lays the node out fully, using icon geometry for the icon template
            // and the list layout otherwise. A bounds-only hint rearranges only the list outputs.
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
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40.0f, 40.0f);

            // OfType keeps list order, so array index i is the same terminal as _terminals[i].
            var baseTerms = _terminals.OfType<NodeTerminal>().ToArray();

            // Outputs sit on the right edge (x = 40): the index at y 25 and the output string at y
            // 5.
            baseTerms[0].Hotspot = new SMPoint(40.0f, 25.0f);
            baseTerms[1].Hotspot = new SMPoint(40.0f, 5.0f);
            // Inputs sit on the left edge (x = 0): the string array at y 25 and the string at y 5,
            // so each input row faces an output row at the same height.
            baseTerms[2].Hotspot = new SMPoint(0.0f, 25.0f);
            baseTerms[3].Hotspot = new SMPoint(0.0f, 5.0f);
        }

        #endregion

        #region IDfirBuilderNodeProvider members

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The terminalInfo and helper arguments are not read, so the same primitive is
            // produced for every instance.
            return Dfir.MatchFirstStringPrimitive.Create(null);
        }

        #endregion

        #region Property Symbols

        /// <summary>
        /// Exposing the symbol for the layout info.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<MatchFirstString>(
            PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion
    }
}
