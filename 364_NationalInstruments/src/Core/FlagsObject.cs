using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A set of the flags of a flags enumeration, with the set operations its users need; it converts to and from the
    /// enumeration.
    /// </summary>
    /// <typeparam name="T">The flags enumeration.</typeparam>
    public struct FlagsObject<T> : IEquatable<FlagsObject<T>>
        where T : struct
    {
        private readonly ulong _bits;

        private FlagsObject(ulong bits)
        {
            _bits = bits;
        }

        /// <summary>Gets the empty set.</summary>
        public static FlagsObject<T> None => default(FlagsObject<T>);

        /// <summary>Gets the flags as the enumeration.</summary>
        public T Value => (T)Enum.ToObject(typeof(T), _bits);

        /// <summary>Gets whether no flag is set.</summary>
        public bool IsEmpty => _bits == 0;

        /// <summary>Gets whether all the given flags are set.</summary>
        /// <param name="flags">The flags.</param>
        /// <returns>Whether they are.</returns>
        public bool Has(T flags)
        {
            var bits = ToBits(flags);
            return (_bits & bits) == bits;
        }

        /// <summary>Gets whether any of the given flags is set.</summary>
        /// <param name="flags">The flags.</param>
        /// <returns>Whether one is.</returns>
        public bool HasAny(T flags)
        {
            return (_bits & ToBits(flags)) != 0;
        }

        /// <summary>Gets this set without the given flags.</summary>
        /// <param name="flags">The flags.</param>
        /// <returns>The set.</returns>
        public FlagsObject<T> Except(T flags)
        {
            return new FlagsObject<T>(_bits & ~ToBits(flags));
        }

        /// <summary>Gets this set with the given flags.</summary>
        /// <param name="flags">The flags.</param>
        /// <returns>The set.</returns>
        public FlagsObject<T> Union(T flags)
        {
            return new FlagsObject<T>(_bits | ToBits(flags));
        }

        /// <summary>Converts the enumeration to a set.</summary>
        /// <param name="flags">The flags.</param>
        public static implicit operator FlagsObject<T>(T flags) => new FlagsObject<T>(ToBits(flags));

        /// <summary>Converts a set to the enumeration.</summary>
        /// <param name="flags">The set.</param>
        public static implicit operator T(FlagsObject<T> flags) => flags.Value;

        /// <inheritdoc />
        public bool Equals(FlagsObject<T> other) => _bits == other._bits;

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is FlagsObject<T> other && Equals(other);

        /// <inheritdoc />
        public override int GetHashCode() => _bits.GetHashCode();

        /// <inheritdoc />
        public override string ToString() => Value.ToString();

        /// <summary>Compares two sets.</summary>
        public static bool operator ==(FlagsObject<T> left, FlagsObject<T> right) => left.Equals(right);

        /// <summary>Compares two sets.</summary>
        public static bool operator !=(FlagsObject<T> left, FlagsObject<T> right) => !left.Equals(right);

        private static ulong ToBits(T flags) => Convert.ToUInt64(flags, System.Globalization.CultureInfo.InvariantCulture);
    }
}
