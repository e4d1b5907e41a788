using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a <see cref="RightBorderNode"/> of a TimedLoop structure, which is responsible for providing the TimedLoop with its timing source.
    /// </summary>
    [PartMetadata("CodeReadiness", CodeReadiness.Yes)]
    public class RightTimingSourceBorderNode : TimedLoopBuiltIn
    {
        #region XML Serialization

        private const string ElementName = "RightTimingSourceBorderNode";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, LabVIEWVINamespaceConstants.LabVIEWVINamespace);

        #endregion

        /// <inheritdoc />
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            // The base layout runs first so the matched tops are applied last and stay in place.
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            
            // Match the top of the output terminals to the top of the input terminals.
            SetMatchedTops(TimedLoop.LeftTimingSourceBorderNode);
        }

        /// <summary>
        /// Creates a <see cref="RightTimingSourceBorderNode"/>
        /// </summary>
        /// <param name="elementCreateInfo">The <see cref="IElementCreateInfo" /> to use when initializing the
        /// newly created <see cref="Element" /></param>
        /// <returns>A new <see cref="RightTimingSourceBorderNode" />.</returns>
        [XmlParserFactoryMethod(ElementName, LabVIEWVINamespaceConstants.LabVIEWVINamespace)]
        public static RightTimingSourceBorderNode Create(IElementCreateInfo elementCreateInfo) 
        {
            // The instance is built empty and only filled by Init, so the factory must call Init
            // before returning it.
            var node = new RightTimingSourceBorderNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RightTimingSourceBorderNode"/> class.
        /// </summary>
        protected RightTimingSourceBorderNode()
            : base(TimingSourceTerminals.RightBorderNodeTerminalInfo, BorderNodeType.RightTimingSource)
        {
            // Docking is fixed to the right side to pair with the left timing source node.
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

                virtualInstrumentVisitor.VisitRightTimingSourceBorderNode(this);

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
