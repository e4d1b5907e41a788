using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.Resources;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Left border node of a Timing Error System.
    /// </summary>
    public class LeftTimingErrorBorderNode : TimedLoopBuiltIn
    {
        private const string ElementName = "LeftTimingErrorBorderNode";

        /// <summary>
        /// Ensures that the left border node structure of the loop matches that of the right border node.
        /// </summary>
        /// <param name="hints">Hints for this update</param>
        /// <param name="oldBoundsMinusNewBounds">The area in old bounds that aren't in the new bounds.</param>
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            // Matching tops with the right timing-error node keeps both sides' terminals level;
            // this needs TimedLoop to be set.
            SetMatchedTops(this.TimedLoop.RightTimingErrorBorderNode);
        }

        #region XML Serialization
        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Factory method, for use by XmlParsing.
        /// </summary>
        /// <param name="elementCreateInfo">The information needed to create the element.</param>
        /// <returns>New element.</returns>
        [XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static LeftTimingErrorBorderNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Initialize applies the parsed data after the base constructor has made the terminals
            // from TimingErrorTerminals.
            var timingErrorLoop = new LeftTimingErrorBorderNode();
            timingErrorLoop.Initialize(elementCreateInfo);
            return timingErrorLoop;
        }
        #endregion  // XML Serialization

        /// <summary>
        /// Constructor
        /// </summary>
        protected LeftTimingErrorBorderNode()
            : base(TimingErrorTerminals.LeftBorderNodeTerminalInfo)
        {
            // Left docking is set here; the terminal layout comes from the left terminal info
            // given to the base.
            Docking = BorderNodeDocking.Left;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var vivisitor = visitor as IVirtualInstrumentVisitor;
            if (vivisitor != null)
            {
                vivisitor.VisitLeftTimingErrorBorderNode(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
    }
}
