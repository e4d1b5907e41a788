using System;
using NationalInstruments.PackageManagement.Core;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// A feed as the package manager registers it: a name and the location of the feed.
    /// </summary>
    public sealed class FeedConfiguration : IEquatable<FeedConfiguration>
    {
        /// <summary>
        /// The feed of a dependency whose feed is not known.
        /// </summary>
        public static FeedConfiguration EmptyFeedConfiguration { get; } = new FeedConfiguration(string.Empty, string.Empty);

        /// <summary>
        /// Creates a feed configuration from its name and location.
        /// </summary>
        public FeedConfiguration(string name, string uri)
        {
            Name = name ?? string.Empty;
            Uri = uri ?? string.Empty;
        }

        internal FeedConfiguration(NIPkgFeedConfiguration feedConfiguration)
            : this(feedConfiguration.Name, feedConfiguration.Uri)
        {
        }

        /// <summary>Gets the feed's name.</summary>
        public string Name { get; }

        /// <summary>Gets the feed's location (a folder or a URL).</summary>
        public string Uri { get; }

        /// <inheritdoc/>
        public bool Equals(FeedConfiguration other)
        {
            return !(other is null) && Name == other.Name && Uri == other.Uri;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj) => Equals(obj as FeedConfiguration);

        /// <inheritdoc/>
        public override int GetHashCode() => Name.GetHashCode() ^ Uri.GetHashCode();

        /// <inheritdoc/>
        public override string ToString() => Name + " (" + Uri + ")";
    }
}
