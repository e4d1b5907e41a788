using System;
using System.Globalization;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Immutable data object which encapsulates the result of GetScopeOfSelection in the SyntaxEditorView.
    /// </summary>
    public struct ScopeBoundsData : IEquatable<ScopeBoundsData>
    {
        /// <summary>
        /// Returns the instance for which <see cref="Found"/> is false. Always use this instance for such results.
        /// </summary>
        public static readonly ScopeBoundsData NoScope = new ScopeBoundsData(false, -1, -1);

        private readonly bool _found;
        private readonly int _openOffset;
        private readonly int _closeOffset;

        /// <summary>
        /// Creates an instance.
        /// </summary>
        /// <param name="found">True if the scope was found.</param>
        /// <param name="openOffset">The offset at which the scope opens (the offset of 'if' in 'if (x){}' or the offset of '{'.</param>
        /// <param name="closeOffset">The offset at just past the closing scope boundary.</param>
        public ScopeBoundsData(bool found, int openOffset, int closeOffset)
        {
            _found = found;
            // When not found, both offsets are forced to -1 whatever was passed. Every not-found
            // instance built this way therefore equals NoScope.
            _openOffset = _found ? openOffset : -1;
            _closeOffset = _found ? closeOffset : -1;
        }

        /// <summary>
        /// True if a scope was found.
        /// </summary>
        public bool Found
        {
            get
            {
                return _found;
            }
        }

        /// <summary>
        /// The offset at which the scope opens (the offset of 'if' in 'if (x){}' or the offset of '{'. -1 when <see cref="Found"/> is false.
        /// </summary>
        public int OpenOffset
        {
            get
            {
                return _openOffset;
            }
        }

        /// <summary>
        /// The offset at just past the closing scope boundary. -1 when <see cref="Found"/> is false.
        /// </summary>
        public int CloseOffset
        {
            get
            {
                return _closeOffset;
            }
        }

        /// <inheritdoc/>
        public bool Equals(ScopeBoundsData other)
        {
            return this == other;
        }

        /// <summary>
        /// Overloads ==.
        /// </summary>
        public static bool operator ==(ScopeBoundsData left, ScopeBoundsData right)
        {
            // Compares all three fields. Because of the constructor rule, two constructed
            // not-found values always compare equal.
            return (left.Found == right.Found) && (left.OpenOffset == right.OpenOffset) && (left.CloseOffset == right.CloseOffset);
        }

        /// <summary>
        /// Overloads !=.
        /// </summary>
        public static bool operator !=(ScopeBoundsData left, ScopeBoundsData right)
        {
            return !(left == right);
        }

        /// <inherit/>
        public override bool Equals(object obj)
        {
            return obj is ScopeBoundsData && Equals((ScopeBoundsData)obj);
        }

        /// <inherit/>
        public override int GetHashCode()
        {
            // Combines the same three fields that == compares, multiplying by 37 at each step, so
            // equal values hash equally.
            return (((((unchecked(17 * 37) + Found.GetHashCode()) * 37) + OpenOffset.GetHashCode()) * 37) + CloseOffset.GetHashCode());
        }

        /// <inherit/>
        public override string ToString()
        {
            if (Found == false)
            {
                return "No Scope"; // Don't localize to avoid reader issues.
            }
            // A found scope prints, for example, as "Open:4 Close:12".
            return string.Format(CultureInfo.CurrentCulture, "Open:{0} Close:{1}", OpenOffset, CloseOffset);
        }
    }
}
