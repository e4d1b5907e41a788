using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Value containing properties defining a system filter option.
    /// </summary>
    public sealed class SystemFilterOption : IEquatable<SystemFilterOption>
    {
        /// <summary>
        /// Constructs a new <see cref="SystemFilterOption"/> based on the local system.
        /// </summary>
        /// <param name="system">Instance of <see cref="ISystemModelContent"/> to built from.</param>
        /// <returns>A new instance of <see cref="SystemFilterOption"/>.</returns>
        internal static SystemFilterOption FromContent(ISystemModelContent system) => new SystemFilterOption
        {
            Id = DiscoveryUtilities.GetPersistentSystemIdForContent(system),
            Hostname = system.GetValueOrProvidedSymbolDefault(DiscoverySymbols.HardwareAlias),
        };

        /// <summary>
        /// Constructs a new <see cref="SystemFilterOption"/> based on a remote system.
        /// </summary>
        /// <param name="system">Instance of <see cref="IRemoteSystem"/> to built from.</param>
        /// <returns>A new instance of <see cref="SystemFilterOption"/>.</returns>
        internal static SystemFilterOption FromRemoteSystem(IRemoteSystem system) => new SystemFilterOption
        {
            Id = system.PersistentSystemId,
            Hostname = system.Hostname,
        };

        /// <summary>
        /// Gets the persistent system id used for identifying remote systems.
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// Gets the text value that represents the hostname of a remote system.
        /// </summary>
        public string Hostname { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether this filter option should be considered the local system.
        /// </summary>
        /// <remarks>This should only ever be true for one filter entry to keep code paths simple.</remarks>
        public bool IsLocalSystem => Id == "localhost";

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is SystemFilterOption option && Equals(option);

        /// <inheritdoc />
        public bool Equals(SystemFilterOption other) => Id == other?.Id && Hostname == other?.Hostname;

        /// <inheritdoc />
        public override int GetHashCode() => HashCodeHelper.CombineHashCodes(
            Id?.GetHashCode(),
            Hostname?.GetHashCode());

        /// <summary>
        /// Indicates whether two instances of the <see cref="SystemFilterOption"/> class contain identical values.
        /// </summary>
        /// <param name="a">System Filter Option to compare to <paramref name="b"/>.</param>
        /// <param name="b">System Filter Option to compare to <paramref name="a"/>.</param>
        /// <returns>True if all values contained within the <see cref="SystemFilterOption"/> class are identical; otherwise, false</returns>
        public static bool operator ==(SystemFilterOption a, SystemFilterOption b) { return object.Equals(a, b); }

        /// <summary>
        /// Indicates whether two instances of the <see cref="SystemFilterOption"/> class contain different values.
        /// </summary>
        /// <param name="a">System Filter Option to compare to <paramref name="b"/>.</param>
        /// <param name="b">System Filter Option to compare to <paramref name="a"/>.</param>
        /// <returns>True if any value contained within the <see cref="SystemFilterOption"/> class are different; otherwise, false</returns>
        public static bool operator !=(SystemFilterOption a, SystemFilterOption b) { return !object.Equals(a, b); }
    }
}
