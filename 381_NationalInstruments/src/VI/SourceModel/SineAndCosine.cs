namespace NationalInstruments.VI.SourceModel
{
    using System.Linq;
    using NationalInstruments.SourceModel;
    using SourceModel = NationalInstruments.SourceModel;

    /// <summary>
    /// Source model for Sine and Cosine node.
    /// </summary>
    public class SineAndCosine :
        VI.SourceModel.ConfigurablePrimitive
    {
        
        #region Constructors

        /// <summary>
        /// Protected constructor to force the construction using default element Create function. 
        /// </summary>
        protected SineAndCosine()
        {
            // Unlike the one-input nodes here, the input is Item0 and the two outputs follow, so
            // the hotspot indexes differ too.
            _terminals.Item0 = new SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "x" );
            // Both outputs are configurable terminals; AddParsedComponent matches parsed terminals
            // against these two slots by identifier.
            _terminals.Item1 = new SourceModel.ConfigurableTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Double, "sin(x)" );
            _terminals.Item2 = new SourceModel.ConfigurableTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Double, "cos(x)" );
            // The icon layout is set at construction, placing the input on the left and both
            // outputs on the right.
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
                // Returned in slot order: x, sin(x), cos(x).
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
                // Must match the name in the parser factory attribute so saved nodes load as this
                // type.
                return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        #endregion
    
        
        /// <summary>
        /// Adds the given component to this parent. Normally we 
        /// could just call base(AddParsedComponents) which would call OnComponentInserted which would do the "right" thing
        /// but the in the case of this Primitive we have fixed terminals such as sin and cos.
        /// So we need to search through the fixed terminals, which are always configurable and see if they match the configurable
        /// terminal we're parsing
        /// </summary>
        /// <param name="component">The Element to add to this parent.</param>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            // Parsed components that are not configurable terminals are not added, so the input
            // terminal x is always the one built by the constructor.
            if (component is SourceModel.ConfigurableTerminal)
            {
                var configurableTerminal = component as SourceModel.ConfigurableTerminal;
                // A parsed terminal replaces the default in a slot only when its identifier
                // matches; with no match it is dropped.
                if(((SourceModel.NodeTerminal)_terminals.Item1).TerminalIdentifier == configurableTerminal.TerminalIdentifier) {
                    _terminals.Item1 = configurableTerminal;
                    // OnComponentInserted runs only for the terminal that actually replaced a
                    // slot.
                    OnComponentInserted(_terminals.Item1);
                }
                // This is a separate check, not an else, so a terminal whose identifier matched
                // both slots would be placed in each.
                if(((SourceModel.NodeTerminal)_terminals.Item2).TerminalIdentifier == configurableTerminal.TerminalIdentifier) {
                    _terminals.Item2 = configurableTerminal;
                    OnComponentInserted(_terminals.Item2);
                }
            }
        }
        
        /// <summary>
        /// Gets the kind of Primitive.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get
            {
                return PrimitiveKind.SineAndCosine;
            }
        }

        /// <summary>
        /// Factory method used for persistence.
        /// </summary>
        /// <param name="elementCreateInfo">Information required to create an element</param>
        /// <returns>Initialized instance of this element</returns>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute("SineAndCosine", "http://www.ni.com/LabVIEW.VI")]
        public static SineAndCosine Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            var newObject = new SineAndCosine();
            // Init runs after construction, so parsed outputs replace defaults that already exist.
            newObject.Init(elementCreateInfo);
            return newObject;
        }

        /// <summary>
        /// Ensures default visual representation of an element based on the inputted EnsureViewHints
        /// </summary>
        /// <param name="hints">Hints containing the default visual representation to create for the element.</param>
        public override void EnsureView(NationalInstruments.SourceModel.EnsureViewHints hints)
        {
            // A template hint rebuilds the layout and returns early, ignoring any bounds hint in
            // the same call.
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
                // A bounds change alone only moves the list view outputs.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {            
            // Position kept, size set to 30 by 30.
            this.Bounds = new NationalInstruments.Core.SMRect(Left, Top, 30f, 30f);
            var terminals = this._terminals.OfType<NationalInstruments.SourceModel.NodeTerminal>().ToArray();
            // The input is at the left edge, height 5; sin(x) is at the right edge, height 5, and
            // cos(x) at the right edge, height 20.
            terminals[0].Hotspot = new NationalInstruments.Core.SMPoint(0f, 5f);;
            terminals[1].Hotspot = new NationalInstruments.Core.SMPoint(30f, 5f);;
            terminals[2].Hotspot = new NationalInstruments.Core.SMPoint(30f, 20f);;
            
            
        }

        #region Data Members
        /// <summary>
        /// Name of this element as it exists in XML.
        /// </summary>
        public const string ElementName = "SineAndCosine";
        
        /// <summary>
        /// Not readonly because AddParsedComponent swaps the output slots for parsed terminals.
        /// </summary>
        private NationalInstruments.SourceModel.ThreeItemEnumerable<NationalInstruments.SourceModel.Element> _terminals;
        #endregion
    
        /// <summary>
        /// Gets the Sine capability
        /// </summary>
        /// <param name="terminal">The terminal to get capability information for</param>
        /// <returns>ConfigurableTerminalCapabilities of this Sine</returns>
        public override NationalInstruments.SourceModel.ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(SourceModel.ConfigurableTerminal terminal)
        {
                // Every configurable terminal gets the Sine capability, whichever output is asked
                // about.
                return NationalInstruments.SourceModel.ConfigurableTerminalCapabilities.Sine;
        }
    }
}
