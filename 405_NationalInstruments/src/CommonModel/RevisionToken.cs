using System;

namespace NationalInstruments.CommonModel
{
    /// <summary>
    /// A token of the revision of a stored file: two tokens are equal when the file did not change between them.
    /// </summary>
    public sealed class RevisionToken : IEquatable<RevisionToken>
    {
        /// <summary>
        /// The token of a file whose revision is not known; it equals no other token.
        /// </summary>
        public static readonly RevisionToken Invalid = new RevisionToken(null);

        /// <summary>
        /// Creates a token from the text that tells the revision (a modification time, a hash, a version).
        /// </summary>
        /// <param name="value">The text.</param>
        public RevisionToken(string value)
        {
            Value = value;
        }

        /// <summary>Gets the text that tells the revision, or null when it is not known.</summary>
        public string Value { get; }

        /// <summary>Gets whether the revision is known.</summary>
        public bool IsValid => Value != null;

        /// <summary>Gets whether the token stands for no revision (the opposite of <see cref="IsValid"/>).</summary>
        public bool IsInvalid => !IsValid;

        /// <inheritdoc />
        public bool Equals(RevisionToken other)
        {
            return other != null && IsValid && other.IsValid && Value == other.Value;
        }

        /// <inheritdoc />
        public override bool Equals(object obj) => Equals(obj as RevisionToken);

        /// <inheritdoc />
        public override int GetHashCode() => Value?.GetHashCode() ?? 0;

        /// <summary>Whether two tokens tell the same revision (the token of no revision is only itself).</summary>
        public static bool operator ==(RevisionToken left, RevisionToken right) => ReferenceEquals(left, right) || (left is object && left.Equals(right));

        /// <summary>Whether two tokens tell different revisions.</summary>
        public static bool operator !=(RevisionToken left, RevisionToken right) => !(left == right);

        /// <inheritdoc />
        public override string ToString() => Value ?? string.Empty;

        /// <summary>
        /// Reads a token from its text (<see cref="ToString"/>): an empty text is that of the token of no revision.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="token">The token read, or <see cref="Invalid"/>.</param>
        /// <returns>Whether the text was that of a known revision.</returns>
        public static bool TryParse(string text, out RevisionToken token)
        {
            token = string.IsNullOrEmpty(text) ? Invalid : new RevisionToken(text);
            return !string.IsNullOrEmpty(text);
        }
    }
}
