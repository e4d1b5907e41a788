using System;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// A help class to help us look up duplications based on an identifier with a NameScopeIdentifier interface.
    /// </summary>
    internal abstract class NameScopeIdentifier : IEquatable<NameScopeIdentifier>
    {
        /// <summary>
        /// Determines if this <see cref="NameScopeIdentifier"/> is equal to another.
        /// </summary>
        /// <param name="other">The <see cref="NameScopeIdentifier"/> to compare with this one.</param>
        /// <returns><c>true</c> if the two <see cref="NameScopeIdentifier"/> are equal, otherwise <c>false</c>.</returns>
        public abstract bool Equals(NameScopeIdentifier other);
    }
}
