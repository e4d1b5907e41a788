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
    /// Represents a StringSubset primitive on a block diagram.
    /// </summary>
    public class StringSubset : Primitive
    {
        /// <summary>
        /// Name of XML element representing a StringSubset in a VI file.
        /// </summary>
        public new const string ElementName = "StringSubset";

        private readonly FourItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initialize terminals and geometry.
        /// </summary>
        protected StringSubset()
        {
            // Order is fixed: 0 is the output, then length, offset and string, which are indexed
            // by SetIconViewGeometry.
            _terminals = new FourItemEnumerable<Element>();
            
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.String, "substring");

            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Int32, "length (rest)");

            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Int32, "offset (0)");

            _terminals.Item3 = new NodeTerminal(Direction.Input, PFTypes.String, "string");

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
        /// Gets the XML element name for this StringSubset in a VI file.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VINamespaceProvider.SourceModelNamespace); }
        }

        /// <summary>
        /// Gets the StringSubset kind.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.StringSubset; }
        }

        /// <summary>
        /// Parse method for StringSubset from XML.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VINamespaceProvider.SourceModelNamespace)]
        public static StringSubset Create(IElementCreateInfo elementCreateInfo)
        {
            // Terminals exist before Init applies the saved state.
            var element = new StringSubset();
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
            // The box is 40 by 40 to fit three inputs stacked on the left.
            Bounds = new SMRect(Left, Top, 40f, 40f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // The inputs run top to bottom as string at y 5, offset at y 25 and length at y 35,
            // all inside the 40 height. The output is at the right edge, x 40.
            terminals[0].Hotspot = new SMPoint(40f, 5f);
            terminals[1].Hotspot = new SMPoint(0f, 35f);
            terminals[2].Hotspot = new SMPoint(0f, 25f);
            terminals[3].Hotspot = new SMPoint(0f, 5f);
        }
    }
}
