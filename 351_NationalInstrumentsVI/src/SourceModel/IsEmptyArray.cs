/*
 * Defines a primitive node with an input terminal "array" typed SolvaNia.DoubleArray1D and an
 * output terminal "empty?" typed SolvaNia.Boolean. Only Create builds instances: it calls the
 * private constructor, which makes the terminals and an icon layout, then runs Initialize.
 * EnsureView redoes the layout as an icon or list view from its hints, and visitors implementing
 * IVirtualInstrumentVisitor get their own callback.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The Is Empty Array primitive.
    /// </summary>
    public class IsEmptyArray : Primitive
    {
        private const string ElementName = "IsEmptyArray";

        /// <summary>
        /// Index 0 is the output and index 1 the input; the terminal properties and
        /// SetIconViewGeometry depend on this order.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private IsEmptyArray()
        {
            
            var empty_Q = new NodeTerminal(Direction.Output, SolvaNia.Boolean, "empty?");
            var array = new NodeTerminal(Direction.Input, SolvaNia.DoubleArray1D, "array");
            _terminals = ReadOnlyList.Create(empty_Q, array);

            // Sets hotspots up front so the terminals are placed before any EnsureView call.
            SetIconViewGeometry();
        }

        /// <summary>
        /// The output terminal.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get { return _terminals[0]; }
        }

        /// <summary>
        /// The input terminal.
        /// </summary>
        public NodeTerminal InputTerminal
        {
            get { return _terminals[1]; }
        }


        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Must match ElementName and the namespace of XmlElementName so saved elements parse back
        /// into this type.
        /// </summary>
        [XmlParserFactoryMethod("IsEmptyArray", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static IsEmptyArray Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new IsEmptyArray();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;

            // Other visitors fall back to the base handling.
            if (virtualInstrumentVisitor != null)
            {
                virtualInstrumentVisitor.VisitIsEmptyArray(this);
            }
            else
            { 
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // When both hints are present the template hint wins, and with neither nothing is
            // rearranged.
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
            // Only the size changes, to 30 by 30; Left and Top stay as they are.
            Bounds = new SMRect(Left, Top, 30f, 30f);

            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Output at x 30, the full width, and y 15, half the height; input at the left edge at
            // the same height.
            nodeTerminals[0].Hotspot = new SMPoint(30f, 15f);
            nodeTerminals[1].Hotspot = new SMPoint(0f, 15f);


        }
    }
}
