/*
 * Defines a diagram primitive with one string input and one string output named "all upper case
 * string". The XML parser creates it through Create, which runs the private constructor and then
 * Initialize; the constructor sets up the terminals and the icon layout. EnsureView chooses
 * between the fixed icon geometry and the list-view arrangement, based on the template in use.
 * AcceptVisitor routes virtual-instrument visitors to their VisitToUpperCase callback.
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
    public class ToUpperCase : Primitive
    {
        private const string ElementName = "ToUpperCase";
        /// <summary>
        /// Holds the output at index 0 and the input at index 1; the accessor properties and the
        /// hotspot code read these fixed positions.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private ToUpperCase()
        {
            NodeTerminal outputTerminal = new NodeTerminal (Direction.Output, SolvaNia.String, "all upper case string");
            NodeTerminal inputTerminal = new NodeTerminal (Direction.Input, SolvaNia.String, "string");
            _terminals = ReadOnlyList.Create( outputTerminal, inputTerminal);
            // Gives a newly built node its default icon bounds and hotspots before Create calls
            // Initialize.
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
        public static ToUpperCase Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new ToUpperCase();
            node.Initialize(elementCreateInfo);
            return node;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // The as-cast yields null for a visitor that does not implement
            // IVirtualInstrumentVisitor, and that visitor then gets the base behaviour.
            var visitor1 = visitor as IVirtualInstrumentVisitor;
            if (visitor1 != null)
            {
                visitor1.VisitToUpperCase(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.DefaultPrimitive)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    // Any template other than the default primitive gets the list-view arrangement
                    // instead of the fixed icon.
                    ArrangeListView();
                }
                return;
            }

            // This is reached only when there is no template hint; a bounds change re-arranges
            // only the list-view outputs.
            if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and resets only the size, to 30 by 10.
            Bounds = new SMRect(Left, Top, 30, 10);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 5);
            terminals[1].Hotspot = new SMPoint(3, 5);
        }
    }
}
