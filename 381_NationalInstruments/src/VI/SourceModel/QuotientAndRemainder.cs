using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A primitive that computes the floor of x/y and x mod y.
    /// </summary>
    public class QuotientAndRemainder : Primitive
    {
        /// <summary>
        /// XML Element name for a <see cref="QuotientAndRemainder"/>
        /// </summary>
        public const string ElementName = "QuotientAndRemainder";
        
        /// <summary>
        /// Items 0 and 1 are outputs and items 2 and 3 are inputs; the icon hotspots are assigned
        /// by this index order.
        /// </summary>
        private readonly FourItemEnumerable<Element> _terminals;

        /// <summary>
        /// This is the constructor of QuotientAndRemainder class
        /// This is only invoked when a instance is created using the Create method.
        /// </summary>
        protected QuotientAndRemainder()
        {

            // Example: x = 7, y = 2 gives floor(x/y) = 3 and x-y*floor(x/y) = 1; with x = -7 they
            // are -4 and 1.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double, "floor(x/y)");
            _terminals.Item1 = new NodeTerminal(Direction.Output, PFTypes.Double, "x-y*floor(x/y)");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Double, "y");
            _terminals.Item3 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");

            // All terminals are plain NodeTerminals, so this class has no AddParsedComponent
            // override and reports no configurable capabilities.
            SetIconViewGeometry();

        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <inheritdoc/>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.QuotientAndRemainder; }
        }

        /// <summary>
        /// This method is a designated method for creating a elements hierarchy by the XmlParser.
        /// It can be used by tests as well. 
        /// </summary>
        /// <param name="elementCreateInfo">
        /// A bag of information to user when creating an element. 
        /// </param>
        /// <returns>
        /// The newly created element", otherwise null.
        ///   </returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static QuotientAndRemainder Create(IElementCreateInfo elementCreateInfo)
        {
            QuotientAndRemainder result = new QuotientAndRemainder();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Ensures that the element has a valid view in all opened palettes.
        /// </summary>
        /// <param name="hints">Hints about what specifically about the view needs to be set.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout for the new view, while a bounds-only
            // change just re-lays the list-view outputs.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else
            {
                if (hints.HasBoundsHint())
                {
                    ArrangeListViewOutputs();
                }
            }
        }

        /// <summary>
        /// Eensures the icon view look of the primitive.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Size
            Bounds = new SMRect(Left, Top, 30, 30);

            // Hotspots on the 30x30 icon: outputs on the right edge and inputs on the left, with x
            // at y = 5 above y at y = 20.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Terminal positions
            ((Terminal)terminals[0]).Hotspot = new SMPoint(30, 20);
            ((Terminal)terminals[1]).Hotspot = new SMPoint(30, 5);
            ((Terminal)terminals[2]).Hotspot = new SMPoint(0, 20);
            ((Terminal)terminals[3]).Hotspot = new SMPoint(0, 5);
        }
    }
}
