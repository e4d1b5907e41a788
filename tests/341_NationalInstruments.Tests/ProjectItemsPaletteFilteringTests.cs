/*
 * Aggregates a filter that answers No into one that defers, and checks that the aggregated first
 * filter then answers No.
 */
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// A kind's palette filters aggregate into the first one registered: a filter that defers leaves the answer to the others.
    /// </summary>
    public class ProjectItemsPaletteFilteringTests
    {
        [Fact]
        public void AnAggregatedFilterAnswersWhenTheFirstDefers()
        {
            // The first filter defers and the aggregated one answers No, so the combined answer
            // must be No.
            var first = new Filter(ProjectItemsPaletteFilteringServiceResult.Defer);
            first.Aggregate(new Filter(ProjectItemsPaletteFilteringServiceResult.No));

            Assert.Equal(ProjectItemsPaletteFilteringServiceResult.No, first.ShouldAddToPalette(null, null));
        }

        /// <summary>
        /// Returns a fixed answer whatever the arguments, so the null source and destination passed
        /// above are never read.
        /// </summary>
        private sealed class Filter : ProjectItemsPaletteFilteringServiceBase
        {
            private readonly ProjectItemsPaletteFilteringServiceResult _answer;

            public Filter(ProjectItemsPaletteFilteringServiceResult answer)
            {
                _answer = answer;
            }

            protected override ProjectItemsPaletteFilteringServiceResult DoShouldAddToPalette(ISystemModelContent source, ISystemModelContent destination)
            {
                return _answer;
            }
        }
    }
}
