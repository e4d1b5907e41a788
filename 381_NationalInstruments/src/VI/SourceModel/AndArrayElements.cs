namespace NationalInstruments.VI.SourceModel
{
    using DataTypes = NationalInstruments.DataTypes;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel;
    using NationalInstruments.VI.PersistedData;
    using NationalInstruments.VI.SemanticAnalysis;
    using NationalInstruments.VI.SourceModel.Validation;
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.VI.Errors;
    using NationalInstruments.SourceModel.Persistence;
    using OwnershipHelpers = NationalInstruments.Core.OwnershipHelpers;
    
    /// <summary>
    /// A AndArrayElements is a Primitive and is a immutable part of the VIE model.
    /// </summary>
    public class AndArrayElements : Primitive
    {
        /// <summary>
        /// The name used in the XML dom.
        /// </summary>
        public const string ElementName = "AndArrayElements";
        
        /// <summary>
        /// Holds the output first and the input second; the hotspot indexes depend on this order.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="AndArrayElements"/> class.
        /// </summary>
        protected AndArrayElements()
        {
            // Both slots are filled before SetIconViewGeometry reads them by index.
            _terminals = new TwoItemEnumerable<Element>();
            // Output in slot 0 and input in slot 1, matching the layout of OrArrayElements.
            _terminals.Item0 = new NodeTerminal(Direction.Output, DataTypes.PFTypes.Boolean, @"logical AND");
            _terminals.Item1 = new NodeTerminal(Direction.Input, DataTypes.PFTypes.BooleanArray1D, @"Boolean array");
            
            SetIconViewGeometry();
        }
        
        /// <summary>
        /// Gets the child elements that are owned by the AndArrayElements.
        /// </summary>
        /// <value>
        /// The child elements of AndArrayElements.  If the Primitive has no child elements, the value is an empty enumerable.
        /// </value>
        public override System.Collections.Generic.IEnumerable<Element> Components
        {
            // Yields the output, then the input.
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XML element name for this instance of Primitive.
        /// </summary>
        /// <value>
        /// The XName that identifies the Primitive for XML serialization.
        /// </value>
        public override System.Xml.Linq.XName XmlElementName
        {
            // Has to match the factory attribute so saved nodes of this kind load back.
            get { return XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the functional type of the Primitive.
        /// </summary>
        /// <value>An enumeration of type PrimitiveKind that identifies the functional type of the Primitive.</value>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.AndArrayElements; }
        }
        
        /// <summary>
        /// Creates a new instance of AndArrayElements and prepares it for loading from an XML unit file.
        /// </summary>
        /// <param name="elementCreateInfo">The data necessary to save and load and element.</param>
        /// <returns>A AndArrayElements instance.</returns>
        [XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static AndArrayElements Create(IElementCreateInfo elementCreateInfo)
        {
            // The default layout comes first, then Init applies the saved data.
            var value = new AndArrayElements();
            value.Init(elementCreateInfo);
            return value;
        }
        
        /// <summary>
        /// Called before drawing the Primitive. Re-layout boundaries and size and place edit fields.
        /// </summary>
        /// <param name="hints">Flags dictating the exact layout.</param>
        public override void EnsureView(EnsureViewHints hints)
        {                                       
            // A template hint causes a full re-layout; a bounds hint moves only the outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.None)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }
        
        /// <summary>
        /// Calculates the Glyph terminal positions for primitive in template 'None'.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // A 30 by 30 icon; the position is kept.
            Bounds = new SMRect(Left, Top, 30f, 30f);
            
            var nodes = _terminals.OfType<NodeTerminal>().ToArray();
            // Centred vertically at y = 15: the output on the right edge, the input on the left
            // edge.
            nodes[0].Hotspot = new SMPoint(30f, 15f);
            nodes[1].Hotspot = new SMPoint(0f, 15f);
        }
    }
}
