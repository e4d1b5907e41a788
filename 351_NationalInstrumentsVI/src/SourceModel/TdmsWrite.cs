/*
 * Defines a diagram node that writes waveform data to a TDMS file. Its ten terminals mix inputs
 * and outputs in the collection instead of grouping them. The constructor builds the terminals and
 * a 50 by 50 icon, Create adds Initialize for nodes read from XML, EnsureView chooses between icon
 * geometry and list arrangement, and BuildDfirNode defers to TDMSWritePrimitive. Index getters,
 * icon hotspots and the Table of Contents all address terminals by position, so the constructor
 * order is their shared contract.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.DataTypes;
using DfirNode = NationalInstruments.Dfir.Node;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a TDMS Write primitive.
    /// </summary>
    public class TdmsWrite : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// This name is used both for XmlElementName and for the parser factory attribute on
        /// Create, so renaming it changes which saved elements load as this node.
        /// </summary>
        private const string ElementName = "TDMSWrite";
        private const string ViNamespaceName = "http://www.vendor.example/LabVIEW.VI";
        private readonly OwnerComponentCollection _terminals;

        private TdmsWrite()
        {
            // Each pass-through input is followed by its output: tdms file at 0 and 2, group name
            // at 3 and 4, channel names at 5 and 6, and error at 8 and 9. The icon puts each of
            // these pairs on one row.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Input, VITypes.TDMSFileRefnum, "tdms file"),
                new NodeTerminal(Direction.Input, VITypes.TDMSDataLayoutEnum, "data layout"),
                new NodeTerminal(Direction.Output, VITypes.TDMSFileRefnum, "tdms file out"),
                new NodeTerminal(Direction.Input, SolvaNia.String, "group name in"),
                new NodeTerminal(Direction.Output, SolvaNia.String, "group name out"),
                new NodeTerminal(Direction.Input, SolvaNia.StringArray1D, "channel name(s) in"),
                new NodeTerminal(Direction.Output, SolvaNia.StringArray1D, "channel name(s) out"),
                new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveformArray1D, "data"),
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"),
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"),
            };

            // This sets the icon size and hotspots before Create calls Initialize.
            SetIconViewGeometry();
        }

        #region Table of Contents
        /// <summary>
        ///  Reference In (0)
        ///  Data Layout (1)
        ///  Reference OUT (2)
        ///  Group Name In (3)
        ///  Group Name Out (4)
        ///  Channel Name(s) In (5)
        ///  Channel Name(s) Out (6)
        ///  Data (7)
        ///  Error In (8)
        ///  Error Out (9)
        /// </summary>
        #endregion

        #region Node Public Properties
        public NodeTerminal ReferenceInTerminal
        {
            // This getter casts the entry at index 0, and every getter here depends on the
            // constructor keeping a NodeTerminal at its slot.
            get { return (NodeTerminal)_terminals[0]; }
        }

        public NodeTerminal DataLayoutTerminal
        {
            get { return (NodeTerminal)_terminals[1]; }
        }

        public NodeTerminal ReferenceOutTerminal
        {
            get { return (NodeTerminal)_terminals[2]; }
        }

        public NodeTerminal GroupNameInTerminal
        {
            get { return (NodeTerminal)_terminals[3]; }
        }

        public NodeTerminal GroupNameOutTerminal
        {
            get { return (NodeTerminal)_terminals[4]; }
        }

        public NodeTerminal ChannelNameInTerminal
        {
            get { return (NodeTerminal)_terminals[5]; }
        }

        public NodeTerminal ChannelNameOutTerminal
        {
            get { return (NodeTerminal)_terminals[6]; }
        }

        /// <summary>
        /// Despite its name, this getter returns the data input at index 7.
        /// </summary>
        public NodeTerminal ValueInTerminal
        {
            get { return (NodeTerminal)_terminals[7]; }
        }

        public NodeTerminal ErrorInTerminal
        {
            get { return (NodeTerminal)_terminals[8]; }
        }

        public NodeTerminal ErrorOutTerminal
        {
            get { return (NodeTerminal)_terminals[9]; }
        }

        /// <summary>
        /// The terminals.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <summary>
        /// Gets the xml element name.
        /// </summary>
        /// <value>
        /// The xml element name.
        /// </value>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, ViNamespaceName); }
        }

        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<TdmsWrite>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion

        /// <summary>
        /// Implements the IXmlParser factory method.
        /// </summary>
        /// <param name="elementCreateInfo">An ElementCreateInfo struct with information needed to
        /// initialize or reset this element.</param>
        [XmlParserFactoryMethod(ElementName, ViNamespaceName)]
        public static TdmsWrite Create(IElementCreateInfo elementCreateInfo)
        {
            var newNode = new TdmsWrite();
            newNode.Initialize(elementCreateInfo);
            return newNode;
        }

        /// <summary>
        /// A template hint lays out the node for icon or list view, and a hint with only bounds
        /// rearranges the list view outputs. Any other hint leaves the layout as it is.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                // Icon view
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
            // The position is kept and the size is set to 50 by 50, so hotspot x values of 0 and
            // 50 are its left and right edges.
            Bounds = new SMRect(Left, Top, 50, 50);

            // Array order follows the collection, so nodeTerminals[n] matches the getter for index
            // n.
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Rows step by 10: tdms file in and out at y 5, group name at 15, and channel names at
            // 25, with inputs at x 0 and outputs at x 50.
            nodeTerminals[0].Hotspot = new SMPoint(0, 5);
            // Data layout is the only terminal on the top edge, at x 10.
            nodeTerminals[1].Hotspot = new SMPoint(10, 0);
            nodeTerminals[2].Hotspot = new SMPoint(50, 5);
            nodeTerminals[3].Hotspot = new SMPoint(0, 15);
            nodeTerminals[4].Hotspot = new SMPoint(50, 15);
            nodeTerminals[5].Hotspot = new SMPoint(0, 25);
            nodeTerminals[6].Hotspot = new SMPoint(50, 25);
            // Data at y 35 has no output partner, and error in and error out share the bottom row
            // at y 45.
            nodeTerminals[7].Hotspot = new SMPoint(0, 35);
            nodeTerminals[8].Hotspot = new SMPoint(0, 45);
            nodeTerminals[9].Hotspot = new SMPoint(50, 45);
        }

        /// <summary>
        /// BuildDfirNode
        /// </summary>
        /// <param name="terminalInfo">Dfir node's terminal info</param>
        /// <param name="helper">IPluginNodeDfirBuilderHelper</param>
        /// <returns>Dfir node</returns>
        public DfirNode BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The compiled node comes from TDMSWritePrimitive's factory, which is called with a
            // null argument.
            return TDMSWritePrimitive.Create(null);
        }
    }
}
