namespace NationalInstruments.VI.SourceModel
{
    using System.Linq;
    using NationalInstruments.SourceModel;
    using SourceModel = NationalInstruments.SourceModel;

    /// <summary>
    /// Source model for Hyperbolic Tangent node.
    /// </summary>
    public class HyperbolicTangent :
        VI.SourceModel.Primitive
    {
        
        #region Constructors

        /// <summary>
        /// Protected constructor to force the construction using default element Create function. 
        /// </summary>
        protected HyperbolicTangent()
        {
            // The output is Item0 and the input Item1, and the icon hotspots below are assigned by
            // that same order, so swapping these lines moves the wire points.
            _terminals.Item0 = new SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Double, "tanh(x)" );
            _terminals.Item1 = new SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "x" );
            // Icon geometry is set here so a freshly created node has 30 by 30 bounds and hotspots
            // before Init or any view hint runs.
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
                // Both terminals are returned in slot order; that order is the index used by
                // SetIconViewGeometry.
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
                // The local name must stay equal to the name given to the parser factory attribute
                // on Create, or saved files will not load back into this type.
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
                return PrimitiveKind.HyperbolicTangent;
            }
        }

        /// <summary>
        /// Factory method used for persistence.
        /// </summary>
        /// <param name="elementCreateInfo">Information required to create an element</param>
        /// <returns>Initialized instance of this element</returns>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute("HyperbolicTangent", "http://www.ni.com/LabVIEW.VI")]
        public static HyperbolicTangent Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            var newObject = new HyperbolicTangent();
            // Init runs after the constructor, so the default terminals and geometry already exist
            // when creation info is applied.
            newObject.Init(elementCreateInfo);
            return newObject;
        }

        /// <summary>
        /// Ensures default visual representation of an element based on the inputted EnsureViewHints
        /// </summary>
        /// <param name="hints">Hints containing the default visual representation to create for the element.</param>
        public override void EnsureView(NationalInstruments.SourceModel.EnsureViewHints hints)
        {
            // A template hint rebuilds the whole layout for the chosen view and returns, so a
            // bounds hint in the same call is ignored.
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
                // With only a bounds hint, just the list view outputs are rearranged and the icon
                // geometry is left as is.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {            
            // Left and Top are kept, so only the size is reset to 30 by 30.
            this.Bounds = new NationalInstruments.Core.SMRect(Left, Top, 30f, 30f);
            var terminals = this._terminals.OfType<NationalInstruments.SourceModel.NodeTerminal>().ToArray();
            // The output sits on the right edge at 30 and the input on the left edge at 0, both 5
            // units from the top.
            terminals[0].Hotspot = new NationalInstruments.Core.SMPoint(30f, 5f);;
            terminals[1].Hotspot = new NationalInstruments.Core.SMPoint(0f, 5f);;
            
            
        }

        #region Data Members
        /// <summary>
        /// Name of this element as it exists in XML.
        /// </summary>
        public const string ElementName = "HyperbolicTangent";
        
        private readonly NationalInstruments.SourceModel.TwoItemEnumerable<NationalInstruments.SourceModel.Element> _terminals;
        #endregion
    }
}
