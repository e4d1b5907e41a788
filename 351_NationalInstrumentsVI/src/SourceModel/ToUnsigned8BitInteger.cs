/*
 * Defines a diagram primitive that takes a double on its input terminal and offers an unsigned
 * 8-bit integer on its output terminal. The XML parser builds it through the Create factory, which
 * runs the private constructor and then Initialize. Both terminals live in one read-only list, and
 * the order of that list decides which index each accessor returns. SetIconViewGeometry lays out
 * the icon at construction, and again whenever EnsureView gets a template hint for the default
 * primitive template.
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
    /// <summary>
    /// The attribute registers the type under the identifier NI:ToUnsigned8BitInteger.
    /// </summary>
    [ExportOverloadInformation("NI:ToUnsigned8BitInteger")]
    public class ToUnsigned8BitInteger : Primitive
    {
        private const string ElementName = "ToUnsigned8BitInteger";
        /// <summary>
        /// Index 0 is the output and index 1 is the input; OutputTerminal, InputTerminal and
        /// SetIconViewGeometry all depend on this order.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private ToUnsigned8BitInteger()
        {
            NodeTerminal outputTerminal = new NodeTerminal (Direction.Output, SolvaNia.UInt8, "unsigned 8bit integer");
            NodeTerminal inputTerminal = new NodeTerminal (Direction.Input, SolvaNia.Double, "number");
            _terminals = ReadOnlyList.Create( outputTerminal, inputTerminal);
            // This runs after _terminals is assigned because the layout indexes into that list.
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
        public static ToUnsigned8BitInteger Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new ToUnsigned8BitInteger();
            node.Initialize(elementCreateInfo);
            return node;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that implement IVirtualInstrumentVisitor get the type-specific callback;
            // any other visitor gets the base handling.
            var visitor1 = visitor as IVirtualInstrumentVisitor;
            if (visitor1 != null)
            {
                visitor1.VisitToUnsigned8BitInteger(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint: this branch returns, so a call
            // carrying both hints never reaches ArrangeListViewOutputs.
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
            Bounds = new SMRect(Left, Top, 30, 10);

            // The copy keeps the list order, so terminals[0] is the output and terminals[1] is the
            // input.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // On a 30 by 10 icon, x 30 puts the output on the right edge and y 5 puts it at half
            // the height.
            terminals[0].Hotspot = new SMPoint(30, 5);
            terminals[1].Hotspot = new SMPoint(3, 5);
        }
    }
}
