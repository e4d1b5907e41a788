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
    /// NumberToBooleanArray
    /// </summary>
    public class NumberToBooleanArray : Primitive
    {
        private const string ElementName = "NumberToBooleanArray";
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Private so that instances come only from Create.
        /// </summary>
        private NumberToBooleanArray()
        {
            // The output is declared as a one-dimensional array of Boolean, matching its label.
            NodeTerminal booleanArrayTerminal = new NodeTerminal(Direction.Output, SolvaNia.BooleanArray1D, "Boolean array");
            NodeTerminal inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.UInt32, "number");
            // Index 0 is the output and index 1 is the input, matching the properties and
            // hotspots.
            _terminals = ReadOnlyList.Create(booleanArrayTerminal, inputTerminal);

            SetIconViewGeometry();
        }

        #region NumberToBooleanArray Properties

        /// <summary>
        /// The terminal for the array of boolean values.
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>
        /// The input terminal for the number which serve as the basis for the boolean values of the array.
        /// </summary>
        public NodeTerminal InputTerminal => _terminals[1];

        /// <see cref="Element.Components"/>
        public override IEnumerable<Element> Components => _terminals;

        /// <see cref="Element.XmlElementName"/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Name and namespace must match XmlElementName so that saved elements are parsed back into
        /// this type.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        /// <summary>Creates a new instance from the given element creation information.</summary>
        public static NumberToBooleanArray Create(IElementCreateInfo elementCreateInfo)
        {
            NumberToBooleanArray element = new NumberToBooleanArray();
            element.Initialize(elementCreateInfo);
            return element;
        }
        #endregion

        #region Visitor implementation

        /// <see cref="Element.AcceptVisitor"/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // VI-aware visitors are dispatched to VisitNumberToBooleanArray and return early.
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                viVisitor.VisitNumberToBooleanArray(this);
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
            // The icon is 30 wide and 10 tall, so y 5 is the vertical center.
            Bounds = new SMRect(Left, Top, 30, 10);

            NodeTerminal[] icon = _terminals.OfType<NodeTerminal>().ToArray();

            icon[0].Hotspot = new SMPoint(30, 5);   // Output
            // The input hotspot is inset to x 3 instead of sitting on the left edge at 0.
            icon[1].Hotspot = new SMPoint(3, 5);    // Input
        }
    }
}
