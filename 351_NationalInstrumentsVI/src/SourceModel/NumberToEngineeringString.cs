using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// NumberToEngineeringString
    /// </summary>
    public class NumberToEngineeringString : Primitive
    {
        private const string ElementName = "NumberToEngineeringString";
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Private so that Create is the only path, guaranteeing Initialize runs.
        /// </summary>
        private NumberToEngineeringString()
        {
            NodeTerminal stringOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.String, "Eng-format string");
            NodeTerminal useSystemDecimalPointTerminal = new NodeTerminal(Direction.Input, SolvaNia.Boolean, "use system decimal point (T)");
            NodeTerminal precisionTerminal = new NodeTerminal(Direction.Input, SolvaNia.Int16, "precision (6)");
            NodeTerminal widthTerminal = new NodeTerminal(Direction.Input, SolvaNia.Int16, "width (-)");
            NodeTerminal valueInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "number");
            // Index order is 0 output, 1 decimal-point flag, 2 precision, 3 width, 4 number.
            // GetDefaultValueForTerminal switches on these indexes.
            _terminals = ReadOnlyList.Create(stringOutTerminal, useSystemDecimalPointTerminal, precisionTerminal, widthTerminal, valueInTerminal);

            SetIconViewGeometry();
        }

        #region NumberToEngineeringString Properties

        /// <summary>
        /// The terminal for the created Eng-format string.
        /// </summary>
        public NodeTerminal StringOutTerminal => _terminals[0];

        /// <summary>
        /// The terminal for whether to use the system '.' as a decimal point, or use the '.' in the format string.
        /// </summary>
        public NodeTerminal UseSystemDecimalPointTerminal => _terminals[1];

        /// <summary>
        /// The terminal for the number of digits after the decimal point.
        /// </summary>
        public NodeTerminal PrecisionTerminal => _terminals[2];

        /// <summary>
        /// The terminal for the number of characters.
        /// </summary>
        public NodeTerminal WidthTerminal => _terminals[3];

        /// <summary>
        /// The terminal for the number to convert to a string.
        /// </summary>
        public NodeTerminal ValueInTerminal => _terminals[4];

        /// <see cref="Element.Components"/>
        public override IEnumerable<Element> Components => _terminals;

        /// <see cref="Element.XmlElementName"/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// See <see cref="NationalInstruments.SourceModel.Node.GetDefaultValueForTerminal"/> for more information.
        /// </summary>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Defaults are chosen by terminal index, so changing the constructor order changes
            // which terminal gets which default.
            switch (terminal.Index)
            {
                default:
                    return base.GetDefaultValueForTerminal(terminal);
                case 1:
                    // Index 1, the decimal-point flag, defaults to true, matching the "(T)" in its
                    // name.
                    return true;
                case 2:
                    // The cast to short matches the Int16 type of the precision terminal. A plain
                    // int literal would box as Int32.
                    return (short)6;
            }
        }

        /// <summary>
        /// Name and namespace must match XmlElementName.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        /// <summary>Creates a new instance from the given element creation information.</summary>
        public static NumberToEngineeringString Create(IElementCreateInfo elementCreateInfo)
        {
            NumberToEngineeringString element = new NumberToEngineeringString();
            element.Initialize(elementCreateInfo);
            return element;
        }
        #endregion

        #region Visitor implementation

        /// <see cref="Element.AcceptVisitor"/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // VI-aware visitors get VisitNumberToEngineeringString.
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                viVisitor.VisitNumberToEngineeringString(this);
                return;
            }
            base.AcceptVisitor(visitor);
        }
        #endregion

        /// <see cref="Element.EnsureView"/>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Inputs are stacked on the left edge from y 5 to y 35 in 10-unit steps, bottom to
            // top: flag, precision, width, number.
            Bounds = new SMRect(Left, Top, 40, 40);

            NodeTerminal[] icon = _terminals.OfType<NodeTerminal>().ToArray();

            icon[0].Hotspot = new SMPoint(40, 5);   // String Out
            icon[1].Hotspot = new SMPoint(0, 35);   // Use System Decimal Point? (T)
            icon[2].Hotspot = new SMPoint(0, 25);   // Precision (6)
            icon[3].Hotspot = new SMPoint(0, 15);   // Width (-)
            icon[4].Hotspot = new SMPoint(0, 5);    // Number
        }
    }
}
