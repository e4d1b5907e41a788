using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Retrieves the lexical class of an input object.
    /// </summary>
    public class LexicalClass : Primitive
    {
        private const string ElementName = "LexicalClass";

        private readonly IReadOnlyList<NodeTerminal> _terminals;

        // Describes the terminals.
        private LexicalClass()
        {
            // Output terminal
            var lexicalClassTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.LexicalClass, "class");
            
            // Input terminal
            var inputTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.String, "character");
            
            // Order fixes the indexes: 0 is the class output and 1 is the character input, as used
            // by the properties and by SetIconViewGeometry.
            _terminals = ReadOnlyList.Create(lexicalClassTerminal, inputTerminal);
            // Gives a new node its icon layout before any template hint arrives.
            SetIconViewGeometry();
        }

        /// <summary>
        /// ValriTor.LexicalClass output.
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>
        /// ValriTor.String input.
        /// </summary>
        public NodeTerminal InputTerminal => _terminals[1];

        #region Overrides
        /// <summary>
        /// Retrieves all model elements in this node.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Gets the XName for XmlElement associated with this object.
        /// </summary>        
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");
        #endregion

        #region Constructors and Factory Methods

        /// <summary>
        /// Constructs a Model for the element part from the Xml.
        /// </summary>
        /// <remarks>
        /// The constructor doesn't support transactional or mergeable 
        /// property setting which is why the parameters are implemented 
        /// directly and not through the Attribute.  
        /// </remarks>
        /// <param name="elementCreateInfo">The create info for this element.</param>
        /// <returns><see cref="LexicalClass"/> instance</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static LexicalClass Create(IElementCreateInfo elementCreateInfo)
        {
            var faceValue = new LexicalClass();
            faceValue.Initialize(elementCreateInfo);
            return faceValue;
        }
        #endregion

        #region IElementVisitor Members

        /// <summary>
        /// Accepts the visitor specified
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                viVisitor.VisitLexicalClass(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }        

        #endregion
    
        /// <summary>
        /// Ensures the view based on the hints.
        /// </summary>
        /// <param name="hints">The hints for how to re-layout the Element</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change re-lays out for the new template; a bounds-only change just
            // re-arranges the list view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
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

        private void SetIconViewGeometry()
        {
            // Keeps the current position and sets a 30 by 30 icon.
            Bounds = new SMRect(Left, Top, 30f, 30f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output on the right edge at mid height (30, 15), input on the left edge at (0, 15);
            // both depend on the terminal order set in the constructor.
            terminals[0].Hotspot = new SMPoint(30f, 15f);
            terminals[1].Hotspot = new SMPoint(0f, 15f);
        }
    }
}
