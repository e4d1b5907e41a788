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
    /// A OrArrayElements is a Primitive and is a immutable part of the VIE model.
    /// </summary>
    public class OrArrayElements : Primitive
    {
        /// <summary>
        /// The name used in the XML dom.
        /// </summary>
        public const string ElementName = "OrArrayElements";
        
        /// <summary>
        /// Holds the output first and the input second; both hotspot indexes depend on this order.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="OrArrayElements"/> class.
        /// </summary>
        protected OrArrayElements()
        {
            // Both slots must be set before SetIconViewGeometry indexes them.
            _terminals = new TwoItemEnumerable<Element>();
            // Output in slot 0 and input in slot 1, the reverse of left-to-right order on the
            // icon.
            _terminals.Item0 = new NodeTerminal(Direction.Output, DataTypes.PFTypes.Boolean, @"logical OR");
            _terminals.Item1 = new NodeTerminal(Direction.Input, DataTypes.PFTypes.BooleanArray1D, @"Boolean array");
            
            SetIconViewGeometry();
        }
        
        /// <summary>
        /// Gets the child elements that are owned by the OrArrayElements.
        /// </summary>
        /// <value>
        /// The child elements of OrArrayElements.  If the Primitive has no child elements, the value is an empty enumerable.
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
            // Has to match the factory attribute's name and namespace for loading to work.
            get { return XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the functional type of the Primitive.
        /// </summary>
        /// <value>An enumeration of type PrimitiveKind that identifies the functional type of the Primitive.</value>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.OrArrayElements; }
        }
        
        /// <summary>
        /// Creates a new instance of OrArrayElements and prepares it for loading from an XML unit file.
        /// </summary>
        /// <param name="elementCreateInfo">The data necessary to save and load and element.</param>
        /// <returns>A OrArrayElements instance.</returns>
        [XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static OrArrayElements Create(IElementCreateInfo elementCreateInfo)
        {
            // Default terminals and geometry come first, and Init then loads saved state over
            // them.
            var value = new OrArrayElements();
            value.Init(elementCreateInfo);
            return value;
        }
        
        /// <summary>
        /// Called before drawing the Primitive. Re-layout boundaries and size and place edit fields.
        /// </summary>
        /// <param name="hints">Flags dictating the exact layout.</param>
        public override void EnsureView(EnsureViewHints hints)
        {                                       
            // A template hint rebuilds the layout; a bounds hint rearranges just the outputs.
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
            // A smaller 30 by 30 icon; the position is kept.
            Bounds = new SMRect(Left, Top, 30f, 30f);
            
            var nodes = _terminals.OfType<NodeTerminal>().ToArray();
            // Both terminals sit at mid-height (y = 15 of 30): the output on the right edge, the
            // input on the left edge.
            nodes[0].Hotspot = new SMPoint(30f, 15f);
            nodes[1].Hotspot = new SMPoint(0f, 15f);
        }
    }
}
