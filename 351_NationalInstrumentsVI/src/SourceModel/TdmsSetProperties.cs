/*
 * Defines a diagram node that sets properties in a TDMS file, with four outputs and six inputs
 * created once in a fixed order. The constructor builds the terminal collection and lays out a 40
 * by 40 icon. The XML loader reaches the node through Create, which runs the constructor and then
 * Initialize. EnsureView chooses icon layout or list arrangement from the view hints, and
 * BuildDfirNode hands compilation to TdmsSetPropertiesPrimitive. The index getters, the icon
 * hotspots and the Table of Contents all address terminals by position, so all three must change
 * together.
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
    /// Represents a TDMS Set Properties primitive.
    /// </summary>
    public class TdmsSetProperties : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Together with ViNamespaceName this forms both the XML element name and the key of the
        /// parser factory attribute on Create, so a saved element maps back to this class only
        /// while the two agree.
        /// </summary>
        private const string ElementName = "TDMSSetProperties";
        private const string ViNamespaceName = "http://www.vendor.example/LabVIEW.VI";
        /// <summary>
        /// This collection is owned by the node and never replaced after construction, and the
        /// index-based getters below rely on its order.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        /// The constructor is private, so instances come only from Create, which adds Initialize
        /// after the terminals exist.
        /// </summary>
        private TdmsSetProperties()
        {
            // Outputs come first at indices 0 to 3, then inputs at 4 to 9, so inserting or
            // reordering an entry shifts every getter and hotspot after it.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"),
                new NodeTerminal(Direction.Output, SolvaNia.String, "channel name out"),
                new NodeTerminal(Direction.Output, SolvaNia.String, "group name out"),
                new NodeTerminal(Direction.Output, VITypes.TDMSFileRefnum, "tdms file out"),
                new NodeTerminal(Direction.Input, SolvaNia.VariantArray1D, "property values"),
                new NodeTerminal(Direction.Input, SolvaNia.StringArray1D, "property names"),
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"),
                new NodeTerminal(Direction.Input, SolvaNia.String, "channel name"),
                new NodeTerminal(Direction.Input, SolvaNia.String, "group name"),
                new NodeTerminal(Direction.Input, VITypes.TDMSFileRefnum, "tdms file"),
            };

            // This gives a fresh node its icon size and hotspots before Create calls Initialize.
            SetIconViewGeometry();
        }

        #region Table of Contents
        /// <summary>
        ///  Error OUT (0)
        ///  Channel Name OUT (1)
        ///  Group Name OUT (2)
        ///  Reference OUT (3)
        ///  Property Values (4)
        ///  Property Names (5)
        ///  Error In (6)
        ///  Channel Name (7)
        ///  Group Name In (8)
        ///  Reference In (9)
        /// </summary>
        #endregion

        #region Node Public Properties
        public NodeTerminal ErrorOutTerminal
        {
            // Each getter casts the entry at a fixed index, so the cast holds only while the
            // constructor keeps a NodeTerminal at that slot.
            get { return (NodeTerminal)_terminals[0]; }
        }

        public NodeTerminal ChannelNameOutTerminal
        {
            get { return (NodeTerminal)_terminals[1]; }
        }

        public NodeTerminal GroupNameOutTerminal
        {
            get { return (NodeTerminal)_terminals[2]; }
        }

        public NodeTerminal ReferenceOutTerminal
        {
            get { return (NodeTerminal)_terminals[3]; }
        }

        public NodeTerminal PropertyValuesTerminal
        {
            get { return (NodeTerminal)_terminals[4]; }
        }

        public NodeTerminal PropertyNamesTerminal
        {
            get { return (NodeTerminal)_terminals[5]; }
        }

        public NodeTerminal ErrorInTerminal
        {
            get { return (NodeTerminal)_terminals[6]; }
        }

        public NodeTerminal ChannelNameTerminal
        {
            get { return (NodeTerminal)_terminals[7]; }
        }

        public NodeTerminal GroupNameInTerminal
        {
            get { return (NodeTerminal)_terminals[8]; }
        }

        public NodeTerminal ReferenceInTerminal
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
            ExposeFixedNodeTerminalsProperty<TdmsSetProperties>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion

        /// <summary>
        /// Implements the IXmlParser factory method.
        /// </summary>
        /// <param name="elementCreateInfo">An ElementCreateInfo struct with information needed to
        /// initialize or reset this element.</param>
        [XmlParserFactoryMethod(ElementName, ViNamespaceName)]
        public static TdmsSetProperties Create(IElementCreateInfo elementCreateInfo)
        {
            var newNode = new TdmsSetProperties();
            newNode.Initialize(elementCreateInfo);
            return newNode;
        }

        /// <summary>
        /// Only template and bounds hints matter here. A template hint rebuilds the layout for the
        /// chosen template, while a hint that carries only bounds rearranges the list view outputs.
        /// With neither hint, nothing changes.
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
            // The current Left and Top are kept and the size is fixed at 40 by 40, which the
            // hotspot coordinates below assume.
            Bounds = new SMRect(Left, Top, 40, 40);

            // The terminals are copied in collection order, so array index n is the same terminal
            // as the getter for index n.
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs sit on the right edge at x 40, stepping up by 10 from y 35 for error out to
            // y 5 for tdms file out.
            nodeTerminals[0].Hotspot = new SMPoint(40, 35);
            nodeTerminals[1].Hotspot = new SMPoint(40, 25);
            nodeTerminals[2].Hotspot = new SMPoint(40, 15);
            nodeTerminals[3].Hotspot = new SMPoint(40, 5);
            // Property values and property names are the only terminals on the top edge, at x 27
            // and x 13.
            nodeTerminals[4].Hotspot = new SMPoint(27, 0);
            nodeTerminals[5].Hotspot = new SMPoint(13, 0);
            // Inputs mirror the outputs on the left edge, so error in at y 35 lines up with error
            // out, and tdms file at y 5 lines up with tdms file out.
            nodeTerminals[6].Hotspot = new SMPoint(0, 35);
            nodeTerminals[7].Hotspot = new SMPoint(0, 25);
            nodeTerminals[8].Hotspot = new SMPoint(0, 15);
            nodeTerminals[9].Hotspot = new SMPoint(0, 5);
        }

        /// <summary>
        /// BuildDfirNode
        /// </summary>
        /// <param name="terminalInfo">Dfir node's terminal info</param>
        /// <param name="helper">IPluginNodeDfirBuilderHelper</param>
        /// <returns>Dfir node</returns>
        public DfirNode BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The compiled counterpart comes from the primitive's own factory, which is called
            // with null.
            return TdmsSetPropertiesPrimitive.Create(null);
        }
    }
}
