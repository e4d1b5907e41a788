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
    ///Represents the UnflattenFromXML node.
    ///</summary>
    public class UnflattenFromXML : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        ///<summary>
        ///Unqualified element name of this class.
        ///</summary>
        public const string ElementName = "UnflattenFromXML";

        /// <summary>
        /// Five slots; indices 0 and 1 are outputs, 2 to 4 inputs, and the icon layout indexes them
        /// in that order.
        /// </summary>
        private readonly FiveItemEnumerable<Element> _terminals;

        /// <summary>
        ///  Constructor to be used during creation of the node.
        /// </summary>
        protected UnflattenFromXML()
        {
            // Error pair shares y = 35 on both edges, so "error out" and "error in" line up across
            // the icon.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Error, "error out");
            // "value" is Void here, so its data type is not fixed by this declaration.
            _terminals.Item1 = new NodeTerminal(Direction.Output, PFTypes.Void, "value");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Error, "error in");
            // "type" is also Void; it is a separate input from the "xml string".
            _terminals.Item3 = new NodeTerminal(Direction.Input, PFTypes.Void, "type");
            _terminals.Item4 = new NodeTerminal(Direction.Input, PFTypes.String, "xml string");

            // Sets icon geometry now so a newly made node has bounds before any view hint.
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
        ///  XML name for the UnflattenFromXML node.
        /// </summary>
        public override XName XmlElementName
        {
            // Must match the namespace in the XmlParserFactoryMethod attribute for persistence
            // round trips.
            get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
        }

        #region XML Parsing

        /// <summary>
        ///  XML Parser factory method for the UnflattenFromXML node.
        /// </summary>
        /// <param name="elementCreateInfo">Element create information</param>
        /// <returns> The new object </returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static UnflattenFromXML Create(IElementCreateInfo elementCreateInfo)
        {
            UnflattenFromXML element = new UnflattenFromXML();
            // Init applies creation info after terminals and geometry already exist.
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
            // Template hints pick icon or list layout; a bounds-only hint re-arranges list-view
            // outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                    // Return so the icon hotspots are not replaced by the list-view arrangement.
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
            // Left edge inputs step 10 apart, y = 35, 25, 15, and right edge outputs use y = 35
            // and 25 on the 40 by 40 icon.
            Bounds = new SMRect(Left, Top, 40, 40);
            NodeTerminal[] nodeTerminals = this._terminals.OfType<NodeTerminal>().ToArray();

            //right
            nodeTerminals[0].Hotspot = new SMPoint(40, 35);
            // "value" at y = 25 is level with the "type" input at index 3.
            nodeTerminals[1].Hotspot = new SMPoint(40, 25);

            // left
            nodeTerminals[2].Hotspot = new SMPoint(0, 35);
            nodeTerminals[3].Hotspot = new SMPoint(0, 25);
            // "xml string" is highest on the left at y = 15, with no output across from it.
            nodeTerminals[4].Hotspot = new SMPoint(0, 15);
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
            // Terminal info and helper are ignored; every instance builds the same primitive.
            return UnflattenFromXMLPrimitive.Create(null);
        } // end BuildDfirNode

        #endregion IDfirBuilderNodeProvider

        /// <summary>
        /// Property symbol for exposing read/write node terminal information.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<UnflattenFromXML>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        
    } // end class UnflattenFromXML
    
} // end namespace NationalInstruments.VI.SourceModel
