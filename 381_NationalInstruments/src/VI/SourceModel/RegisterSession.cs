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
    ///Represents the RegisterSession node.
    ///</summary>
    public class RegisterSession : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        ///<summary>
        ///Unqualified element name of this class.
        ///</summary>
        public const string ElementName = "RegisterSession";

        /// <summary>
        /// Owner collection instead of a fixed-size holder; terminals are indexed by insertion
        /// order.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        ///  Constructor to be used during creation of the node.
        /// </summary>
        protected RegisterSession()
        {
            // Created with this node as owner before any terminal is added.
            _terminals = new OwnerComponentCollection(this);
            // Add order sets indices 0 to 6 used by SetIconViewGeometry: two outputs, then five
            // inputs.
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, "error out"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.GenericRefnum, "duplicate refnum"));
            // Index 2 goes on the top edge rather than the left.
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Int32, "cleanup mode (default to class = 0)"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, "error in (no error)"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.UInt64, "session"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, "resource name"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.GenericRefnum, "refnum"));
            // Called after all seven adds, since the layout reads indices 0 through 6.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the components of this node
        /// </summary>
        public override IEnumerable<Element> Components
        {
            // Yields terminals in the order they were added.
            get { return _terminals; }
        }

        /// <summary>
        ///  XML name for the RegisterSession node.
        /// </summary>
        public override XName XmlElementName
        {
            // Must match the namespace in the parser attribute for saved nodes to load.
            get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
        }

        #region XML Parsing

        /// <summary>
        ///  XML Parser factory method for the RegisterSession node.
        /// </summary>
        /// <param name="elementCreateInfo">Element create information</param>
        /// <returns> The new object </returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static RegisterSession Create(IElementCreateInfo elementCreateInfo)
        {
            RegisterSession element = new RegisterSession();
            // Init runs after the constructor has added all terminals.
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
            // Template hints choose icon or list layout; a bounds-only hint re-arranges list-view
            // outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                    // Return so the icon layout is not replaced by the list-view arrangement.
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
            // The 40 by 40 icon uses three edges: outputs right, cleanup mode on top, other inputs
            // left.
            Bounds = new SMRect(Left, Top, 40, 40);
            NodeTerminal[] nodeTerminals = this._terminals.OfType<NodeTerminal>().ToArray();

            //right
            nodeTerminals[0].Hotspot = new SMPoint(40, 35);
            // "duplicate refnum" at y = 5 is level with the "refnum" input at index 6.
            nodeTerminals[1].Hotspot = new SMPoint(40, 5);

            //top
            nodeTerminals[2].Hotspot = new SMPoint(10, 0);

            // left
            nodeTerminals[3].Hotspot = new SMPoint(0, 35);
            // Left inputs step down by 10 from the error input at y = 35 to the refnum at y = 5.
            nodeTerminals[4].Hotspot = new SMPoint(0, 25);
            nodeTerminals[5].Hotspot = new SMPoint(0, 15);
            // "refnum" at y = 5 faces its duplicate output on the right.
            nodeTerminals[6].Hotspot = new SMPoint(0, 5);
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
            // Same primitive for every instance; terminal info and helper are not used.
            return RegisterSessionPrimitive.Create(null);
        } // end BuildDfirNode

        #endregion IDfirBuilderNodeProvider

        /// <summary>
        /// Property symbol for exposing read/write node terminal information.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<RegisterSession>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        
    } // end class RegisterSession
    
} // end namespace NationalInstruments.VI.SourceModel
