/*
 * Defines a diagram primitive with a double input "x", a SolvaNia.UInt8Array1D input "type", and a
 * SolvaNia.UInt8Array1D output named "*(type *) &x". Its terminal list puts both inputs before the
 * output, so the output is at index 2 rather than 0. The XML parser builds the node through
 * Create, which runs the private constructor and then Initialize. EnsureView applies the 30 by 15
 * icon for the default primitive template and list-view arrangement otherwise. AcceptVisitor
 * dispatches virtual-instrument visitors to VisitTypeCast.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    public class TypeCast : Primitive
    {
        private const string ElementName = "TypeCast";
        /// <summary>
        /// Index 0 is x, index 1 is type and index 2 is the output; the three accessors and the
        /// hotspot code depend on this order.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private TypeCast()
        {
            NodeTerminal valueInTerminal = new NodeTerminal (Direction.Input, SolvaNia.Double, "x");
            NodeTerminal typeTerminal = new NodeTerminal (Direction.Input, SolvaNia.UInt8Array1D, "type");
            NodeTerminal valueOutTerminal = new NodeTerminal (Direction.Output, SolvaNia.UInt8Array1D, "*(type *) &x");
            _terminals = ReadOnlyList.Create( valueInTerminal, typeTerminal, valueOutTerminal);
            // Must follow the list assignment because the layout indexes _terminals.
            SetIconViewGeometry();
        }

        /// Gets the value in terminal.
        public NodeTerminal ValueInTerminal { get { return _terminals[0]; } }

        /// Gets the type terminal.
        public NodeTerminal TypeTerminal { get { return _terminals[1]; } }

        /// Gets the value out terminal.
        public NodeTerminal ValueOutTerminal { get { return _terminals[2]; } }

        /// <inheritdoc />
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <inheritdoc />
        public override XName XmlElementName { get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }

        /// <summary>
        /// Factory method used to construct instances of this class when parsing XML documents.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static TypeCast Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new TypeCast();
            node.Initialize(elementCreateInfo);
            return node;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var visitor1 = visitor as IVirtualInstrumentVisitor;
            // A null result means the visitor is not an IVirtualInstrumentVisitor, so the base
            // handling runs instead.
            if (visitor1 != null)
            {
                visitor1.VisitTypeCast(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // The template hint returns early, so ArrangeListViewOutputs runs only when a bounds
            // hint arrives without a template hint.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.DefaultPrimitive)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
                return;
            }

            if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps Left and Top and resets the size to 30 by 15.
            Bounds = new SMRect(Left, Top, 30, 15);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // x enters on the left edge at y 5, a third of the 15-unit height.
            terminals[0].Hotspot = new SMPoint(0, 5);
            // The type input sits on the top edge, at y 0, in the horizontal middle of the 30-unit
            // width.
            terminals[1].Hotspot = new SMPoint(15, 0);
            // The output leaves on the right edge at x 30, level with x at y 5.
            terminals[2].Hotspot = new SMPoint(30, 5);
        }
    }
}
