using System;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Right shell of a Timing Error Cluster Bundler structure
    /// </summary>
    public class RightTimingErrorBorderNode : TimedLoopBuiltIn
    {
        // XML element name
        private const string ElementName = "RightTimingErrorBorderNode";

        /// <summary>
        /// Arranges the <see cref="NationalInstruments.SourceModel.BorderNode" /> and any of its subordinate elements to physically fit
        /// and connect to its owning structure.
        /// </summary>
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            // The base pass lays out this shell before its top is aligned with the left timing
            // error node, so both shells stay level.
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            // Matching tops keeps the left and right timing error shells of one structure on a
            // single row after a move or resize.
            SetMatchedTops(TimedLoop.LeftTimingErrorBorderNode);
        }

        /// <summary>
        /// Gets the XML element name.
        /// </summary>
        /// <returns>The XML element name.</returns>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
        
        // XML Factory Method

        /// <summary>
        /// Creates instances of this class on XML load
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create the object.</param>
        /// <returns>Created object</returns>
        /// <exception cref="ArgumentException">When the value of <i>elementCreateInfo</i> is <c>null</c></exception>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static RightTimingErrorBorderNode Create(IElementCreateInfo elementCreateInfo)
        {
            var retVal = new RightTimingErrorBorderNode();
            retVal.Initialize(elementCreateInfo);
            return retVal;
        }
        
        /// <summary>
        /// Instantiates a new instance of the <see cref="RightTimingErrorBorderNode"/> class.
        /// </summary>
        protected RightTimingErrorBorderNode()
            :base(TimingErrorTerminals.RightBorderNodeTerminalInfo)
        {
            // Fixed to the right border; terminal layout comes from the right-border terminal info
            // given to the base constructor.
            Docking = BorderNodeDocking.Right;
        }

        /// <summary>
        /// Accepts a visitor by calling an addition method for this element.  See NationalInstruments.SourceModel.IElementVisitor.
        /// </summary>
        /// <param name="visitor">Visitor to accept</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that know VI elements get the specific callback; others fall back to base
            // handling.
            if (visitor is IVirtualInstrumentVisitor viVisitor)
                viVisitor.VisitRightTimingErrorBorderNode(this);
            else
                base.AcceptVisitor(visitor);
        }
    }
}
