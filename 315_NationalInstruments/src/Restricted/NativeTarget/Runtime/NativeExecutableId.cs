/*
 * Managed identity of a native executable, made of a name, a clone number, a context and a
 * compiled component name that is never null. The shorter constructor sets the clone number to
 * zero, and any clone number above zero marks a clone. Equality and hashing use all four values,
 * so ids that differ only in component name are distinct.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
    [System.Diagnostics.DebuggerDisplay("{Name}:{CloneNumber}")]
    public struct NativeExecutableId : IEquatable<NativeExecutableId>
    {
        private readonly string _name;
        private readonly int _cloneNumber;
        private readonly NativeLVContext _context;

        public NativeExecutableId(string name, NativeLVContext context, string compiledComponentName)
            : this(name, 0, context, compiledComponentName)
        {
        }

        public NativeExecutableId(string name, int cloneNumber, NativeLVContext context, string compiledComponentName)
        {
            // Only the name goes to the verifier; a null component name is instead stored as an
            // empty string.
            Verifier.VerifyArgumentIsNotNull(name, "name");

            _name = name;
            _cloneNumber = cloneNumber;
            _context = context;
            CompiledComponentName = compiledComponentName ?? String.Empty;
        }

        public string Name => _name;
        public string CompiledComponentName { get; }
        public int CloneNumber => _cloneNumber;
        public bool IsClone => CloneNumber > 0;

        /// <summary>
        /// True only when this id is itself a clone (number above zero), matches other in name,
        /// context and component name, and has a different clone number. For example, Foo:2 is a
        /// clone of Foo:0 and of Foo:1, but Foo:0 is a clone of nothing.
        /// </summary>
        public bool IsCloneOf(NativeExecutableId other)
        {
            return _name == other._name
                && _context == other._context
                && CompiledComponentName == other.CompiledComponentName
                && IsClone
                && _cloneNumber != other._cloneNumber;
        }

        public override string ToString()
        {
            // Component name and context are left out, so distinct ids can print the same text.
            return String.Format("{0}:{1}", Name, CloneNumber);
        }

        #region IEquatable implementation

        /// <inheritdoc />
        public bool Equals(NativeExecutableId other)
        {
#pragma warning disable CS0661
            return String.Equals(_name, other._name)
                   && _cloneNumber == other._cloneNumber
                   && _context.Equals(other._context)
                   && String.Equals(CompiledComponentName, other.CompiledComponentName);
#pragma warning restore CS0661
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            return obj is NativeExecutableId && Equals((NativeExecutableId)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(
                    HashCodeHelper.CombineHashCodes(_name?.GetHashCode(), _cloneNumber),
                    _context.GetHashCode()),
                CompiledComponentName?.GetHashCode());
        }


        /// <inheritdoc />
        public static bool operator ==(NativeExecutableId left, NativeExecutableId right)
        {
            return left.Equals(right);
        }

        /// <inheritdoc />
        public static bool operator !=(NativeExecutableId left, NativeExecutableId right)
        {
            return !left.Equals(right);
        }

        #endregion
    }
}
