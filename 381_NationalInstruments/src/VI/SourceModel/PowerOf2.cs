namespace NationalInstruments.VI.SourceModel
{
    using System.Linq;
    using NationalInstruments.SourceModel;
    using SourceModel = NationalInstruments.SourceModel;

    /// <summary>
    /// Source model for Power of 2 node.
    /// </summary>
    public class PowerOf2 :
        VI.SourceModel.Primitive
    {
        
        #region Constructors

        /// <summary>
        /// Protected constructor to force the construction using default element Create function. 
        /// </summary>
        protected PowerOf2()
        {
            // Slot order is output then input, which SetIconViewGeometry relies on.
            _terminals.Item0 = new SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Double, "2^x" );
            _terminals.Item1 = new SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "x" );
            // Gives the node its 30 by 30 icon layout before Init or any view hint.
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
                // Terminals come back in slot order.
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
                // Must stay in step with the parser factory attribute name, or saved nodes will
                // not load.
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
                return PrimitiveKind.PowerOf2;
            }
        }

        /// <summary>
        /// Factory method used for persistence.
        /// </summary>
        /// <param name="elementCreateInfo">Information required to create an element</param>
        /// <returns>Initialized instance of this element</returns>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute("PowerOf2", "http://www.ni.com/LabVIEW.VI")]
        public static PowerOf2 Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            var newObject = new PowerOf2();
            // Creation info is applied only after construction has placed both terminals.
            newObject.Init(elementCreateInfo);
            return newObject;
        }

        /// <summary>
        /// Ensures default visual representation of an element based on the inputted EnsureViewHints
        /// </summary>
        /// <param name="hints">Hints containing the default visual representation to create for the element.</param>
        public override void EnsureView(NationalInstruments.SourceModel.EnsureViewHints hints)
        {
            // A template hint rebuilds the whole layout and returns, skipping any bounds hint.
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
                // A bounds hint alone only rearranges the list view outputs.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {            
            // Keeps the position; only the size becomes 30 by 30.
            this.Bounds = new NationalInstruments.Core.SMRect(Left, Top, 30f, 30f);
            var terminals = this._terminals.OfType<NationalInstruments.SourceModel.NodeTerminal>().ToArray();
            // Output on the right edge and input on the left, both 5 units down.
            terminals[0].Hotspot = new NationalInstruments.Core.SMPoint(30f, 5f);;
            terminals[1].Hotspot = new NationalInstruments.Core.SMPoint(0f, 5f);;
            
            
        }

        #region Data Members
        /// <summary>
        /// Name of this element as it exists in XML.
        /// </summary>
        public const string ElementName = "PowerOf2";
        
        private readonly NationalInstruments.SourceModel.TwoItemEnumerable<NationalInstruments.SourceModel.Element> _terminals;
        #endregion
    }
}
