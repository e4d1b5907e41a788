using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the diagram of a timed loop in the source model.
    /// </summary>
    public class TimedLoopDiagram : NestedDiagram
    {
        private const string ElementName = "TimedLoopDiagram";

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // The same name and namespace as the parser factory attribute below, so saved diagrams
            // parse back into this type.
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Factory method which will be called to instantiate a <see cref="TimedLoopDiagram" /> instance
        /// </summary>
        /// <param name="elementCreateInfo">Element Creation Info</param>
        /// <returns>The TimedLoopDiagram parsed from XML</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static TimedLoopDiagram Create(IElementCreateInfo elementCreateInfo)
        {
            var diagram = new TimedLoopDiagram();
            diagram.Initialize(elementCreateInfo);

            return diagram;
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that know the VI model get the dedicated callback, and all others fall back
            // to the generic diagram visit.
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;

            if (virtualInstrumentVisitor != null)
            {
                virtualInstrumentVisitor.VisitTimedLoopDiagram(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        public override NationalInstruments.Core.QueryResult<T> QueryService<T>()
        {
            // If looking for a TimedLoopArrangeBehavior, append our collection
            if (_behaviors[0] is T)
            {
                // When the requested service type matches the arrange behavior, the shared
                // timed-loop behavior is appended after whatever the base returns.
                return base.QueryService<T>().AppendedWith(
                    new NationalInstruments.Core.QueryResult<T>(
                        System.Linq.Enumerable.OfType<T>(_behaviors)));
            }

            return base.QueryService<T>();
        }

        // Use a single instance since this diagram never holds onto any state.
        private static readonly TimedLoopArrangeBehavior _arrangeBehavior = new TimedLoopArrangeBehavior();
        /// <summary>
        /// Every diagram shares the one static behavior instance, so it must not hold per-diagram
        /// state.
        /// </summary>
        private readonly DiagramArrangeBehavior[] _behaviors = { _arrangeBehavior };
    }
}
