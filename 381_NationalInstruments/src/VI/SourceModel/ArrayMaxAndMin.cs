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
    /// A ArrayMaxAndMin is a Primitive and is a immutable part of the VIE model.
    /// </summary>
    [ExportOverloadInformationAttribute(@"NI:ArrayMaxAndMin")]
    public class ArrayMaxAndMin : Primitive
    {
        /// <summary>
        /// The name used in the XML dom.
        /// </summary>
        public const string ElementName = "ArrayMaxAndMin";
        
        /// <summary>
        /// Holds exactly five terminals: one array input followed by four outputs.
        /// SetIconViewGeometry indexes them by position, so the order here must match the hotspot
        /// assignments.
        /// </summary>
        private readonly FiveItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayMaxAndMin"/> class.
        /// </summary>
        protected ArrayMaxAndMin()
        {
            // Terminals are created before SetIconViewGeometry runs, because that method reads
            // them back by index and would fail on an unset slot.
            _terminals = new FiveItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Input, DataTypes.PFTypes.DoubleArray1D, @"array");
            _terminals.Item1 = new NodeTerminal(Direction.Output, DataTypes.PFTypes.Double, @"max value");
            _terminals.Item2 = new NodeTerminal(Direction.Output, DataTypes.PFTypes.Int32, @"max index(es)");
            _terminals.Item3 = new NodeTerminal(Direction.Output, DataTypes.PFTypes.Double, @"min value");
            _terminals.Item4 = new NodeTerminal(Direction.Output, DataTypes.PFTypes.Int32, @"min index(es)");
            
            // Gives a newly built node its icon layout right away, so it has bounds and hotspots
            // even before any EnsureView call.
            SetIconViewGeometry();
        }
        
        /// <summary>
        /// Gets the child elements that are owned by the ArrayMaxAndMin.
        /// </summary>
        /// <value>
        /// The child elements of ArrayMaxAndMin.  If the Primitive has no child elements, the value is an empty enumerable.
        /// </value>
        public override System.Collections.Generic.IEnumerable<Element> Components
        {
            // The terminals are returned in construction order; any caller that relies on position
            // sees input first, then max value, max index, min value, min index.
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
            // Must stay in step with the namespace and name in the XmlParserFactoryMethod
            // attribute on Create, or saved files will not map back to this class.
            get { return XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the functional type of the Primitive.
        /// </summary>
        /// <value>An enumeration of type PrimitiveKind that identifies the functional type of the Primitive.</value>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.ArrayMaxAndMin; }
        }
        
        /// <summary>
        /// Creates a new instance of ArrayMaxAndMin and prepares it for loading from an XML unit file.
        /// </summary>
        /// <param name="elementCreateInfo">The data necessary to save and load and element.</param>
        /// <returns>A ArrayMaxAndMin instance.</returns>
        [XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static ArrayMaxAndMin Create(IElementCreateInfo elementCreateInfo)
        {
            // Init runs after the constructor, so values loaded from the file are applied on top
            // of the default terminals and icon geometry.
            var value = new ArrayMaxAndMin();
            value.Init(elementCreateInfo);
            return value;
        }
        
        /// <summary>
        /// Called before drawing the Primitive. Re-layout boundaries and size and place edit fields.
        /// </summary>
        /// <param name="hints">Flags dictating the exact layout.</param>
        public override void EnsureView(EnsureViewHints hints)
        {                                       
            // A template change redoes the whole layout; a bounds-only change moves just the
            // output terminals in list view. Any other hint leaves the layout unchanged.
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
            // Only the size is fixed at 40 by 40; Left and Top are kept, so re-layout never moves
            // the node.
            Bounds = new SMRect(Left, Top, 40f, 40f);
            
            // OfType keeps declaration order, so index 0 is the array input and indexes 1 to 4 are
            // the outputs.
            var nodes = _terminals.OfType<NodeTerminal>().ToArray();
            // The input sits on the left edge (x = 0) and the outputs on the right edge (x = 40),
            // spaced 10 apart from y = 5 to y = 35, inside the 40-high icon.
            nodes[0].Hotspot = new SMPoint(0f, 5f);
            nodes[1].Hotspot = new SMPoint(40f, 5f);
            nodes[2].Hotspot = new SMPoint(40f, 15f);
            nodes[3].Hotspot = new SMPoint(40f, 25f);
            nodes[4].Hotspot = new SMPoint(40f, 35f);
        }
    }
}
