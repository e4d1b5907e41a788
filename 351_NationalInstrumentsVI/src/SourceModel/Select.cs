/*
 * Models a two-way selection node: a Boolean s picks between the Double inputs t and f for the
 * output labelled s? t:f. Its four terminals live in a fixed read-only list with the output first,
 * and every accessor and icon hotspot reads them by index. Create builds and initializes the node.
 * EnsureView picks the icon or list layout from the hints.
 */
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a Select function.
    /// </summary>
    [ExportOverloadInformation("NI:Select")]
    public class Select : Primitive
    {
        private const string ElementName = "Select";
        /// <summary>
        /// Indices: 0 is the output, 1 is f, 2 is s and 3 is t.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// The 's? t:f' terminal.
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>
        /// The 'f' terminal.
        /// </summary>
        public NodeTerminal FalseValueTerminal => _terminals[1];

        /// <summary>
        /// Index 2, the Boolean s input; it is the only terminal not typed Double.
        /// </summary>
        public NodeTerminal SelectTerminal => _terminals[2];
        /// <summary>
        /// Index 3, the Double t input.
        /// </summary>
        public NodeTerminal TrueValueTerminal => _terminals[3];

        /// <inheritdoc/>
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc/>
        public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static Select
           Create(IElementCreateInfo elementCreateInfo)
        {
            // Terminals and hotspots are set in the constructor before Initialize applies the
            // creation info.
            var element = new Select();
            element.Initialize(elementCreateInfo);
            return element;
        }

        private Select()
        {
            var output = new NodeTerminal(Direction.Output, SolvaNia.Double, "s? t:f");
            var falseValue = new NodeTerminal(Direction.Input,  SolvaNia.Double, "f");
            var select = new NodeTerminal(Direction.Input, SolvaNia.Boolean, "s");
            var trueValue = new NodeTerminal(Direction.Input, SolvaNia.Double, "t");

            // The argument order fixes the indices, so it must match the accessors and the hotspot
            // table.
            _terminals = ReadOnlyList.Create(output, falseValue, select, trueValue);

            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {

            // Only visitors that implement the VI interface get the typed callback; others go to
            // the base handling.
            var visitorSpecific = visitor as IVirtualInstrumentVisitor;
            if (visitorSpecific is object)
            {
                visitorSpecific.VisitSelect(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint; with neither hint, nothing
            // changes.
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
            // A 40 by 40 box that keeps Left and Top. The output is on the right edge at
            // mid-height (y 20), with s level with it on the left, t above at y 5 and f below at y
            // 35.
            Bounds = new SMRect(Left, Top, 40, 40);
            var terminals = _terminals.ToArray();
            terminals[0].Hotspot = new SMPoint(40, 20);
            terminals[1].Hotspot = new SMPoint(0, 35);
            terminals[2].Hotspot = new SMPoint(0, 20);
            terminals[3].Hotspot = new SMPoint(0, 5);
        }
    }
}
