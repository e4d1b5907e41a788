using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Model of a Left Timing Statistics Border Node.
    /// </summary>
    public class LeftTimingStatisticsBorderNode : TimedLoopBuiltIn
    {
        /// <summary>
        /// Matches the element name in the parser factory attribute; both must change together or
        /// saved diagrams will not load.
        /// </summary>
        const string ElementName = "LeftTimingStatisticsBorderNode";

        /// <summary>
        /// Gets the XName to write to the Xml
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");
        
        #region Constructor and creation methods
        
        /// <summary>
        /// Factory method used by the XML deserializer
        /// </summary>
        /// <param name="elementCreateInfo">The create info for this element.</param>
        /// <returns>The deserialized element.</returns>
        [XmlParserFactoryMethod("LeftTimingStatisticsBorderNode", "http://www.vendor.example/LabVIEW.VI")]
        public static LeftTimingStatisticsBorderNode Create(IElementCreateInfo elementCreateInfo)
        {
            var newLeftBorderNode = new LeftTimingStatisticsBorderNode();
            newLeftBorderNode.Initialize(elementCreateInfo);
            return newLeftBorderNode;
        }

        /// <summary>
        /// Base constructor that each user instantiatable class will call
        /// </summary>
        protected LeftTimingStatisticsBorderNode()
            : base(NationalInstruments.Dfir.TimingStatisticsTerminals.Terminals)
        {
            // Left docking places this node on the timed loop's left border.
            Docking = BorderNodeDocking.Left;
        }
        #endregion

        #region IElementVisitor Members
        /// <summary>
        /// Accepts the visitor specified
        /// </summary>
        /// <param name="visitor">Visitor instance</param>        
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that know VI elements get the specific callback; all others fall back to
            // the base element handling.
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                viVisitor.VisitLeftTimingStatisticsBorderNode(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        #endregion
    }
}
