using NationalInstruments.CommonModel;
using System;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// Represents a unique combination of revision token and Uri.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "I don't see a reason for comparison other than equality")]
    [Serializable]
    internal struct RevisionTokenAndUri : IEquatable<RevisionTokenAndUri>
    {
        /// <summary>
        /// Gets the revision token.
        /// </summary>
        /// <value>
        /// The revision token.
        /// </value>
        public RevisionToken RevisionToken { get; }
        /// <summary>
        /// Gets the URI.
        /// </summary>
        /// <value>
        /// The URI.
        /// </value>
        public Uri Uri { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RevisionTokenAndUri"/> struct with the parameters given.
        /// </summary>
        /// <param name="revisionToken">The revision token.</param>
        /// <param name="uri">The URI.</param>
        public RevisionTokenAndUri(RevisionToken revisionToken, Uri uri)
            : this()
        {
            // RevisionToken is a property, not a field, so equality below goes through its ==
            // operator.
            RevisionToken = revisionToken;
            Uri = uri;
        }

        /// <summary>
        /// Creates a new RevisionTokenAndUri given an envoy name and a getRevisionToken objects, with the parameters given.
        /// </summary>
        /// <param name="name">The CompilableEnvoyName.</param>
        /// <param name="getRevisionToken">The GetRevisionTokenFunction.</param>
        /// <returns>The created RevisionTokenAndUri object.</returns>
        public static RevisionTokenAndUri Create(CompilableEnvoyName name, GetRevisionTokenFunction getRevisionToken)
        {
            Uri sourceFileUri = null;
            // getRevisionToken sets sourceFileUri through its ref parameter. The argument
            // expression is evaluated first, so the Uri passed in is the one just written.
            return new RevisionTokenAndUri(getRevisionToken(name, ref sourceFileUri), sourceFileUri);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public bool Equals(RevisionTokenAndUri other)
        {
            // Uri is compared with ==, which for System.Uri is value equality, and two null Uris
            // match.
            if (Uri != other.Uri)
            {
                return false;
            }

            if (RevisionToken == other.RevisionToken) //compare using == not .Equals because of RevisionToken.Invalid
            {
                return true;
            }

            // Any two invalid tokens count as equal, whatever their other contents.
            return RevisionToken.IsInvalid && other.RevisionToken.IsInvalid;
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return obj is RevisionTokenAndUri && Equals((RevisionTokenAndUri)obj);
        }

        /// <summary>
        /// Implements the ==
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns>Boolean</returns>
        public static bool operator ==(RevisionTokenAndUri first, RevisionTokenAndUri second)
        {
            return first.Equals(second);
        }

        /// <summary>
        /// Implements the !=
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns>Boolean</returns>
        public static bool operator !=(RevisionTokenAndUri first, RevisionTokenAndUri second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // Hashing RevisionToken directly could give two invalid tokens different hashes even
            // though Equals treats them as equal.
            return HashCodeHelper.CombineHashCodes(Uri?.GetHashCode(), RevisionToken.GetHashCode());
        }
    }
}
