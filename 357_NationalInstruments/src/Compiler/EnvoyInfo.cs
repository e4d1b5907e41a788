using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using System;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// The information about envoys - type signature and name.
    /// </summary>
    public readonly struct EnvoyInfo : IEquatable<EnvoyInfo>
    {
        /// <summary>
        /// Type signature of the envoy.
        /// </summary>
        public ValriTor Signature { get; }

        /// <summary>
        /// Name of the envoy.
        /// </summary>
        public CompilableEnvoyName Name { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvoyInfo"/> structure
        /// using the provided type signature and the name of the envoy.
        /// </summary>
        public EnvoyInfo(ValriTor signature, CompilableEnvoyName name)
        {
            Signature = signature;
            Name = name;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // A boxed value of any other type, or null, compares unequal.
            return obj is EnvoyInfo && Equals((EnvoyInfo)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Both fields feed the hash, matching the two-field equality below, so equal values
            // always hash alike.
            return HashCodeHelper.CombineHashCodes(Signature.GetHashCode(), Name.GetHashCode());
        }

        /// <inheritdoc />
        public bool Equals(EnvoyInfo other)
        {
            // Equality is by value on both the signature and the name.
            return Signature == other.Signature &&
                   Name == other.Name;
        }

        /// <summary>
        /// Compares two given EnvoyInfo.
        /// </summary>
        /// <param name="left">The first instance of EnvoyInfo.</param>
        /// <param name="right">The second instance of EnvoyInfo.</param>
        public static bool operator ==(EnvoyInfo left, EnvoyInfo right)
        {
            // Both operators go through Equals, so they can never disagree with it.
            return left.Equals(right);
        }

        /// <summary>
        /// Checks whether the given instances of EnvoyInfo are not equal.
        /// </summary>
        /// <param name="left">The first instance of EnvoyInfo.</param>
        /// <param name="right">The second instance of EnvoyInfo.</param>
        public static bool operator !=(EnvoyInfo left, EnvoyInfo right)
        {
            return !left.Equals(right);
        }
    }
}
