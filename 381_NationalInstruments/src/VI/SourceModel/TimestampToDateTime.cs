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
    /// Represents a TimestampToDateTime primitive on a block diagram.
    /// </summary>
    public class TimestampToDateTime : Primitive
    {
        /// <summary>
        /// Name of XML element representing a TimestampToDateTime in a VI file.
        /// </summary>
        public new const string ElementName = "TimestampToDateTime";

        private readonly ThreeItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initialize terminals and geometry.
        /// </summary>
        protected TimestampToDateTime()
        {
            // Order is fixed: 0 is the output record, 1 is the flag and 2 is the timestamp,
            // matching the hotspot indices.
            _terminals = new ThreeItemEnumerable<Element>();
            
            // The output record is typed Void, mirroring the input of DateTimeToTimestamp.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Void, "date time rec");

            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "to UTC (F)");

            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "time stamp");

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
        /// Gets the XML element name for this TimestampToDateTime in a VI file.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VINamespaceProvider.SourceModelNamespace); }
        }

        /// <summary>
        /// Gets the TimestampToDateTime kind.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.TimestampToDateTime; }
        }

        /// <summary>
        /// Parse method for TimestampToDateTime from XML.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VINamespaceProvider.SourceModelNamespace)]
        public static TimestampToDateTime Create(IElementCreateInfo elementCreateInfo)
        {
            // Terminals exist before Init applies the saved state.
            var element = new TimestampToDateTime();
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

            // The output is at the right edge, x 35. The timestamp input is at y 5 and the UTC
            // flag at y 20.
            terminals[0].Hotspot = new SMPoint(35f, 5f);
            terminals[1].Hotspot = new SMPoint(0f, 20f);
            terminals[2].Hotspot = new SMPoint(0f, 5f);
        }
    }
}
