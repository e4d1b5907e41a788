using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Core.Web
{
    /// <summary>
    /// Provides services for service entry.
    /// </summary>
    [SuppressMessage("Naming", "CA1716:Identifiers should not match keywords", Justification = "Entry seems appropriate here")]
    public struct ServiceEntry : IEquatable<ServiceEntry>
    {
        /// <summary>
        /// Initializes a new <see cref="ServiceEntry"/> instance.
        /// </summary>
        /// <param name="type">The type of service entry.</param>
        /// <param name="entryName">The name of the service entry.</param>
        public ServiceEntry(ServiceEntryType type, string entryName)
        {
            // Because this is a struct, default(ServiceEntry) has a null EntryName and the default
            // EntryType.
            EntryType = type;
            EntryName = entryName;
        }

        /// <summary>
        /// Gets the type of service entry.
        /// </summary>
        public ServiceEntryType EntryType { get; }

        /// <summary>
        /// Gets the name of the service entry.
        /// </summary>
        public string EntryName { get; }

        /// <summary>
        /// Determines if the instance is the same as <paramref name="other"/>.
        /// </summary>
        /// <param name="other">The instance to compare to this one.</param>
        /// <returns>
        /// <see langword="true"/> if the instances are the same; otherwise, <see langword="false"/>.
        /// </returns>
        public bool Equals(ServiceEntry other)
        {
            // The string == here is ordinal and case-sensitive, and two null names compare equal.
            return (EntryType == other.EntryType) && (EntryName == other.EntryName);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // The null-conditional lets default instances hash without throwing. The hash covers
            // the same two fields as Equals, so equal entries hash alike.
            return HashCodeHelper.CombineHashCodes(EntryType.GetHashCode(), EntryName?.GetHashCode());
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // Null and objects of any other type give false; a boxed ServiceEntry compares by
            // value.
            return (obj is ServiceEntry serviceEntry) && Equals(serviceEntry);
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return $"({EntryType}) {EntryName}";
        }

        /// <summary>
        /// Provides an overrideable mechanism for determining equality among service locator entries.
        /// </summary>
        /// <param name="x">The first item to compare.</param>
        /// <param name="y">The second item to compare.</param>
        /// <returns>Returns <see langword="true"/> if the two entries are equal; otherwise <see langword="false"/>.</returns>
        public static bool operator ==(ServiceEntry x, ServiceEntry y) => x.Equals(y);

        /// <summary>
        /// Provides an overrideable mechanism for determining inequality among service locator entires.
        /// </summary>
        /// <param name="x">The first item to compare.</param>
        /// <param name="y">The second item to compare.</param>
        /// <returns>
        /// Returns <see langword="true"/> if the two entries are not equal otherwise returns
        /// <see langword="false"/>.
        /// </returns>
        public static bool operator !=(ServiceEntry x, ServiceEntry y) => !x.Equals(y);
    }
}
