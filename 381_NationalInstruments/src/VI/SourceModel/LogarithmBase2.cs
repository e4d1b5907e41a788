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
    /// Represents a LogarithmBase2 primitive on a block diagram.
    /// </summary>
    public class LogarithmBase2 : Primitive
    {
        /// <summary>
        /// Name of XML element representing a LogarithmBase2 in a VI file.
        /// </summary>
        public new const string ElementName = "LogarithmBase2";

        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initialize terminals and geometry.
        /// </summary>
        protected LogarithmBase2()
        {
            // Slot order is positional: SetIconViewGeometry indexes the terminals in the order
            // they are stored, so Item0 must stay the output and Item1 the input.
            _terminals = new TwoItemEnumerable<Element>();
            
            // The output sits in Item0 so that index 0 in SetIconViewGeometry places it on the
            // right edge.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Double, "log2(x)");

            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");

            // Called here so a freshly built node has icon bounds and hotspots before any view
            // hint arrives.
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
        /// Gets the XML element name for this LogarithmBase2 in a VI file.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VINamespaceProvider.SourceModelNamespace); }
        }

        /// <summary>
        /// Gets the LogarithmBase2 kind.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.LogarithmBase2; }
        }

        /// <summary>
        /// Parse method for LogarithmBase2 from XML.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VINamespaceProvider.SourceModelNamespace)]
        public static LogarithmBase2 Create(IElementCreateInfo elementCreateInfo)
        {
            // Init runs after construction, so the terminals already exist when the saved data is
            // applied.
            var element = new LogarithmBase2();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Ensure the view.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint rebuilds the whole layout; a bounds-only hint just realigns the
            // outputs to the new size.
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
            // Keeps the current position and only fixes the size to 30 by 30.
            Bounds = new SMRect(Left, Top, 30f, 30f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Output hotspot x equals the 30 width, so it sits on the right edge; the input is on
            // the left edge at the same height.
            terminals[0].Hotspot = new SMPoint(30f, 5f);
            terminals[1].Hotspot = new SMPoint(0f, 5f);
        }
    }
}
