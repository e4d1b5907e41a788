using System;
using NationalInstruments.Core.Resources;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A context used with LabVIEW locks to indicate which context these locks are operating under.
    /// </summary>
    public struct LockContext : IEquatable<LockContext>
    {
        /// <summary>
        /// A null value marks a default(LockContext), which is the invalid state.
        /// </summary>
        private readonly int? _contextId;

        internal LockContext(int contextId)
        {
            _contextId = contextId;
        }

        /// <summary>
        /// This throws InvalidOperationException when the context is invalid, so check IsInvalid
        /// first.
        /// </summary>
        internal int ContextId => _contextId.Value;

        /// <summary>
        /// Indicates if this context instance has been initialized.
        /// </summary>
        public bool IsInvalid => !_contextId.HasValue;

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        public bool Equals(LockContext other)
        {
            // Two invalid contexts compare equal to each other, but never equal to any valid
            // context.
            return _contextId == other._contextId;
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is LockContext me)
            {
                return Equals(me);
            }
            return false;
        }

        /// <summary>
        /// Gets the current hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return _contextId.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified <see cref="LockContext"/> instances are considered equal.
        /// </summary>
        public static bool operator ==(LockContext first, LockContext second)
        {
            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether the specified <see cref="LockContext"/> instances are no considered equal.
        /// </summary>
        public static bool operator !=(LockContext first, LockContext second)
        {
            return !first.Equals(second);
        }
    }
}
