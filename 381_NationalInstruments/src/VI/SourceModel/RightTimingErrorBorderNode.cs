using System.Xml.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a <see cref="RightBorderNode"/> of a TimedLoop structure, which is responsible for transferring
    /// the control of frequency and phase errors out of the timed loop.
    /// </summary>
    public class RightTimingErrorBorderNode : TimedLoopBuiltIn
    {
        #region XML Serialization

        private const string ElementName = "RightTimingErrorBorderNode";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, LabVIEWVINamespaceConstants.LabVIEWVINamespace);

        #endregion
        
        /// <inheritdoc />
        public override void EnsureViewDirectional(EnsureViewHints hints  , RectDifference oldBoundsMinusNewBounds)
        {
            // The base layout runs first so the matched tops are applied after it and are not
            // overwritten by it.
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            
            // Match the top of the output terminals to the top of the input terminals.
            SetMatchedTops(TimedLoop.LeftTimingErrorBorderNode);
        }

        /// <summary>
        /// Creates a <see cref="RightTimingErrorBorderNode"/>
        /// </summary>
        /// <param name="elementCreateInfo">The <see cref="IElementCreateInfo" /> to use when initializing the
        /// newly created <see cref="Element" /></param>
        /// <returns>A new <see cref="RightTimingErrorBorderNode" />.</returns>
        [XmlParserFactoryMethod(ElementName, LabVIEWVINamespaceConstants.LabVIEWVINamespace)]
        public static RightTimingErrorBorderNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The instance is built empty and only filled by Init, so the factory must call Init
            // before returning it.
            var node = new RightTimingErrorBorderNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RightTimingErrorBorderNode"/> class.
        /// </summary>
        protected RightTimingErrorBorderNode()
            : base(TimingErrorTerminals.RightBorderNodeTerminalInfo, BorderNodeType.TimingError)
        {
            // Docking is fixed to the right side here; the left-side partner is a separate node
            // type.
            Docking = BorderNodeDocking.Right;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that do not know this node type fall through to the base visit only.
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                // BaseCalling decides whether the base visit runs before or after the
                // type-specific visit; with any other value the base visit is skipped for these
                // visitors.
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeDerived)
                { base.AcceptVisitor(visitor); }
                
                virtualInstrumentVisitor.VisitRightTimingErrorBorderNode(this);
                
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterDerived)
                { base.AcceptVisitor(visitor); }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
    }
}
