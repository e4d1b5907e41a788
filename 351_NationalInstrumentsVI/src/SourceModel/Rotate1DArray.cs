using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a Rotate 1D Array primitive
    /// </summary>
    public class Rotate1DArray : Primitive
    {
        // XML Element Name
        private const string ElementName = "Rotate1DArray";

        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private Rotate1DArray()
        {
            var result = new NodeTerminal(Direction.Output, SolvaNia.DoubleArray1D, "array (last n elements first)");
            var x = new NodeTerminal(Direction.Input, SolvaNia.DoubleArray1D, "array");
            var y = new NodeTerminal(Direction.Input, SolvaNia.Int32, "n");

            // Creation order must match the Terminal enum, since every accessor indexes this list
            // by enum value.
            _terminals = ReadOnlyList.Create(result, x, y);

            // New nodes start in icon geometry; EnsureView switches layout later when the template
            // changes.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets rotated 1D array terminal
        /// </summary>
        public NodeTerminal ArrayOutTerminal => _terminals[(int)Terminal.ArrayOutTerminal];

        /// <summary>
        /// Gets 1D array terminal
        /// </summary>
        public NodeTerminal ArrayInTerminal => _terminals[(int)Terminal.ArrayInTerminal];

        /// <summary>
        /// Gets n terminal
        /// </summary>
        public NodeTerminal NTerminal => _terminals[(int)Terminal.NTerminal];

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        // XML Factory Method

        /// <summary>
        /// Creates instances of this class on XML load
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create the object.</param>
        /// <returns>Created object</returns>
        /// <exception cref="ArgumentException">When the value of {elementCreateInfo} is <c>null</c></exception>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static Rotate1DArray Create(IElementCreateInfo elementCreateInfo)
        {
            var retVal = new Rotate1DArray();
            retVal.Initialize(elementCreateInfo);
            return retVal;
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor viVisitor)
                viVisitor.VisitRotate1DArray(this);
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
            // The icon is 40 wide and 30 tall, so the output hotspot sits at x 40 on the right
            // edge; inputs are on the left at y 5 and y 25.
            Bounds = new SMRect(Left, Top, 40, 30);

            // cache expensive LINQ operations
            var t = _terminals.OfType<NodeTerminal>().ToArray();
            
            // Indexes rely on the array keeping list order, which holds because every entry is
            // already a NodeTerminal.
            t[(int)Terminal.ArrayOutTerminal].Hotspot = new SMPoint(40, 5);
            t[(int)Terminal.ArrayInTerminal].Hotspot = new SMPoint(0, 5);
            t[(int)Terminal.NTerminal].Hotspot = new SMPoint(0, 25);
        }

        /// <summary>
        /// The terminals of the primitive.
        /// </summary>
        private enum Terminal
        {
            /// <summary>
            /// The rotated 1D array terminal.
            /// </summary>
            ArrayOutTerminal = 0,

            /// <summary>
            /// The 1D array terminal.
            /// </summary>
            ArrayInTerminal,

            /// <summary>
            /// The n terminal.
            /// </summary>
            NTerminal
        }
    }
}
