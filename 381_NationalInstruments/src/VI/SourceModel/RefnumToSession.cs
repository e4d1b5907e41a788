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
    ///Represents the RefnumToSession node.
    ///</summary>
    public class RefnumToSession : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        ///<summary>
        ///Unqualified element name of this class.
        ///</summary>
        public const string ElementName = "RefnumToSession";

        /// <summary>
        /// Four slots: outputs at 0 and 1, inputs at 2 and 3, the order the icon layout indexes.
        /// </summary>
        private readonly FourItemEnumerable<Element> _terminals;

        /// <summary>
        ///  Constructor to be used during creation of the node.
        /// </summary>
        protected RefnumToSession()
        {
            // Error terminals at indices 0 and 2 share y = 35 in the icon layout.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Error, "error out");
            // The session output at index 1 faces the refnum input at index 3.
            _terminals.Item1 = new NodeTerminal(Direction.Output, PFTypes.UInt64, "Session");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Error, "error in (no error)");
            // The refnum input comes last, at index 3.
            _terminals.Item3 = new NodeTerminal(Direction.Input, PFTypes.GenericRefnum, "Refnum");

            // Lays out the icon at construction so it exists before any view hint.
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
        ///  XML name for the RefnumToSession node.
        /// </summary>
        public override XName XmlElementName
        {
            // Kept equal to the namespace in the parser attribute so persistence round-trips.
            get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
        }

        #region XML Parsing

        /// <summary>
        ///  XML Parser factory method for the RefnumToSession node.
        /// </summary>
        /// <param name="elementCreateInfo">Element create information</param>
        /// <returns> The new object </returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static RefnumToSession Create(IElementCreateInfo elementCreateInfo)
        {
            RefnumToSession element = new RefnumToSession();
            // Init applies creation info after terminals and geometry exist.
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
            // Icon template uses fixed hotspots; other templates the list view; bounds alone
            // re-arrange outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                    // Return keeps list-view arrangement from overwriting the icon hotspots.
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
            // Outputs on the right edge, inputs on the left, both pairs at y = 35 and y = 5 on the
            // 40 by 40 icon.
            Bounds = new SMRect(Left, Top, 40, 40);
            NodeTerminal[] nodeTerminals = this._terminals.OfType<NodeTerminal>().ToArray();

            //right
            nodeTerminals[0].Hotspot = new SMPoint(40, 35);
            // Session at y = 5 lines up with the refnum input at index 3.
            nodeTerminals[1].Hotspot = new SMPoint(40, 5);

            // left
            nodeTerminals[2].Hotspot = new SMPoint(0, 35);
            // Refnum input at y = 5, opposite the session output.
            nodeTerminals[3].Hotspot = new SMPoint(0, 5);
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
            // Terminal info and helper are unused; every instance builds the same primitive.
            return RefnumToSessionPrimitive.Create(null);
        } // end BuildDfirNode

        #endregion IDfirBuilderNodeProvider

        /// <summary>
        /// Property symbol for exposing read/write node terminal information.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<RefnumToSession>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        
    } // end class RefnumToSession
    
} // end namespace NationalInstruments.VI.SourceModel
