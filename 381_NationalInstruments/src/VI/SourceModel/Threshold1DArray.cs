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
    /// A Threshold1DArray is a Primitive and is a immutable part of the VIE model.
    /// </summary>
    public class Threshold1DArray : Primitive
    {
        /// <summary>
        /// The name used in the XML dom.
        /// </summary>
        public const string ElementName = "Threshold1DArray";
        
        /// <summary>
        /// One output, then three inputs. The hotspot code relies on this slot order.
        /// </summary>
        private readonly FourItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="Threshold1DArray"/> class.
        /// </summary>
        protected Threshold1DArray()
        {
            // Filled before SetIconViewGeometry reads every slot by index.
            _terminals = new FourItemEnumerable<Element>();
            // The single output goes first; the inputs follow in the reverse of their
            // top-to-bottom order on the icon.
            _terminals.Item0 = new NodeTerminal(Direction.Output, DataTypes.PFTypes.Double, @"fractional index or x");
            _terminals.Item1 = new NodeTerminal(Direction.Input, DataTypes.PFTypes.Int32, @"start index (0)");
            _terminals.Item2 = new NodeTerminal(Direction.Input, DataTypes.PFTypes.Double, @"threshold y");
            _terminals.Item3 = new NodeTerminal(Direction.Input, DataTypes.PFTypes.DoubleArray1D, @"array of numbers or points");
            
            SetIconViewGeometry();
        }
        
        /// <summary>
        /// Gets the child elements that are owned by the Threshold1DArray.
        /// </summary>
        /// <value>
        /// The child elements of Threshold1DArray.  If the Primitive has no child elements, the value is an empty enumerable.
        /// </value>
        public override System.Collections.Generic.IEnumerable<Element> Components
        {
            // Terminals are exposed in slot order, with the output first.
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
            // Kept in step with the XmlParserFactoryMethod attribute so saved nodes load back as
            // this type.
            get { return XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the functional type of the Primitive.
        /// </summary>
        /// <value>An enumeration of type PrimitiveKind that identifies the functional type of the Primitive.</value>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.Threshold1DArray; }
        }
        
        /// <summary>
        /// Creates a new instance of Threshold1DArray and prepares it for loading from an XML unit file.
        /// </summary>
        /// <param name="elementCreateInfo">The data necessary to save and load and element.</param>
        /// <returns>A Threshold1DArray instance.</returns>
        [XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static Threshold1DArray Create(IElementCreateInfo elementCreateInfo)
        {
            // The default layout is built first, then Init applies the loaded data.
            var value = new Threshold1DArray();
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
            // The size is fixed at 40 by 40; the position is kept.
            Bounds = new SMRect(Left, Top, 40f, 40f);
            
            var nodes = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits at the right edge, at y = 15.
            nodes[0].Hotspot = new SMPoint(40f, 15f);
            // Inputs run up the left edge: start index at y = 35, threshold at y = 25, array at y
            // = 5. The y = 15 slot on the left is left empty.
            nodes[1].Hotspot = new SMPoint(0f, 35f);
            nodes[2].Hotspot = new SMPoint(0f, 25f);
            nodes[3].Hotspot = new SMPoint(0f, 5f);
        }
    }
}
