using System;
using System.Globalization;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Provides a means to identify process boundaries in native units. 
    /// Wraps a native handle so that contexts can be compared and used as keys for resource accounting.
    /// </summary>    
    [Serializable]
    public struct NativeLVContext : IEquatable<NativeLVContext>
    {
        /// <summary>
        /// The default value of this struct has a zero handle and therefore equals NullContext.
        /// </summary>
        private readonly IntPtr _value;

        /// <summary>
        /// Returns a NativeLVContext with a null context.
        /// </summary>
        public static readonly NativeLVContext NullContext = new NativeLVContext(IntPtr.Zero);
        
        /// <summary>
        /// Returns a NativeLVContext with a remote context.
        /// </summary>
        public static readonly NativeLVContext RemoteContext = new NativeLVContext(new IntPtr(1));
        
        /// <summary>
        /// The underlying handle of this context. Think of it as a handle to an unknown type of
        /// non-primitive. It is not available for the remote context. The intended benefit
        /// of this type is in the Equals and GetHashCode implementation so that we can do
        /// type based resource accounting.
        /// </summary>
        /// <returns>IntPtr to the value</returns>
        public IntPtr Value 
        {
            get 
            {
                // Remote is identified only by the handle value 1, so any context built from new
                // IntPtr(1) also throws here rather than returning the handle.
                if (IsRemote())
                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "We should not be querying the value of NativeLVContext in remote cases."));
                return _value;
            }
        }

        /// <summary>
        /// The handle is stored unchecked, so zero yields a null context and one yields a remote
        /// context.
        /// </summary>
        public NativeLVContext(IntPtr value)
        {
            _value = value;
        }

        public bool IsNull()
        {
            return this == NullContext;
        }

        public bool IsRemote()
        {
            return this == RemoteContext;
        }

        public bool Equals(NativeLVContext other)
        {
            // Equality depends only on the handle value, which lets contexts serve as dictionary
            // keys for resource accounting.
            return _value.Equals(other._value);
        }

        public override int GetHashCode()
        {
            // This hashes the same field that Equals compares, so equal contexts always hash
            // alike.
            return _value.GetHashCode();
        }

        public static bool operator ==(NativeLVContext left, NativeLVContext right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(NativeLVContext left, NativeLVContext right)
        {
            return !left.Equals(right);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // A null argument or a boxed value of another type compares unequal.
            return (obj is NativeLVContext) && Equals((NativeLVContext)obj);
        }
    }
}
