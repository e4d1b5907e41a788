using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.DataTypes;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Gets the date and time as strings
    /// </summary>
    public class GetDateAndTimeString : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        // Element name
        private const string ElementName = "GetDateAndTimeString";

        // Terminals
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        #region Constructor

        /// <summary>
        /// private constructor to force create method use.
        /// </summary>
        private GetDateAndTimeString()        
        {
            // Creation order fixes the indexes used by the properties and hotspots: outputs time
            // string 0 and date string 1, inputs want seconds 2, time stamp 3, date format 4.
            NodeTerminal timeStringTerminal = new NodeTerminal(Direction.Output, SolvaNia.String, "time string");
            NodeTerminal dateStringTerminal = new NodeTerminal(Direction.Output, SolvaNia.String, "date string");
            NodeTerminal includeSecondsTerminal = new NodeTerminal(Direction.Input, SolvaNia.Boolean, "want seconds? (F)");
            NodeTerminal timestampInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Timestamp, "time stamp");
            NodeTerminal dateFormatTerminal = new NodeTerminal(Direction.Input, VITypes.DateTimeStringFormat, "date format (0)");

            // Terminals
            _terminals = ReadOnlyList.Create(timeStringTerminal, dateStringTerminal, includeSecondsTerminal, timestampInTerminal, dateFormatTerminal);

            // Geometry is set after _terminals is filled because it indexes all five entries.
            SetIconViewGeometry();
        }
        #endregion

        #region Public properties


        /// <summary>
        /// Time string terminal
        /// </summary>
        public NodeTerminal TimeStringTerminal => _terminals[0];

        /// <summary>
        /// Date string terminal
        /// </summary>
        public NodeTerminal DateStringTerminal => _terminals[1];

        /// <summary>
        /// Include seconds terminal
        /// </summary>
        public NodeTerminal IncludeSecondsTerminal => _terminals[2];

        /// <summary>
        /// Timestamp in terminal
        /// </summary>
        public NodeTerminal TimestampInTerminal => _terminals[3];

        /// <summary>
        /// Date format terminal
        /// </summary>
        public NodeTerminal DateFormatTerminal => _terminals[4];

        #endregion
        #region NodeModel Implementation
        /// <summary>
        /// GetDateAndTimeString terminals
        /// </summary>
        public override IEnumerable<Element> Components
        {
            // Only the five terminals are exposed as child components.
            get { return _terminals; }
        }

        /// <summary>
        /// Returns the element name registered with the XML serializer.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
        #endregion

        #region Create Method
        /// <summary>
        /// Factory method used by fx parser to create elements.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static GetDateAndTimeString Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor builds terminals and geometry before Initialize applies the creation
            // info.
            var node = new GetDateAndTimeString();
            node.Initialize(elementCreateInfo);
            return node;
        }
        #endregion
  
        /// <summary>
        /// Called to update various aspects.
        /// </summary>
        /// <param name="hints"></param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes priority; a bounds hint is acted on only when no template hint
            // is present.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    // Reset the icon view in case we switched back to it.
                    SetIconViewGeometry();
                }
                else
                {
                    // Any non-icon template uses the list view layout.
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // On a bounds-only change just the outputs are rearranged.
                ArrangeListViewOutputs();
            }
        }

        #region Geometry
        /// <summary>
        /// Set the default geometry based on icon view
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The icon is 35 by 30 and keeps its current Left and Top.
            Bounds = new SMRect(
                Left,
                Top,
                35,
                30);

            // Slots follow creation order, so changing the constructor order moves terminals on
            // the icon.
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs are on the right edge at x 35, with the date string above the time string.
            nodeTerminals[0].Hotspot = new SMPoint(35, 25);
            nodeTerminals[1].Hotspot = new SMPoint(35, 5);
            // Inputs are on the left edge at x 0, stacked from y 25 for want seconds to y 5 for
            // date format.
            nodeTerminals[2].Hotspot = new SMPoint(0, 25);
            nodeTerminals[3].Hotspot = new SMPoint(0, 15);
            nodeTerminals[4].Hotspot = new SMPoint(0, 5);
        }
        #endregion

        #region Property Symbols
        /// <summary>
        /// Used internally for the optimized Terminals binding (not in the DFIR)
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<GetDateAndTimeString>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion
        #region IDfirNodeBuilderProvider Members

        /// <summary>
        /// Create the DFIR representation of this primitive.
        /// </summary>
        /// <returns>DFIR representation of this primitive.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node is built without reading terminalInfo or helper.
            return GetDateAndTimeStringPrimitive.Create(null);
        }

        #endregion
    }
}
