using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel.DynamicProperties;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.PanelCommon;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This class is the Element representation of the left border node of a Timed Loop.
    /// </summary>
    public class LeftTimingErrorBorderNode : TimedLoopBuiltIn
    {
        /// <summary>
        /// This name is both the persisted XML element name and the parser factory key, so renaming
        /// it breaks loading of saved files.
        /// </summary>
        private const string ElementName = "LeftTimingErrorBorderNode";

        /// <inheritdoc/>
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            // The left and right timing error border nodes are kept at the same top after every
            // view update, so the pair stays aligned when the loop is resized or moved.
            SetMatchedTops(TimedLoop.RightTimingErrorBorderNode);
        }

        /// <summary>
        /// See <see cref="SourceElement.XmlElementName"/>.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, NIVIConstants.ViNamespace);

        /// <summary>
        /// Creates the Element from the VI file.
        /// </summary>
        /// <param name="elementCreateInfo">The input element to be created.</param>
        /// <returns>The new created left timing error border node.</returns>
        [XmlParserFactoryMethod(ElementName, NIVIConstants.ViNamespace)]
        public static LeftTimingErrorBorderNode Create(IElementCreateInfo elementCreateInfo)
        {
            //do not replace any references in this method!
            var result = new LeftTimingErrorBorderNode();
            // Init runs only after construction, so the docking and terminal info set by the
            // constructor are in place before the create info is applied.
            result.Init(elementCreateInfo);
            return result;
        }

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        protected LeftTimingErrorBorderNode()
             : base(TimingErrorTerminals.LeftBorderNodeTerminalInfo, BorderNodeType.TimingError)
        {
            // The node is docked on the left border; the right node of the pair is aligned to it
            // by its top.
            Docking = BorderNodeDocking.Left;
        }

        #endregion

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor visitor2)
            {
                // The visitor's BaseCalling decides whether the base class is visited before or
                // after this node; with any other value the base is not visited at all.
                if (visitor2.BaseCalling == ElementVisitorBaseCalling.BeforeDerived)
                    base.AcceptVisitor(visitor);
                visitor2.VisitLeftTimingErrorBorderNode(this);
                if (visitor2.BaseCalling == ElementVisitorBaseCalling.AfterDerived)
                    base.AcceptVisitor(visitor);
            }
            else
            {
                // Visitors that know nothing of this VI model only get the base class behavior.
                base.AcceptVisitor(visitor);
            }
        }
    }
}
