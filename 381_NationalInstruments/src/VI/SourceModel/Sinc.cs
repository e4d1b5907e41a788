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
    /// Represents a Sinc primitive on a block diagram.
    /// </summary>
    public class Sinc : Primitive
    {
        /// <summary>
        /// Name of XML element representing a Sinc in a VI file.
        /// </summary>
        public new const string ElementName = "Sinc";

        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initialize terminals and geometry.
        /// </summary>
        protected Sinc()
        {
            // Item0 is the output and Item1 the input; SetIconViewGeometry depends on this order
            // by index.
            _terminals = new TwoItemEnumerable<Element>();
            
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double, "sin(x)/x");

            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");

            // Gives a new node icon geometry before any EnsureView call.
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
        /// Gets the XML element name for this Sinc in a VI file.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VINamespaceProvider.SourceModelNamespace); }
        }

        /// <summary>
        /// Gets the Sinc kind.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.Sinc; }
        }

        /// <summary>
        /// Parse method for Sinc from XML.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VINamespaceProvider.SourceModelNamespace)]
        public static Sinc Create(IElementCreateInfo elementCreateInfo)
        {
            // Terminals exist before Init applies the saved state.
            var element = new Sinc();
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
            // Position is kept and the size is fixed at 30 by 30.
            Bounds = new SMRect(Left, Top, 30f, 30f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // The output is at x 30, the right edge of the 30-wide box; the input is at x 0.
            terminals[0].Hotspot = new SMPoint(30f, 5f);
            terminals[1].Hotspot = new SMPoint(0f, 5f);
        }
    }
}
