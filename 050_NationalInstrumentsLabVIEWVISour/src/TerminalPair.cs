using System;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// This struct is used to model outer-inner border node terminal patterns.
    /// </summary>
    public struct TerminalPair
    {
        /// <summary>
        /// Gets or sets the outer border node terminal.
        /// </summary>
        /// <value>The outer border node terminal.</value>
        public BorderNodeTerminal Outer { get; set; }

        /// <summary>
        /// Gets or sets the inner border node terminal.
        /// </summary>
        /// <value>The inner border node terminal.</value>
        public BorderNodeTerminal Inner { get; set; }

        /// <summary>
        /// Compares this structure to another and determines if they are equivalent.
        /// </summary>
        /// <param name="other">Another <see cref="TerminalPair"/>.</param>
        /// <returns>true if the terminals have equal inner and outer BorderNodeTerminals.</returns>
        public bool Equals(TerminalPair other)
        {
            // Compares the terminals with BorderNodeTerminal's ==. A default pair, with both
            // terminals null, equals any other pair whose terminals are both null.
            return other.Outer == Outer && other.Inner == Inner;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (obj is TerminalPair)
            {
                return Equals((TerminalPair)obj);
            }
            // Any object that is not a TerminalPair, null included, falls to ValueType.Equals,
            // which returns false for a different type.
            return base.Equals(obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified <see cref="TerminalPair"/> objects are equal.
        /// </summary>
        /// <param name="x">The first <see cref="TerminalPair"/>, or <see langword="null" />.</param>
        /// <param name="y">The second <see cref="TerminalPair"/>, or <see langword="null" />.</param>
        /// <returns>
        /// <see langword="true" /> if both <see cref="TerminalPair"/> objects are equal; otherwise, <see langword="false" />.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        public static bool operator ==(TerminalPair x, TerminalPair y)
        {
            // Both operators delegate to Equals(TerminalPair), so all three comparisons always
            // agree.
            return x.Equals(y);
        }

        /// <summary>
        /// Determines whether the specified <see cref="TerminalPair"/> objects are not equal.
        /// </summary>
        /// <param name="x">The first <see cref="TerminalPair"/>, or <see langword="null" />.</param>
        /// <param name="y">The second <see cref="TerminalPair"/>, or <see langword="null" />.</param>
        /// <returns>
        /// <see langword="true" /> if both <see cref="TerminalPair"/> objects are not equal; otherwise, <see langword="false" />.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
        public static bool operator !=(TerminalPair x, TerminalPair y)
        {
            return !x.Equals(y);
        }
    }
}
