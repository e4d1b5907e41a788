using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Linq;

using NationalInstruments.Core;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;

using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// Converts an IPv4 address into a string
    /// </summary>
    public class IpAddressToString : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The Name to use when using <see cref="IpAddressToString"/> with an ICustomXmlParser
        /// </summary>
        public const string ElementName = "IpAddressToString";

        /// <summary>
        /// Storage of the terminals of this node
        /// </summary>
        private readonly NationalInstruments.SourceModel.ThreeItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="IpAddressToString"/> class.
        /// </summary>
        protected IpAddressToString()
        {
            // Initialize the terminals
            NodeTerminal nameTerm = new NodeTerminal(Direction.Output, PFTypes.String, "name");
            // Terminal order is fixed: name is Item0, dot notation is Item1, net address is Item2.
            // GetDefaultValueForTerminal and SetIconViewGeometry rely on these positions.
            NodeTerminal dotNotationTerm = new NodeTerminal(Direction.Input, PFTypes.Boolean, "dot notation?");
            NodeTerminal netAddressTerm = new NodeTerminal(Direction.Input, PFTypes.UInt32, "net address");

            _terminals = default(NationalInstruments.SourceModel.ThreeItemEnumerable<Element>);
            _terminals.Item0 = nameTerm;
            _terminals.Item1 = dotNotationTerm;
            _terminals.Item2 = netAddressTerm;

            // Bounds and hotspots are set here so a new node has icon geometry before any view
            // update.
            SetIconViewGeometry();
        }
        #region Node Overrides
        /// <ExternalAPI/>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        #endregion Node Overrides

        #region IXmlPersistable implementaion

        /// <ExternalAPI/>
        public override XName XmlElementName
        {
            // This namespace must match the one in the XmlParserFactoryMethod attribute, or a
            // saved node is not found again on load.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms"); }
        }
        #endregion IXmlPersistable implementaion      

        #region IConstantNode Members

        /// <inherit-doc/>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            int i = terminal.Index;
            // Index 1 is "dot notation?", which defaults to false when unwired. Other terminals
            // use the base default.
            if (i == 1)
            {
                return false;
            }

            return base.GetDefaultValueForTerminal(terminal);
        }

        #endregion IConstantNode Members

        #region Parsing

        /// <summary>
        /// Create a new IpAddressToString object from XML
        /// </summary>
        /// <remarks>This function is used when loading the properties of this class from XML.</remarks>
        /// <param name="elementCreateInfo">The create info containing XML parser to use.</param>
        /// <returns>The newly created IpAddressToString object.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        public static IpAddressToString Create(IElementCreateInfo elementCreateInfo)
        {
            IpAddressToString element = new IpAddressToString();
            // The node is built empty, and Init then applies the parsed XML.
            element.Init(elementCreateInfo);
            return element;
        }

        #endregion Parsing

        #region EnsureView

        /// <summary> 
        /// Arranges listview and sets the iconview geometry.
        /// </summary>
        /// <param name="hints">The ensure view hints that is used as a flag to differentiate 
        ///                     whether the arrangement based upon the listview is done or not.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds geometry for the chosen view. A bounds-only change
            // rearranges the list view outputs. Other hints are ignored.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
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

        /// <summary>
        /// Set icon view geometry.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // This is a 40 by 20 icon that keeps its current Left and Top. The output sits on the
            // right edge at (40, 5). The inputs sit on the left at y 15 for dot notation and y 5
            // for net address.
            Bounds = new SMRect(Left, Top, 40, 20);
            // All three items are NodeTerminal, so the array keeps the Item0 to Item2 order.
            NodeTerminal[] terms = _terminals.OfType<NodeTerminal>().ToArray();

            terms[0].Hotspot = new SMPoint(40, 5);
            terms[1].Hotspot = new SMPoint(0, 15);
            terms[2].Hotspot = new SMPoint(0, 5);
        }

        #endregion EnsureView

        #region IPluginDfirBuilderProvider implementation
        /// <summary>
        /// Build the DFIR node and return it to the plugin infrastructure.
        /// </summary>
        /// <param name="terminalInfo">The terminal information.</param>
        /// <param name="helper">The IPluginNodeDfirBuilderHelper instance.</param>
        /// <returns>A newly created DFIR node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return IpAddressToStringPrimitive.Create(null);
        } 
        #endregion

        #region Property Symbol

        /// <inherit-doc />
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<IpAddressToString>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
                                              
        #endregion Property Symbol
    }
}
