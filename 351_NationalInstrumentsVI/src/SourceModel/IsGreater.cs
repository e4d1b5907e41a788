/*
 * Defines the greater-than comparison node, a ComparisonNode reporting Kind IsGreater, with inputs
 * "x" and "y" typed SolvaNia.Double and an output "x > y?" typed SolvaNia.Boolean. The private
 * constructor creates the terminals and icon layout, and Create runs Initialize afterwards.
 * EnsureView chooses the icon or list layout from its hints. The X, Y and output properties read
 * NodeTerminals by position, so they rely on it keeping the constructor's order.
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
    /// The Numeric Compare primitive
    /// </summary>
    [ExportOverloadInformation("NI:IsGreater")]
    public class IsGreater : ComparisonNode
    {
        private const string ElementName = "IsGreater";

        /// <summary>
        /// Order is output, y, x; the terminal properties and SetIconViewGeometry depend on y
        /// coming before x.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private IsGreater()
        {
            
            var output = new NodeTerminal(Direction.Output, SolvaNia.Boolean, "x > y?");
            var y = new NodeTerminal(Direction.Input, SolvaNia.Double, "y");
            var x = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
            _terminals = ReadOnlyList.Create(output, y, x);

            // Places the terminals at construction, ahead of any EnsureView call.
            SetIconViewGeometry();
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
        /// Identifies this node to ComparisonNode code as the greater-than comparison, so it must
        /// stay in step with the output label.
        /// </summary>
        public override ComparisonNodeKind Kind
        {
            get { return ComparisonNodeKind.IsGreater; }
        }

        /// <summary>
        /// The literal must match ElementName in the namespace XmlElementName uses for saved
        /// elements to parse back into this type.
        /// </summary>
        [XmlParserFactoryMethod("IsGreater", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static IsGreater Create(IElementCreateInfo elementCreateInfo)
        {
            var isGreater = new IsGreater();
            isGreater.Initialize(elementCreateInfo);
            return isGreater;
        }
        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // Template hints are checked first, so a bounds hint only matters when no template
            // hint is given.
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
            // Only the size changes, to 30 by 30.
            Bounds = new SMRect(Left, Top, 30f, 30f);

            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            nodeTerminals[0].Hotspot = new SMPoint(30f, 15f);
            // y goes to the lower left at 20 and x to the upper left at 5, so x appears above y;
            // the output is at the right edge, half height.
            nodeTerminals[1].Hotspot = new SMPoint(0f, 20f);
            nodeTerminals[2].Hotspot = new SMPoint(0f, 5f);
        }

		/// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;

            // Other visitors fall back to the base handling.
            if (virtualInstrumentVisitor != null)
            {
                virtualInstrumentVisitor.VisitIsGreater(this);
            }
            else
            { 
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// The X input terminal.
        /// </summary>
        public NodeTerminal XTerminal
        {
            // Position 2 is x because the constructor lists output, y, x; swapping that order
            // would swap the operands these properties return.
            get { return NodeTerminals.ElementAt(2); }
        }

        /// <summary>
        /// The Y input terminal.
        /// </summary>
        public NodeTerminal YTerminal
        {
            // Position 1 is y, the second terminal created.
            get { return NodeTerminals.ElementAt(1); }
        }

        /// <summary>
        /// The output terminal.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get { return NodeTerminals.ElementAt(0); }
        }
    }
}
