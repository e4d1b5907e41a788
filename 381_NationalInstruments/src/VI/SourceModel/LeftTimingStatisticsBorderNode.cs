/*
 * Defines the left-docked timing statistics border node of a timed loop as a persisted model
 * element. The XML parser calls Create, which builds the node and then runs Init. The constructor
 * passes the timing statistics terminal set and border node type to the base class and fixes the
 * docking side. AcceptVisitor dispatches to the VI visitor's handler for this node.
 */
#region Using Directives

using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;

#endregion

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    ///   ModelElement for the Timing Statistics Border Node
    /// </summary>
    public class LeftTimingStatisticsBorderNode : TimedLoopBuiltIn
    {
        /// <summary>
        /// The same name feeds both XmlElementName and the parser factory attribute, so saving and
        /// loading agree on the element name.
        /// </summary>
        private const string ElementName = "LeftTimingStatisticsBorderNode";
        #region DomElement Overrides

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, XmlNamespace.VI);
            }
        }
        #endregion

        /// <inheritdoc/>
        [XmlParserFactoryMethod(ElementName, XmlNamespace.VI)]
        public static LeftTimingStatisticsBorderNode Create(IElementCreateInfo elementCreateInfo)
        {
            LeftTimingStatisticsBorderNode element = new LeftTimingStatisticsBorderNode();
            // Init applies the create info after construction; the constructor only supplies
            // terminals, node type and docking.
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        ///   Constructs a <see cref="LeftTimingStatisticsBorderNode"/> instance.
        /// </summary>
        protected LeftTimingStatisticsBorderNode()
            : base(TimingStatisticsTerminals.Terminals, BorderNodeType.TimingStatistics)
        {
            // Docking is fixed to the left side.
            Docking = BorderNodeDocking.Left;
        }

        /// <summary>
        ///   Accepts an <see cref="IElementVisitor"/> instance, optionally handling the event.
        /// </summary>
        /// <param name="visitor">
        ///   An <see cref="IElementVisitor"/> instance to accept.
        /// </param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // For a VI visitor, BaseCalling decides whether base traversal runs before or after
            // the specific visit; any other BaseCalling value skips base traversal entirely.
            if (visitor is IVirtualInstrumentVisitor vi)
            {
                if (vi.BaseCalling == ElementVisitorBaseCalling.BeforeCall)
                {
                    base.AcceptVisitor(visitor);
                }

                vi.VisitLeftTimingStatisticsBorderNode(this);

                if (vi.BaseCalling == ElementVisitorBaseCalling.AfterCall)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
    }
}
