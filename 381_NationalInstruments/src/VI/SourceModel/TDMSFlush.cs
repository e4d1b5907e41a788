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
    ///Represents the TDMSFlush node.
    ///</summary>
    public class TDMSFlush : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        ///<summary>
        ///Unqualified element name of this class.
        ///</summary>
        public const string ElementName = "TDMSFlush";

        /// <summary>
        /// Fixed four-slot holder for the terminals; the slot order is the order Components yields
        /// and the order the icon layout indexes.
        /// </summary>
        private readonly FourItemEnumerable<Element> _terminals;

        /// <summary>
        ///  Constructor to be used during creation of the node.
        /// </summary>
        protected TDMSFlush()
        {
            // Outputs come first: slots 0 and 1 are outputs, slots 2 and 3 inputs, and
            // SetIconViewGeometry relies on exactly this order.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Error, "error out");
            _terminals.Item1 = new NodeTerminal(Direction.Output, VITypes.TDMSFileRefnum, "tdms file out");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Error, "error in");
            _terminals.Item3 = new NodeTerminal(Direction.Input, VITypes.TDMSFileRefnum, "tdms file");

            // Run in the constructor so a new node has icon bounds and hotspots before any view
            // hint arrives.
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
        ///  XML name for the TDMSFlush node.
        /// </summary>
        public override XName XmlElementName
        {
            // The namespace must match the one in the XmlParserFactoryMethod attribute, or a saved
            // node could not be read back.
            get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
        }

        #region XML Parsing

        /// <summary>
        ///  XML Parser factory method for the TDMSFlush node.
        /// </summary>
        /// <param name="elementCreateInfo">Element create information</param>
        /// <returns> The new object </returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static TDMSFlush Create(IElementCreateInfo elementCreateInfo)
        {
            TDMSFlush element = new TDMSFlush();
            // Init applies the create information after the constructor has already built the
            // terminals and the icon layout.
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
            // A template hint rebuilds the layout for the current view; a bounds hint alone only
            // re-arranges outputs in the list view.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                    // Return so the icon layout is not overwritten by the list-view arrangement
                    // below.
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
            // The icon is always 40 by 40 wherever the node sits; outputs sit on the right edge (x
            // = 40) and inputs on the left (x = 0).
            Bounds = new SMRect(Left, Top, 40, 40);
            NodeTerminal[] nodeTerminals = this._terminals.OfType<NodeTerminal>().ToArray();

            //right
            nodeTerminals[0].Hotspot = new SMPoint(40, 35);
            
            // The file reference passes through at y = 5, above the error pair at y = 35, so each
            // input lines up with its matching output.
            nodeTerminals[1].Hotspot = new SMPoint(40, 5);

            // left
            nodeTerminals[2].Hotspot = new SMPoint(0, 35);
            // Index 3 is "tdms file", the input matching "tdms file out" at index 1.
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
            // Terminal info and helper are not passed; the primitive is created the same way for
            // every instance.
            return TDMSFlushPrimitive.Create(null);
        } // end BuildDfirNode

        #endregion IDfirBuilderNodeProvider

        /// <summary>
        /// Property symbol for exposing read/write node terminal information.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TDMSFlush>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        
    } // end class TDMSFlush
    
} // end namespace NationalInstruments.VI.SourceModel
