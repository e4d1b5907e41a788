using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents a discovery address that can be used for looking up content
    /// in the <see cref="IDiscoveryCatalog"/>.
    /// </summary>
    [StableApi]
    public sealed class DiscoveryAddress
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DiscoveryAddress"/> class.
        /// </summary>
        public DiscoveryAddress(string systemUniqueName, string itemUniqueName)
        {
            // These are asserts, not throws. A failing argument is logged and the constructor
            // still builds the address, and a null system id would then throw on the Contains
            // call.
            Log.Assert(
                247950854,
                !string.IsNullOrWhiteSpace(systemUniqueName),
                "The persistent system ID cannot be empty or blank");
            // The system id must not contain ':' because ToString joins the two parts with the
            // first ':' as separator; the item name may contain ':'.
            Log.Assert(
                2842025191,
                !systemUniqueName.Contains(":"),
                "The persistent system ID cannot contain a ':' character");
            Log.Assert(
                3945335633,
                !string.IsNullOrWhiteSpace(itemUniqueName),
                "The item name cannot be empty or blank");

            PersistentSystemId = systemUniqueName;
            ItemUniqueName = itemUniqueName;
        }

        /// <summary>
        /// Gets the persistent system ID.
        /// </summary>
        public string PersistentSystemId { get; }

        /// <summary>
        /// Gets the item's unique name.
        /// </summary>
        public string ItemUniqueName { get; }

        /// <inheritDoc/>
        public override bool Equals(object obj)
        {
            // Equality is ordinal and case-sensitive on both parts, and matches the hash code
            // below.
            if (obj is DiscoveryAddress other)
            {
                return
                   PersistentSystemId.Equals(other.PersistentSystemId) &&
                   ItemUniqueName.Equals(other.ItemUniqueName);
            }

            return false;
        }

        /// <inheritDoc/>
        public override int GetHashCode()
        {
            return HashCodeHelper.CombineHashCodes(
                PersistentSystemId.GetHashCode(),
                ItemUniqueName.GetHashCode());
        }

        /// <summary>
        /// Gets the serializer used to serialize a discovery address.
        /// </summary>
        public static IElementPropertySerializer Serializer => DiscoveryAddressSerializer.Instance;

        /// <summary>
        /// Convert the discovery address into a parsable string.
        /// </summary>
        /// <returns>The serialized DiscoveryAddress</returns>
        public override string ToString()
        {
            // Produces "sys:item"; for example "A" and "x:y" give "A:x:y", which TryParse splits
            // back into "A" and "x:y".
            return PersistentSystemId + ":" + ItemUniqueName;
        }

        /// <summary>
        /// Instantiate a new DiscoveryAddress based on the provided serialized discovery address.
        /// </summary>
        /// <param name="serialized">Formatted string to serialize to DiscoveryAddress.</param>
        /// <returns>New DiscoveryAddress.</returns>
        public static DiscoveryAddress Parse(string serialized)
        {
            if (!TryParse(serialized, out var discoveryAddress))
            {
                throw new FormatException("Serialized string must be of the form systemName:itemName");
            }

            return discoveryAddress;
        }

        /// <summary>
        /// Attempts to parse a discovery address from a string.
        /// </summary>
        /// <param name="serialized">String to parse as a discovery address.</param>
        /// <param name="discoveryAddress">The resulting discovery address.</param>
        /// <returns>True if the discovery address was successfully parsed.</returns>
        public static bool TryParse(string serialized, out DiscoveryAddress discoveryAddress)
        {
            // Splitting at most twice means only the first ':' is a separator. A null string
            // throws here rather than returning false.
            var discoInfo = serialized.Split(new char[] { ':' }, 2);
            // A string with no ':' gives a single part and fails. Empty parts such as ":x" pass
            // this check and reach the constructor asserts.
            if (discoInfo.Length != 2)
            {
                discoveryAddress = null;
                return false;
            }

            discoveryAddress = new DiscoveryAddress(discoInfo[0], discoInfo[1]);
            return true;
        }
    }
}
