using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    ///<summary>
    ///Represents the FlattenToXML node.
    ///</summary>
    public class FlattenToXML : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        ///<summary>
        ///Unqualified element name of this class.
        ///</summary>
        public const string ElementName = "FlattenToXML";

        /// <summary>
        /// Two slots: index 0 is the output string and index 1 the input, the order
        /// SetIconViewGeometry indexes.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        ///  Constructor to be used during creation of the node.
        /// </summary>
        protected FlattenToXML()
        {
            // Output string first; the icon layout puts index 0 on the right edge.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.String, "xml string");
            // Declared Void, so the input carries no fixed type at this point.
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Void, "anything");

            // Lays out the icon at construction so the node is drawable before any view hint.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the components of this node
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        ///  XML name for the FlattenToXML node.
        /// </summary>
        public override XName XmlElementName
        {
            // This namespace must stay equal to the one in the parser attribute for saved nodes to
            // load.
            get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
        }

        #region XML Parsing

        /// <summary>
        ///  XML Parser factory method for the FlattenToXML node.
        /// </summary>
        /// <param name="elementCreateInfo">Element create information</param>
        /// <returns> The new object </returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static FlattenToXML Create(IElementCreateInfo elementCreateInfo)
        {
            FlattenToXML element = new FlattenToXML();
            // Init runs after the constructor has built terminals, so creation info applies to a
            // fully formed node.
            element.Init(elementCreateInfo);

            return element;
        }
        #endregion

        /// <summary>
        /// Does the given set of actions to ensure the node is viewable
        /// </summary>
        /// <param name="hints">Additional parameters (like the type of view) that aid in determining what logic will run</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Icon template takes the fixed layout; other templates use the list view; a
            // bounds-only hint re-arranges outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                    // Return keeps the list-view arrangement from replacing the icon hotspots.
                    return;
                }
                ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }
        
        /// <summary>
        /// Sets the bounds and terminal hotspots for the icon node view.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Both terminals sit at y = 15 on a 40 by 40 icon, output on the right edge, input on
            // the left, so they face each other.
            Bounds = new SMRect(Left, Top, 40, 40);
            // Array index follows the slot order set in the constructor.
            NodeTerminal[] nodeTerminals = this._terminals.OfType<NodeTerminal>().ToArray();

            //right
            nodeTerminals[0].Hotspot = new SMPoint(40, 15);

            // left
            nodeTerminals[1].Hotspot = new SMPoint(0, 15);
        } // end SetIconViewGeometry

        #region IDfirBuilderNodeProvider

        /// <summary>
        /// Create an instance of the DFIR node implementing the behavior of this SourceModel node element.
        /// </summary>
        /// <param name="terminalInfo">Terminal info corresponding to map of source model node terminal element name to plugin info</param>
        /// <param name="helper">Helper with methods that can assist in creating DFIR nodes</param>
        /// <returns>Returns a DFIR node</returns>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
            // The same primitive is built for every instance; terminal info and helper are not
            // used.
            return FlattenToXMLPrimitive.Create(null);
        } // end BuildDfirNode

        #endregion IDfirBuilderNodeProvider

        /// <summary>
        /// Property symbol for exposing read/write node terminal information.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<FlattenToXML>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        
    } // end class FlattenToXML
    
} // end namespace NationalInstruments.VI.SourceModel
