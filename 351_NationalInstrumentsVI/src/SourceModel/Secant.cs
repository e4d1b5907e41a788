/*
 * Models a one-input, one-output node that maps a Double x to a Double result labelled 1/cos(x).
 * Its two terminals sit in a fixed read-only list with the output first, and the accessors and
 * icon layout read them by index. Create builds the node and runs Initialize. EnsureView switches
 * between the 30 by 30 icon and the list-view arrangements.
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
    /// Represents a Secant node
    /// </summary>
    public class Secant : Primitive
    {
        private const string ElementName = "Secant";
        /// <summary>
        /// Index 0 is the output and index 1 is the input.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// The 1/cos(x) terminal
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>
        /// The 'x' terminal
        /// </summary>
        public NodeTerminal InputTerminal => _terminals[1];

        /// <inheritdoc/>
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc/>
        public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static Secant
           Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor sets up the terminals and the icon layout before Initialize applies
            // the creation info.
            var element = new Secant();
            element.Initialize(elementCreateInfo);
            return element;
        }

        private Secant()
        {
            var output = new NodeTerminal(Direction.Output, SolvaNia.Double, "1/cos(x)");
            var input = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");

            // The output comes first, and this argument order fixes the indices the accessors use.
            _terminals = ReadOnlyList.Create(output, input);

            // Runs only after _terminals is set, because it reads both entries.
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Only VI-aware visitors get the typed call; any other visitor uses the base handling.
            var visitorSpecific = visitor as IVirtualInstrumentVisitor;
            if (visitorSpecific is object)
            {
                visitorSpecific.VisitSecant(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint; with neither hint, the layout is left
            // alone.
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
            // A 30 by 30 icon that keeps Left and Top. The output sits on the right edge at (30,
            // 5) and the input on the left edge at (0, 5), level with each other.
            Bounds = new SMRect(Left, Top, 30, 30);
            var terminals = _terminals.ToArray();
            terminals[0].Hotspot = new SMPoint(30, 5);
            terminals[1].Hotspot = new SMPoint(0, 5);
        }
    }
}
