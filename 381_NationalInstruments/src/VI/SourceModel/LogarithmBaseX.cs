namespace NationalInstruments.VI.SourceModel
{
    using System.Linq;
    using NationalInstruments.SourceModel;
    using SourceModel = NationalInstruments.SourceModel;

    /// <summary>
    /// Source model for Logarithm with Arbitrary Base node.
    /// </summary>
    public class LogarithmBaseX :
        VI.SourceModel.Primitive
    {
        
        #region Constructors

        /// <summary>
        /// Protected constructor to force the construction using default element Create function. 
        /// </summary>
        protected LogarithmBaseX()
        {
            // Slot order is output, x, y; the hotspot indexes in SetIconViewGeometry depend on it.
            _terminals.Item0 = new SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Double, "logx(y)" );
            _terminals.Item1 = new SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "x" );
            _terminals.Item2 = new SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "y" );
            // Sets the icon layout before Init so all three terminals have wire points from
            // creation.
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
                // Returned in slot order: output, x, y.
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
                // Must match the parser factory attribute name for saved nodes to load back as
                // this type.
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
                return PrimitiveKind.LogarithmBaseX;
            }
        }

        /// <summary>
        /// Factory method used for persistence.
        /// </summary>
        /// <param name="elementCreateInfo">Information required to create an element</param>
        /// <returns>Initialized instance of this element</returns>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute("LogarithmBaseX", "http://www.ni.com/LabVIEW.VI")]
        public static LogarithmBaseX Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            var newObject = new LogarithmBaseX();
            // Init runs after all three terminal slots are filled.
            newObject.Init(elementCreateInfo);
            return newObject;
        }

        /// <summary>
        /// Ensures default visual representation of an element based on the inputted EnsureViewHints
        /// </summary>
        /// <param name="hints">Hints containing the default visual representation to create for the element.</param>
        public override void EnsureView(NationalInstruments.SourceModel.EnsureViewHints hints)
        {
            // A template hint rebuilds the layout and returns, so a bounds hint in the same call
            // is not applied.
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
                // Only list view outputs are rearranged on a bounds hint alone.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {            
            // Keeps Left and Top and sets the size to 30 by 30.
            this.Bounds = new NationalInstruments.Core.SMRect(Left, Top, 30f, 30f);
            var terminals = this._terminals.OfType<NationalInstruments.SourceModel.NodeTerminal>().ToArray();
            terminals[0].Hotspot = new NationalInstruments.Core.SMPoint(30f, 5f);;
            // x sits lower on the left edge at height 20, and y higher at height 5, so the upper
            // input is y, not x.
            terminals[1].Hotspot = new NationalInstruments.Core.SMPoint(0f, 20f);;
            terminals[2].Hotspot = new NationalInstruments.Core.SMPoint(0f, 5f);;
            
            
        }

        #region Data Members
        /// <summary>
        /// Name of this element as it exists in XML.
        /// </summary>
        public const string ElementName = "LogarithmBaseX";
        
        private readonly NationalInstruments.SourceModel.ThreeItemEnumerable<NationalInstruments.SourceModel.Element> _terminals;
        #endregion
    }
}
