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
    ///Represents the UnregisterSession node.
    ///</summary>
    public class UnregisterSession : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        ///<summary>
        ///Unqualified element name of this class.
        ///</summary>
        public const string ElementName = "UnregisterSession";

        /// <summary>
        /// Four slots whose order is not grouped by direction: index 3 is an output after two
        /// inputs, so the icon layout and the accessors below depend on exact indices.
        /// </summary>
        private readonly FourItemEnumerable<Element> _terminals;

        /// <summary>
        ///  Constructor to be used during creation of the node.
        /// </summary>
        protected UnregisterSession()
        {
            // Index 0 is error out, which ErrorOutTerminal reads by position.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Error, "error out");
            // Index 1 is error in, which ErrorInTerminal reads by position.
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Error, "error in (no error)");
            // Index 2 is the refnum input, which RefnumInTerminal reads by position.
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.GenericRefnum, "refnum");
            // Output placed last; reordering these lines changes which terminal each accessor and
            // hotspot refers to.
            _terminals.Item3 = new NodeTerminal(Direction.Output, PFTypes.UInt64, "session");

            // Geometry set at construction so the node is drawable before any hint.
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
        ///  XML name for the UnregisterSession node.
        /// </summary>
        public override XName XmlElementName
        {
            // Kept equal to the parser attribute namespace so saved nodes parse back into this
            // class.
            get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
        }

        #region XML Parsing

        /// <summary>
        ///  XML Parser factory method for the UnregisterSession node.
        /// </summary>
        /// <param name="elementCreateInfo">Element create information</param>
        /// <returns> The new object </returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static UnregisterSession Create(IElementCreateInfo elementCreateInfo)
        {
            UnregisterSession element = new UnregisterSession();
            // Init applies creation info to a node whose terminals already exist.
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
            // Icon template uses fixed hotspots; other templates use the list view; bounds alone
            // re-arrange outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                    // Return keeps the list-view arrangement from overwriting the icon layout.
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
            // Outputs go on the right edge (x = 40) and inputs on the left (x = 0) of the 40 by 40
            // icon, regardless of slot order.
            Bounds = new SMRect(Left, Top, 40, 40);
            NodeTerminal[] nodeTerminals = this._terminals.OfType<NodeTerminal>().ToArray();

            // Both error terminals sit at y = 35 so they line up across the icon.
            nodeTerminals[0].Hotspot = new SMPoint(40, 35);
            nodeTerminals[1].Hotspot = new SMPoint(0, 35);
            // Refnum input at y = 5 faces the session output at index 3.
            nodeTerminals[2].Hotspot = new SMPoint(0, 5);
            // Index 3 is the session output, placed right despite coming after the inputs.
            nodeTerminals[3].Hotspot = new SMPoint(40, 5);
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
            // Unlike the other nodes here, this one passes terminal info into its compiler node.
            return new UdrUnregisterSessionNodeDfirPlugin(null, terminalInfo);
        } // end BuildDfirNode

        #endregion IDfirBuilderNodeProvider

        /// <summary>
        /// Property symbol for exposing read/write node terminal information.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<UnregisterSession>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        
        /// <summary>
        /// Property exposing the Terminal that is Input to this node.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            // Positional cast; valid only while slot 1 stays the error-in terminal.
            get { return (Terminal)Components.ElementAt(1); }
        }
        
        /// <summary>
        /// Property exposing the Terminal that is Output from this node.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            // Positional cast; valid only while slot 0 stays the error-out terminal.
            get { return (Terminal)Components.ElementAt(0); }
        }
        
        /// <summary>
        /// Property exposing the Terminal that is Input to this node.
        /// </summary>
        public Terminal RefnumInTerminal
        {
            // Positional cast; valid only while slot 2 stays the refnum input.
            get { return (Terminal)Components.ElementAt(2); }
        }
        
    } // end class UnregisterSession
    
} // end namespace NationalInstruments.VI.SourceModel
