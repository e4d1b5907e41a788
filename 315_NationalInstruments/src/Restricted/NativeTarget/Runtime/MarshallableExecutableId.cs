/*
 * Value type whose three fields are laid out for exchange with native code: a pointer to a UTF-8
 * name string, a clone number and a context. Name and ToManagedRuntimeId decode the pointer each
 * time they are called, and ToManagedRuntimeId also derives a component name from the decoded
 * string. Equality and hashing compare the raw pointer, not the text it points to.
 */
using System;
using System.Diagnostics;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
    /// <summary>
    /// This structure mimics the sizeof and layout of the C++ structure defined in "ExecutableId.h" since it is difficult to
    /// write mixed-language marshaling instructions.
    /// </summary>
    [DebuggerDisplay("NativeExecutableId: Name={Name}, CloneNumber={CloneNumber}")]
    public struct MarshallableExecutableId : IEquatable<MarshallableExecutableId>
    {
        /// <summary>
        /// Field order and types fix the struct's sequential layout for interop, so reordering,
        /// retyping or adding fields changes what native code reads.
        /// </summary>
        private readonly IntPtr _name;
        private readonly int _cloneNumber;
        private readonly NativeLVContext _context;

        public NativeExecutableId ToManagedRuntimeId()
        {
            string name = Utf8Marshaler.NativeToString(_name);
            string componentName = RuntimeNameHelper.GetComponentNameFromRuntimeString(name);
            return new NativeExecutableId(name, _cloneNumber, _context, componentName);
        }

        public string Name => Utf8Marshaler.NativeToString(_name);
        public int CloneNumber => _cloneNumber;
        public NativeLVContext NativeLVContext => _context;

        #region IEquatable implementation

        /// <inheritdoc />
        public bool Equals(MarshallableExecutableId other)
        {
#pragma warning disable CS0661
            // Two ids whose names hold the same text at different addresses compare unequal,
            // because only the pointer values are compared.
            return other._name == _name && other._cloneNumber == _cloneNumber && other._context == _context;
#pragma warning restore CS0661
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            return obj is MarshallableExecutableId && Equals((MarshallableExecutableId)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Hashes the same three fields that Equals compares, so equal values always get equal
            // hashes.
            return HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(_name.GetHashCode(), _cloneNumber),
                _context.GetHashCode());
        }

        /// <inheritdoc />
        public static bool operator ==(MarshallableExecutableId left, MarshallableExecutableId right)
        {
            return left.Equals(right);
        }

        /// <inheritdoc />
        public static bool operator !=(MarshallableExecutableId left, MarshallableExecutableId right)
        {
            return !left.Equals(right);
        }

        #endregion
    }
}
