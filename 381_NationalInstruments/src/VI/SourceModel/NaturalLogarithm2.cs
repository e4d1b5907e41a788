namespace NationalInstruments.VI.SourceModel
{
    using System.Linq;
    using NationalInstruments.SourceModel;
    using SourceModel = NationalInstruments.SourceModel;

    /// <summary>
    /// Source model for Natural Logarithm2 node.
    /// </summary>
    public class NaturalLogarithm2 :
        VI.SourceModel.Primitive
    {
        
        #region Constructors

        /// <summary>
        /// Protected constructor to force the construction using default element Create function. 
        /// </summary>
        protected NaturalLogarithm2()
        {
            // Output first, input second; SetIconViewGeometry indexes by this order.
            _terminals.Item0 = new SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Double, "ln(x+1)" );
            _terminals.Item1 = new SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "x" );
            // Sets the 30 by 30 icon layout before Init so the node has wire points from the
            // start.
            SetIconViewGeometry();
        }

        #endregion

        #region  Element methods
        
        /// <summary>
        /// Gets an ordered enumerable of Elements within the scope of this Element.
        /// </summary>
        /// <returns>An ordered enumerable of Elements within the scope of this Element.</returns>
        public override System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Element> Components
        {
            get
            {
                // Terminals come back in slot order, output then input.
                return this._terminals;
            }
        }

        #endregion

        #region Persistence
        
        /// <summary>
        /// Gets The XName of the XML element associated with this Source Model Element.
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        { 
            get
            {
                // Kept equal to the parser factory attribute name so saved nodes round trip.
                return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        #endregion
    
        /// <summary>
        /// Gets the kind of Primitive.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get
            {
                return PrimitiveKind.NaturalLogarithm2;
            }
        }

        /// <summary>
        /// Factory method used for persistence.
        /// </summary>
        /// <param name="elementCreateInfo">Information required to create an element</param>
        /// <returns>Initialized instance of this element</returns>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute("NaturalLogarithm2", "http://www.ni.com/LabVIEW.VI")]
        public static NaturalLogarithm2 Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            var newObject = new NaturalLogarithm2();
            // Init runs after both terminals are created.
            newObject.Init(elementCreateInfo);
            return newObject;
        }

        /// <summary>
        /// Ensures default visual representation of an element based on the inputted EnsureViewHints
        /// </summary>
        /// <param name="hints">Hints containing the default visual representation to create for the element.</param>
        public override void EnsureView(NationalInstruments.SourceModel.EnsureViewHints hints)
        {
            // A template hint rebuilds the layout and returns, so bounds hints in the same call
            // are skipped.
            if (hints.HasTemplateHint())
            {
                if (Template == NationalInstruments.SourceModel.ViewElementTemplate.Icon) 
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
                return; // We don't use top-level bounds
            }
            if (hints.HasBoundsHint()) 
            {
                // Only list view outputs are moved on a bounds hint alone.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {            
            // Keeps Left and Top and forces a 30 by 30 size.
            this.Bounds = new NationalInstruments.Core.SMRect(Left, Top, 30f, 30f);
            var terminals = this._terminals.OfType<NationalInstruments.SourceModel.NodeTerminal>().ToArray();
            // Output on the right edge and input on the left, both 5 units from the top.
            terminals[0].Hotspot = new NationalInstruments.Core.SMPoint(30f, 5f);;
            terminals[1].Hotspot = new NationalInstruments.Core.SMPoint(0f, 5f);;
            
            
        }

        #region Data Members
        /// <summary>
        /// Name of this element as it exists in XML.
        /// </summary>
        public const string ElementName = "NaturalLogarithm2";
        
        private readonly NationalInstruments.SourceModel.TwoItemEnumerable<NationalInstruments.SourceModel.Element> _terminals;
        #endregion
    }
}
