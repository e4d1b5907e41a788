using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a DateTimeToTimestamp primitive on a block diagram.
    /// </summary>
    public class DateTimeToTimestamp : Primitive
    {
        /// <summary>
        /// Name of XML element representing a DateTimeToTimestamp in a VI file.
        /// </summary>
        public new const string ElementName = "DateTimeToTimestamp";

        private readonly ThreeItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initialize terminals and geometry.
        /// </summary>
        protected DateTimeToTimestamp()
        {
            // Order is fixed: 0 is the output, 1 is the flag and 2 is the record, and the hotspots
            // are set by these indices.
            _terminals = new ThreeItemEnumerable<Element>();
            
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Timestamp, "time stamp");

            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "is UTC (F)");

            // The record input is typed Void here rather than a concrete cluster type.
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Void, "date time rec");

            // Gives a new node icon geometry before any view hint.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets components contained in this element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XML element name for this DateTimeToTimestamp in a VI file.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VINamespaceProvider.SourceModelNamespace); }
        }

        /// <summary>
        /// Gets the DateTimeToTimestamp kind.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.DateTimeToTimestamp; }
        }

        /// <summary>
        /// Parse method for DateTimeToTimestamp from XML.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VINamespaceProvider.SourceModelNamespace)]
        public static DateTimeToTimestamp Create(IElementCreateInfo elementCreateInfo)
        {
            // Terminals exist before Init applies the saved state.
            var element = new DateTimeToTimestamp();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Ensure the view.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Template hints relayout fully; a bounds hint only moves the outputs.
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
            // The box is 35 by 30, so the output x below must track this width.
            Bounds = new SMRect(Left, Top, 35f, 30f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // The output is at the right edge, x 35. The record input is at the top left, y 5, and
            // the UTC flag is below it at y 20.
            terminals[0].Hotspot = new SMPoint(35f, 5f);
            terminals[1].Hotspot = new SMPoint(0f, 20f);
            terminals[2].Hotspot = new SMPoint(0f, 5f);
        }
    }
}
