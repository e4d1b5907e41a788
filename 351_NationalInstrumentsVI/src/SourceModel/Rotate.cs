using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a Rotate primitive
    /// </summary>
    public class Rotate : Primitive
    {
        // XML Element Name
        private const string ElementName = "Rotate";

        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private Rotate()
        {
            var result = new NodeTerminal(Direction.Output, SolvaNia.Int16, "x rotated left by y");
            var x = new NodeTerminal(Direction.Input, SolvaNia.Int16, "x");
            var y = new NodeTerminal(Direction.Input, SolvaNia.Int16, "y");

            // Creation order must match the Terminal enum, since every accessor indexes this list
            // by enum value.
            _terminals = ReadOnlyList.Create(result, x, y);

            // New nodes start in icon geometry; EnsureView switches layout later when the template
            // changes.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets result terminal
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[(int) Terminal.OutputTerminal];

        /// <summary>
        /// Gets x terminal
        /// </summary>
        public NodeTerminal XTerminal => _terminals[(int) Terminal.XTerminal];

        /// <summary>
        /// Gets y terminal
        /// </summary>
        public NodeTerminal YTerminal => _terminals[(int) Terminal.YTerminal];

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Creates instances of this class on XML load.
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create the object.</param>
        /// <returns>Created object</returns>
        /// <exception cref="ArgumentException">When the value of <i>elementCreateInfo</i> is <c>null</c></exception>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static Rotate Create(IElementCreateInfo elementCreateInfo)
        {
            var retVal = new Rotate();
            retVal.Initialize(elementCreateInfo);
            return retVal;
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor viVisitor)
                viVisitor.VisitRotate(this);
            else
                base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Called by Refactoring (BD-to-ER delta) to centrally ensure correct aesthetics upon changes from Transactions (Undo/Redo).
        /// Expected to be visible to current Owner.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout; a bounds change alone only rearranges
            // the outputs of the list view.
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
            // The icon is 30 by 30: the output sits on the right edge at x 30, y on the left at y
            // 5 and x below it at y 15.
            Bounds = new SMRect(Left, Top, 30, 30);

            // cache expensive LINQ operations
            var t = _terminals.OfType<NodeTerminal>().ToArray();
  
            // Indexes rely on the array keeping list order, which holds because every entry is
            // already a NodeTerminal.
            t[(int)Terminal.OutputTerminal].Hotspot = new SMPoint(30, 5);
            t[(int)Terminal.XTerminal].Hotspot = new SMPoint(0, 15);
            t[(int)Terminal.YTerminal].Hotspot = new SMPoint(0, 5);
        }

        /// <summary>
        /// The terminals of the primitive.
        /// </summary>
        private enum Terminal
        {
            /// <summary>
            /// The output terminal.
            /// </summary>
            OutputTerminal = 0,

            /// <summary>
            /// The X terminal.
            /// </summary>
            XTerminal,

            /// <summary>
            /// The Y terminal.
            /// </summary>
            YTerminal
        }
    }
}
