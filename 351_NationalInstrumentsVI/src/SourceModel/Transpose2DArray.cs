/*
 * Defines a diagram primitive that takes a SolvaNia.DoubleArray2D input named "2D array" and
 * offers an output of the same type named "transposed array". The XML parser builds it through
 * Create, which runs the private constructor and then Initialize. The constructor fills a fixed
 * two-entry terminal list and lays out a 40 by 20 icon. EnsureView re-applies that icon for the
 * default primitive template and uses list-view arrangement otherwise. AcceptVisitor sends
 * virtual-instrument visitors to VisitTranspose2DArray.
 */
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
    public class Transpose2DArray : Primitive
    {
        private const string ElementName = "Transpose2DArray";
        /// <summary>
        /// Index 0 is the output and index 1 the input; the properties and hotspot code depend on
        /// this order.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private Transpose2DArray()
        {
            NodeTerminal outputTerminal = new NodeTerminal (Direction.Output, SolvaNia.DoubleArray2D, "transposed array");
            NodeTerminal inputTerminal = new NodeTerminal (Direction.Input, SolvaNia.DoubleArray2D, "2D array");
            _terminals = ReadOnlyList.Create( outputTerminal, inputTerminal);
            // Runs after the list is assigned, because the layout reads _terminals by index.
            SetIconViewGeometry();
        }

        /// Gets the output terminal.
        public NodeTerminal OutputTerminal { get { return _terminals[0]; } }

        /// Gets the input terminal.
        public NodeTerminal InputTerminal { get { return _terminals[1]; } }

        /// <inheritdoc />
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <inheritdoc />
        public override XName XmlElementName { get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }

        /// <summary>
        /// Factory method used to construct instances of this class when parsing XML documents.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static Transpose2DArray Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new Transpose2DArray();
            node.Initialize(elementCreateInfo);
            return node;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Any visitor other than an IVirtualInstrumentVisitor falls back to the base
            // AcceptVisitor.
            var visitor1 = visitor as IVirtualInstrumentVisitor;
            if (visitor1 != null)
            {
                visitor1.VisitTranspose2DArray(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint returns early, so a bounds hint in the same call is ignored.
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
            // The icon is 40 by 20, and the terminals sit at y 5, a quarter of that height.
            Bounds = new SMRect(Left, Top, 40, 20);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // x 40 matches the width, which puts the output on the right edge; the input's x 0
            // puts it on the left edge.
            terminals[0].Hotspot = new SMPoint(40, 5);
            terminals[1].Hotspot = new SMPoint(0, 5);
        }
    }
}
