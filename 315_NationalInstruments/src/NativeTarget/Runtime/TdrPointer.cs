using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Represents a pointer to unmanaged type data.
    /// </summary>
    public struct TdrPointer : IEquatable<TdrPointer>
    {
        /// <summary>
        /// The only field; equality, hashing and the string form all derive from it.
        /// default(TdrPointer) holds IntPtr.Zero and therefore equals NullTdr.
        /// </summary>
        private readonly IntPtr _tdrPointer;

        private TdrPointer(IntPtr tdrPointer)
        {
            _tdrPointer = tdrPointer;
        }

        /// <summary>
        /// Represents an TDR that does not point to anything.
        /// </summary>
        public static readonly TdrPointer NullTdr = new TdrPointer(IntPtr.Zero);

        /// <summary>
        /// Returns true if this <see cref="TdrPointer"/> refers is a <see cref="NullTdr"/> instance; otherwise false.
        /// </summary>
        /// <returns>True if this <see cref="TdrPointer"/> refers is a <see cref="NullTdr"/> instance; otherwise false.</returns>
        public bool IsNull()
        {
            // Compares against IntPtr.Zero, so default(TdrPointer) also counts as null.
            return this == NullTdr;
        }

        /// <summary>
        /// Returns the string representation of this <see cref="TdrPointer"/>.
        /// </summary>
        /// <returns>The string representation of this <see cref="TdrPointer"/>.</returns>
        public override string ToString()
        {
            // Prints the address in decimal, for example 4096 rather than 0x1000.
            return _tdrPointer.ToInt64().ToString(CultureInfo.InvariantCulture);
        }

        #region IEquatable Implementation

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">The object to compare to.</param>
        /// <returns><c>true</c> If the instances are equal; otherwise, <c>false</c>.</returns>
        public bool Equals(TdrPointer other)
        {
            // Delegates to operator ==, which compares raw addresses. Equals(object) and != use
            // the same comparison, so all three always agree.
            return this == other;
        }

        /// <summary>
        /// Returns whether this object is equal to the other object. 
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns><c>true</c> If the instances are equal; otherwise, <c>false</c>.</returns>
        public override bool Equals(object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            return (obj is TdrPointer pointer) && this.Equals(pointer);
        }

        /// <summary>
        /// Returns an integer to be used in hash-based collections.
        /// </summary>
        /// <returns>An integer to be used in hash-based collections.</returns>
        public override int GetHashCode()
        {
            // Equal pointers always hash equally because the hash comes from the same address.
            return _tdrPointer.GetHashCode();
        }

        #endregion

        #region Local Operator Overload

        /// <summary>
        /// Returns whether the left <see cref="TdrPointer"/> is equal to the right <see cref="TdrPointer"/>.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns><c>true</c> If the instances are equal; otherwise, <c>false</c>.</returns>
        public static bool operator ==(TdrPointer left, TdrPointer right)
        {
            return left._tdrPointer == right._tdrPointer;
        }

        /// <summary>
        /// Returns whether the left <see cref="TdrPointer"/> is not equal to the right <see cref="TdrPointer"/>.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns><c>false</c> If the instances are not equal; otherwise, <c>true</c>.</returns>
        public static bool operator !=(TdrPointer left, TdrPointer right)
        {
            return !(left == right);
        }

        #endregion
    }
}
