using System.Text.RegularExpressions;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Software
{
    public enum ProgrammingEnvironmentType
    {
        CurrentGen,
        NextGen,
        Other,
    }

    /// <summary>
    /// A programming environment the target can be set up for, given by its software feed: a feed named
    /// "ni-labview-&lt;version&gt;" is the current generation, "ni-labview-nxg-&lt;version&gt;" the next (the naming is
    /// chosen: the tree gives none).
    /// </summary>
    public class ProgrammingEnvironment
    {
        private static readonly Regex FeedNamePattern = new Regex(@"^ni-labview-(?<nxg>nxg-)?(?<version>\d[\w.]*)$", RegexOptions.IgnoreCase);

        /// <summary>
        /// The environment of a target that uses no environment feed.
        /// </summary>
        public static readonly ProgrammingEnvironment OtherProgrammingEnvironment = new ProgrammingEnvironment(ProgrammingEnvironmentType.Other, null, null);

        private ProgrammingEnvironment(ProgrammingEnvironmentType type, string version, SoftwareFeed softwareFeed)
        {
            ProgrammingEnvironmentType = type;
            Version = version;
            SoftwareFeed = softwareFeed;
        }

        public ProgrammingEnvironmentType ProgrammingEnvironmentType { get; }

        public string Version { get; }

        public SoftwareFeed SoftwareFeed { get; }

        public static bool IsProgrammingEnvironmentFeed(SoftwareFeed feed)
        {
            return feed?.Name != null && FeedNamePattern.IsMatch(feed.Name);
        }

        public static ProgrammingEnvironment FromFeed(SoftwareFeed feed)
        {
            var match = FeedNamePattern.Match(feed.Name);
            var type = match.Groups["nxg"].Success ? ProgrammingEnvironmentType.NextGen : ProgrammingEnvironmentType.CurrentGen;
            return new ProgrammingEnvironment(type, match.Groups["version"].Value, feed);
        }
    }
}
