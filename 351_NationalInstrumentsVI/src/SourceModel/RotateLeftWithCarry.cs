using System;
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
    /// Represents a RotateLeftWithCarry primitive
    /// </summary>
    public class RotateLeftWithCarry : Primitive
    {
        // XML Element Name
        private const string ElementName = "RotateLeftWithCarry";

        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private RotateLeftWithCarry()
        {
            var valueOut = new NodeTerminal(Direction.Output, SolvaNia.Int32, "value out");
            var carryOut = new NodeTerminal(Direction.Output, SolvaNia.Boolean, "msb carry out");
            var valueIn = new NodeTerminal(Direction.Input, SolvaNia.Int32, "value in");
            var carryIn = new NodeTerminal(Direction.Input, SolvaNia.Boolean, "carry");

            // Creation order must match the Terminal enum: the two outputs first, then the two
            // inputs.
            _terminals = ReadOnlyList.Create(valueOut, carryOut, valueIn, carryIn);
            // New nodes start in icon geometry; EnsureView switches layout later when the template
            // changes.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets value output terminal
        /// </summary>
        public NodeTerminal ValueOutTerminal => _terminals[(int) Terminal.ValueOutTerminal];

        /// <summary>
        /// Gets carry output terminal
        /// </summary>
        public NodeTerminal CarryOutTerminal => _terminals[(int) Terminal.CarryOutTerminal];

        /// <summary>
        /// Gets value input terminal
        /// </summary>
        public NodeTerminal ValueInTerminal => _terminals[(int) Terminal.ValueInTerminal];

        /// <summary>
        /// Gets carry input terminal
        /// </summary>
        public NodeTerminal CarryInTerminal => _terminals[(int) Terminal.CarryInTerminal];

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
        /// <exception cref="ArgumentException">When the value of <i>elementCreateInfo</i> is <c>null</c></exception>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static RotateLeftWithCarry Create(IElementCreateInfo elementCreateInfo)
        {
            var retVal = new RotateLeftWithCarry();
            retVal.Initialize(elementCreateInfo);
            return retVal;
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor viVisitor)
                viVisitor.VisitRotateLeftWithCarry(this);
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
            // The icon is 30 by 30: both outputs sit on the right edge at x 30 and both inputs on
            // the left at x 0.
            Bounds = new SMRect(Left, Top, 30, 30);

            // cache expensive LINQ operations
            var t = _terminals.OfType<NodeTerminal>().ToArray();

            // Carry terminals share row y 5 and value terminals share row y 20, so each input
            // lines up with its matching output.
            t[(int) Terminal.ValueOutTerminal].Hotspot = new SMPoint(30, 20);
            t[(int) Terminal.CarryOutTerminal].Hotspot = new SMPoint(30, 5);
            t[(int) Terminal.ValueInTerminal].Hotspot = new SMPoint(0, 20);
            t[(int) Terminal.CarryInTerminal].Hotspot = new SMPoint(0, 5);
        }

        /// <summary>
        /// The terminals of the primitive.
        /// </summary>
        private enum Terminal
        {
            /// <summary>
            /// The value output terminal.
            /// </summary>
            ValueOutTerminal = 0,

            /// <summary>
            /// The carry output terminal.
            /// </summary>
            CarryOutTerminal,

            /// <summary>
            /// The value input terminal.
            /// </summary>
            ValueInTerminal,

            /// <summary>
            /// The carry input terminal.
            /// </summary>
            CarryInTerminal
        }
    }
}
