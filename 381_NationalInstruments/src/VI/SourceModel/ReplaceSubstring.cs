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
    /// A ReplaceSubstring is a Primitive and is a immutable part of the VIE model.
    /// </summary>
    public class ReplaceSubstring : Primitive
    {
        /// <summary>
        /// The name used in the XML dom.
        /// </summary>
        public const string ElementName = "ReplaceSubstring";
        
        /// <summary>
        /// Six terminals, two outputs followed by four inputs. SetIconViewGeometry reads them by
        /// index 0 to 5.
        /// </summary>
        private readonly SixItemEnumerable<Element> _terminals;
        /// <summary>
        /// The name of the replaced substring terminal.
        /// </summary>
        public const string ReplacedSubString = "replaced substring";
        /// <summary>
        /// The name of the result string terminal.
        /// </summary>
        public const string ResultString = "result string";
        /// <summary>
        /// The name of the length terminal.
        /// </summary>
        public const string Length = "length (len. of substring)";
        /// <summary>
        /// The full name of the offset terminal.
        /// </summary>
        public const string Offset = "offset (0)";
        /// <summary>
        /// The full name of the substring terminal.
        /// </summary>
        public const string SubString = "substring (\"\")";
        /// <summary>
        /// The name of the string terminal.
        /// </summary>
        public const string String = "string";

        /// <summary>
        /// Initializes a new instance of the <see cref="ReplaceSubstring"/> class.
        /// </summary>
        protected ReplaceSubstring()
        {
            // All six slots are filled before SetIconViewGeometry indexes them.
            _terminals = new SixItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Output, DataTypes.PFTypes.String, @"replaced substring");
            _terminals.Item1 = new NodeTerminal(Direction.Output, DataTypes.PFTypes.String, @"result string");
            _terminals.Item2 = new NodeTerminal(Direction.Input, DataTypes.PFTypes.Int32, @"length (len. of substring)");
            // The names given here are "offset" and "substring", not the values of the Offset and
            // SubString constants above, which add default-value suffixes. The length, string and
            // output names do match their constants.
            _terminals.Item3 = new NodeTerminal(Direction.Input, DataTypes.PFTypes.Int32, @"offset");
            _terminals.Item4 = new NodeTerminal(Direction.Input, DataTypes.PFTypes.String, @"substring");
            _terminals.Item5 = new NodeTerminal(Direction.Input, DataTypes.PFTypes.String, @"string");
            
            SetIconViewGeometry();
        }
        
        /// <summary>
        /// Gets the child elements that are owned by the ReplaceSubstring.
        /// </summary>
        /// <value>
        /// The child elements of ReplaceSubstring.  If the Primitive has no child elements, the value is an empty enumerable.
        /// </value>
        public override System.Collections.Generic.IEnumerable<Element> Components
        {
            // Yields the terminals in slot order: the two outputs, then length, offset, substring
            // and string.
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
            // Must match the factory attribute for XML loading.
            get { return XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the functional type of the Primitive.
        /// </summary>
        /// <value>An enumeration of type PrimitiveKind that identifies the functional type of the Primitive.</value>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.ReplaceSubstring; }
        }
        
        /// <summary>
        /// Creates a new instance of ReplaceSubstring and prepares it for loading from an XML unit file.
        /// </summary>
        /// <param name="elementCreateInfo">The data necessary to save and load and element.</param>
        /// <returns>A ReplaceSubstring instance.</returns>
        [XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static ReplaceSubstring Create(IElementCreateInfo elementCreateInfo)
        {
            // Default terminals and geometry come first, and Init then applies the loaded state.
            var value = new ReplaceSubstring();
            value.Init(elementCreateInfo);
            return value;
        }
        
        /// <summary>
        /// Called before drawing the Primitive. Re-layout boundaries and size and place edit fields.
        /// </summary>
        /// <param name="hints">Flags dictating the exact layout.</param>
        public override void EnsureView(EnsureViewHints hints)
        {                                       
            // A template hint rebuilds the layout; a bounds hint moves only the outputs.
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
            // Outputs go on the right edge: the result string at y = 5 and the replaced substring
            // at y = 25.
            nodes[0].Hotspot = new SMPoint(40f, 25f);
            nodes[1].Hotspot = new SMPoint(40f, 5f);
            // Inputs fill the left edge from the bottom up: length at y = 35, offset at y = 25,
            // substring at y = 15 and string at y = 5, so the string input lines up with the
            // result string output.
            nodes[2].Hotspot = new SMPoint(0f, 35f);
            nodes[3].Hotspot = new SMPoint(0f, 25f);
            nodes[4].Hotspot = new SMPoint(0f, 15f);
            nodes[5].Hotspot = new SMPoint(0f, 5f);
        }
    }
}
