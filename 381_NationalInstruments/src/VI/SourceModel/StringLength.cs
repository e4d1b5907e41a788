using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a StringLength primitive on a block diagram.
    /// </summary>
    public class StringLength : Primitive
    {
        /// <summary>
        /// Name of XML element representing a StringLength in a VI file.
        /// </summary>
        public new const string ElementName = "StringLength";

        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initialize terminals and geometry.
        /// </summary>
        protected StringLength()
        {
            // Item0 is the Int32 output and Item1 the String input; the order is relied on by
            // index.
            _terminals = new TwoItemEnumerable<Element>();
            
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Int32, "length");

            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.String, "string");

            // Gives a new node icon geometry before any view hint.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets components contained in this element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XML element name for this StringLength in a VI file.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VINamespaceProvider.SourceModelNamespace); }
        }

        /// <summary>
        /// Gets the StringLength kind.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.StringLength; }
        }

        /// <summary>
        /// Parse method for StringLength from XML.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VINamespaceProvider.SourceModelNamespace)]
        public static StringLength Create(IElementCreateInfo elementCreateInfo)
        {
            // Terminals exist before Init applies the saved state.
            var element = new StringLength();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Ensure the view.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Template hints relayout fully; a bounds hint only moves the outputs.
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
            // The box is wide and short, 40 by 20, so both hotspots share y 5 to stay inside the
            // 20 height.
            Bounds = new SMRect(Left, Top, 40f, 20f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // The output hotspot x equals the 40 width, placing it on the right edge.
            terminals[0].Hotspot = new SMPoint(40f, 5f);
            terminals[1].Hotspot = new SMPoint(0f, 5f);
        }
    }
}
