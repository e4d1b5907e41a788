using System;
using NationalInstruments.Core;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// The memory module data.
    /// </summary>
    public sealed class MemoryModuleData : IEquatable<MemoryModuleData>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryModuleData"/> class.
        /// </summary>
        /// <param name="location">
        /// The location of the memory module.
        /// </param>
        /// <param name="name">
        /// The name of the memory module.
        /// </param>
        /// <param name="capacity">
        /// The capacity of the memory module.
        /// </param>
        public MemoryModuleData(string location, string name, long capacity)
        {
            // Immutable value record, so the hash stays stable while the object sits in a hash
            // set.
            Location = location;
            Name = name;
            Capacity = capacity;
        }

        /// <summary>
        /// Gets the location of the memory module.
        /// </summary>
        public string Location { get; }

        /// <summary>
        /// Gets the name of the memory module.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the capacity of the memory module.
        /// </summary>
        public long Capacity { get; }

        /// <inheritdoc cref="object.Equals(object)" />
        public bool Equals(MemoryModuleData other)
        {
            // A null argument compares unequal instead of throwing.
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // All three fields must match, which keeps this consistent with GetHashCode.
            return Location == other.Location && Name == other.Name && Capacity == other.Capacity;
        }

        /// <inheritdoc cref="object.GetHashCode()" />
        public override int GetHashCode()
        {
            // Throws if Location or Name is null, because both are dereferenced here.
            return HashCodeHelper.CombineHashCodes(Location.GetHashCode(), Name.GetHashCode(), Capacity.GetHashCode());
        }
    }
}
