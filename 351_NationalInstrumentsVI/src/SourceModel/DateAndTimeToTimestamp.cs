using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using Hints = NationalInstruments.SourceModel.EnsureViewHints;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Converts a cluster containing date/time information into a time stamp.
    /// </summary>
    public class DateAndTimeToTimestamp : Primitive
    {
        private const string ElementName = "DateAndTimeToTimestamp";

        /// <summary>
        /// Fixed order: time stamp out, is UTC, date time record. The accessors below and
        /// SetIconViewGeometry index into it.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private DateAndTimeToTimestamp()
        {
            var timestampOut = new NodeTerminal(Direction.Output, SolvaNia.Timestamp, "time stamp");
            var useUtcTerminal = new NodeTerminal(Direction.Input, SolvaNia.Boolean, "is UTC (F)");
            // Void type, so the record's actual type is left unresolved here.
            var cluster = new NodeTerminal(Direction.Input, SolvaNia.Void, "date time rec");

            _terminals = ReadOnlyList.Create(timestampOut, useUtcTerminal, cluster);
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the node's output terminal.
        /// </summary>
        public NodeTerminal TimestampOutTerminal => _terminals[0];
        /// <summary>
        /// Gets the node's use UTC terminal.
        /// </summary>
        public NodeTerminal UseUtcTerminal => _terminals[1];
        /// <summary>
        /// Gets the node's cluster terminal.
        /// </summary>
        public NodeTerminal DateTimeClusterInTerminal => _terminals[2];

        /// <summary>
        /// Gets the elements owned by this element.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// The name to serialize the Element in the VIResource.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(DateAndTimeToTimestamp.ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Parser factory method.
        /// </summary>
        /// <param name="elementCreateInfo">Persistence object.</param>
        /// <returns>Instance of the element.</returns>
        [XmlParserFactoryMethod(DateAndTimeToTimestamp.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static DateAndTimeToTimestamp Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new DateAndTimeToTimestamp();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Dispatches to the proper input visitor function per element type.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                viVisitor.VisitDateAndTimeToTimestamp(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Determines how the view element is updated after invoking this method.
        /// </summary>
        /// <param name="hints">Specifies what part of the view can be updated.</param>
        public override void EnsureView(Hints hints)
        {
            // A template change rebuilds the whole layout. A bounds change alone only re-arranges
            // outputs, which applies to list view.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
                {
                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Method to set the view geometry for the icon view.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The icon is 35x30. The output sits on the right at y 5, the record in at the left
            // top (0, 5), and is UTC below it at (0, 20).
            this.Bounds = new SMRect(this.Left, this.Top, 35, 30);
            var terminals = this._terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(35, 5);
            terminals[1].Hotspot = new SMPoint(0, 20);
            terminals[2].Hotspot = new SMPoint(0, 5);
        }
    }
}
