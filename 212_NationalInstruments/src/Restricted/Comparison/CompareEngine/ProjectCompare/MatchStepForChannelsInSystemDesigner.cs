using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.SourceModel;
namespace NationalInstruments.Restricted.Comparison.CompareEngine.ProjectCompare
{
    /// <summary>
    /// Step for matching the Channels in a System Designer VI.
    /// </summary>
    internal class MatchStepForChannelsInSystemDesigner : GenericMatchStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MatchStepForChannelsInSystemDesigner"/> class.
        /// </summary>
        /// <param name="contentWrappersSource">Dictionary which contains the Contents of the current Source291 merge definition and their respective wrappers.</param>
        /// <param name="contentWrappersTarget">Dictionary which contains the Contents of the current Source292-Mine merge definition and their respective wrappers.</param>
        /// <param name="matchInfoManager">The manager that stores the matching scores and results.</param>
        public MatchStepForChannelsInSystemDesigner(
            IDictionary<Content, ContentWrapper> contentWrappersSource,
            IDictionary<Content, ContentWrapper> contentWrappersTarget,
            IMatchInfoManager matchInfoManager) : base(contentWrappersSource, contentWrappersTarget, matchInfoManager)
        {
        }

        /// <inheritdoc />
        public override void MatchStep()
        {
            // Only need to process the channels
            foreach (var contentWrapper in ContentWrappersSource.Values.OfType<SystemModelContentWrapper>()
                .Where(wrapper => wrapper.SystemModelContent is IChannel))
            {
                // Counts, for each target channel, how many of this channel's endpoints were
                // matched to ports owned by that channel. This relies on ports having been matched
                // by an earlier step.
                Dictionary<ContentWrapper, int> banksMatchedWithThisChannel = new Dictionary<ContentWrapper, int>();
                foreach (var endpoint in (contentWrapper.SystemModelContent as IChannel).Endpoints)
                {
                    // Let's see what we can do with the ports, setting this ports's channel to be candidate of
                    // match.
                    var matchedPortContent = MatchInfoManager.MatchResult.FindMatchedTarget((Element)endpoint) as SystemModelContentWrapper;
                    // Endpoints with no matched target, or whose match is not a port, add no vote.
                    var targetContent = matchedPortContent?.SystemModelContent as IPort;
                    if (targetContent?.Channel != null)
                    {
                        // Throws KeyNotFoundException if the target channel has no wrapper.
                        var targetContentWrapper = ContentWrappersTarget[(Content)targetContent.Channel];
                        banksMatchedWithThisChannel.TryGetValue(targetContentWrapper, out var count);
                        // Example: endpoints A and B matched to ports on channel X, and C to a
                        // port on Y, give X:2 and Y:1, so X is chosen.
                        banksMatchedWithThisChannel[targetContentWrapper] = ++count;
                    }
                }

                // After the iteration, we have found all banks that may be a match candidate.
                // Let's then update the matching result so passed candidates can be matched.
                var matchedChannel = banksMatchedWithThisChannel.MaxByOrDefault(pair => pair.Value).Key;

                // Null when no endpoint matched a port on any channel. The channel then stays
                // unmatched.
                if (matchedChannel != null)
                {
                    MatchInfoManager.MatchResult.UpdateMatchedResult(contentWrapper, matchedChannel);
                }
            }
        }
    }
}
