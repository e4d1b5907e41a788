using System;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Class containing information about a Software Feed.
    /// </summary>
    public sealed class SoftwareFeed : IEquatable<SoftwareFeed>
    {
        /// <summary>
        /// Initializes an instance of the <see cref="SoftwareFeed"/> class.
        /// </summary>
        public SoftwareFeed(string feedName, string uri, bool enabled, bool trusted)
        {
            this.Name = feedName;
            this.Uri = uri;
            this.IsEnabled = enabled;
            this.IsTrusted = trusted;
        }

        /// <summary>
        /// Gets the name of the Software Feed.
        /// </summary>
        public string Name { get; internal set; }
        
        /// <summary>
        /// Gets the URI of the Software Feed.
        /// </summary>
        public string Uri { get; internal set; }

        /// <summary>
        /// Gets whether or not the Software Feed is enabled.
        /// </summary>
        public bool IsEnabled { get; internal set; }

        /// <summary>
        /// Gets whether or not to trust this Software Feed.
        /// </summary>
        public bool IsTrusted { get; internal set; }

        /// <summary>
        /// Determines whether the specified <see cref="SoftwareFeed"/> is equal to the current <see cref="SoftwareFeed"/>.
        /// </summary>
        /// <param name="other">The other <see cref="SoftwareFeed"/> to compare.</param>
        /// <returns><c>true</c>  if the specified <see cref="SoftwareFeed"/> is equal to the current <see cref="SoftwareFeed"/></returns>
        public bool Equals(SoftwareFeed other)
        {
            return other != null &&
                           this.Name == other.Name &&
                           this.Uri == other.Uri &&
                           this.IsEnabled == other.IsEnabled &&
                           this.IsTrusted == other.IsTrusted;
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as SoftwareFeed);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return this.Name.GetHashCode();
            }
        }
    }
}
