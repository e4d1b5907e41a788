using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    /// <summary>
    /// Represents a request to rename an alias.
    /// </summary>
    internal struct AliasRenameRequest : IEquatable<AliasRenameRequest>
    {
        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="oldAlias">The old alias.</param>
        /// <param name="newAlias">The new alias.</param>
        public AliasRenameRequest(string oldAlias, string newAlias)
        {
            // Either alias may be null, and a default instance has both null. Equality and hashing
            // both accept null, so two requests with null aliases compare equal and hash alike.
            OldAlias = oldAlias;
            NewAlias = newAlias;
        }

        /// <summary>
        /// The old alias of this request.
        /// </summary>
        public string OldAlias { get; set; }

        /// <summary>
        /// The new alias of this request.
        /// </summary>
        public string NewAlias { get; set; }

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is AliasRenameRequest a && Equals(a);

        /// <inheritdoc />
        public bool Equals(AliasRenameRequest other) => OldAlias == other.OldAlias && NewAlias == other.NewAlias;

        /// <inheritdoc />
        public override int GetHashCode() => HashCodeHelper.CombineHashCodes(EqualityComparer<string>.Default.GetHashCode(OldAlias), EqualityComparer<string>.Default.GetHashCode(NewAlias));

        /// <summary>
        /// Equality operator on AliasRenameRequest.
        /// </summary>
        /// <param name="left">Left hand side AliasRenameRequest.</param>
        /// <param name="right">Right hand side AliasRenameRequest.</param>
        /// <returns>TRUE if left and right are equal, otherwise FALSE.</returns>
        public static bool operator ==(AliasRenameRequest left, AliasRenameRequest right)
        {
            // Names are compared with string ==, which is ordinal and case-sensitive, so renaming
            // "Speed" to "Rpm" is not equal to renaming "speed" to "Rpm".
            return left.Equals(right);
        }

        /// <summary>
        /// Inequality operator on AliasRenameRequest.
        /// </summary>
        /// <param name="left">Left hand side AliasRenameRequest.</param>
        /// <param name="right">Right hand side AliasRenameRequest.</param>
        /// <returns>TRUE if left and right are not equal, otherwise FALSE.</returns>
        public static bool operator !=(AliasRenameRequest left, AliasRenameRequest right)
        {
            // Defined through == so the two operators never disagree.
            return !(left == right);
        }
    }
}
