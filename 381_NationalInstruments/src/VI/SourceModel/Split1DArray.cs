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
    /// A Split1DArray is a Primitive and is a immutable part of the VIE model.
    /// </summary>
    public class Split1DArray : Primitive
    {
        /// <summary>
        /// The name used in the XML dom.
        /// </summary>
        public const string ElementName = "Split1DArray";
        
        /// <summary>
        /// Four terminals, two outputs first and then two inputs. SetIconViewGeometry depends on
        /// this order.
        /// </summary>
        private readonly FourItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="Split1DArray"/> class.
        /// </summary>
        protected Split1DArray()
        {
            // Must be filled before SetIconViewGeometry, which reads all four slots by index.
            _terminals = new FourItemEnumerable<Element>();
            // The second subarray comes before the first subarray here. Its hotspot is the lower
            // right one (y = 25), so the visual order differs from the slot order.
            _terminals.Item0 = new NodeTerminal(Direction.Output, DataTypes.PFTypes.DoubleArray1D, @"second subarray");
            _terminals.Item1 = new NodeTerminal(Direction.Output, DataTypes.PFTypes.DoubleArray1D, @"first subarray");
            _terminals.Item2 = new NodeTerminal(Direction.Input, DataTypes.PFTypes.Int32, @"index");
            _terminals.Item3 = new NodeTerminal(Direction.Input, DataTypes.PFTypes.DoubleArray1D, @"array");
            
            SetIconViewGeometry();
        }
        
        /// <summary>
        /// Gets the child elements that are owned by the Split1DArray.
        /// </summary>
        /// <value>
        /// The child elements of Split1DArray.  If the Primitive has no child elements, the value is an empty enumerable.
        /// </value>
        public override System.Collections.Generic.IEnumerable<Element> Components
        {
            // Yields the terminals in slot order, outputs before inputs.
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
            // Has to match the attribute on Create so that loading finds this factory.
            get { return XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the functional type of the Primitive.
        /// </summary>
        /// <value>An enumeration of type PrimitiveKind that identifies the functional type of the Primitive.</value>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.Split1DArray; }
        }
        
        /// <summary>
        /// Creates a new instance of Split1DArray and prepares it for loading from an XML unit file.
        /// </summary>
        /// <param name="elementCreateInfo">The data necessary to save and load and element.</param>
        /// <returns>A Split1DArray instance.</returns>
        [XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static Split1DArray Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor sets default terminals and geometry; Init then applies the saved
            // state.
            var value = new Split1DArray();
            value.Init(elementCreateInfo);
            return value;
        }
        
        /// <summary>
        /// Called before drawing the Primitive. Re-layout boundaries and size and place edit fields.
        /// </summary>
        /// <param name="hints">Flags dictating the exact layout.</param>
        public override void EnsureView(EnsureViewHints hints)
        {                                       
            // Template changes rebuild the layout; a bounds-only change rearranges just the
            // outputs.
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
            // The icon is 40 wide and 30 high; its position is kept.
            Bounds = new SMRect(Left, Top, 40f, 30f);
            
            // Index mapping: 0 second subarray, 1 first subarray, 2 index, 3 array.
            var nodes = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs go on the right edge (x = 40) and inputs on the left (x = 0), at y = 5 and y
            // = 25 inside the 30-high icon. Each pair shares its row: array with first subarray,
            // index with second subarray.
            nodes[0].Hotspot = new SMPoint(40f, 25f);
            nodes[1].Hotspot = new SMPoint(40f, 5f);
            nodes[2].Hotspot = new SMPoint(0f, 25f);
            nodes[3].Hotspot = new SMPoint(0f, 5f);
        }
    }
}
