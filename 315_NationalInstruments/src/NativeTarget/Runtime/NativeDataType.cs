using System;
using System.Collections.Generic;
using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Holds the native type descriptor and exposes introspections methods.
    /// </summary>
    public sealed class NativeDataType : IDisposable
    {
        private readonly NativeDataLibrary _interopLibrary;

        /// <summary>
        /// Native data type constructor
        /// </summary>
        /// <param name="tdrPointer">the pointer to the native data type descriptor</param>
        /// <param name="interopLibrary">the native library</param>
        public NativeDataType(TdrPointer tdrPointer, NativeDataLibrary interopLibrary)
        {
            _interopLibrary = interopLibrary;
            // This instance owns the descriptor: Dispose or the finalizer deletes it through
            // interopLibrary unless SetTdrToNull is called first.
            TdrPointer = tdrPointer;
        }

        /// <summary>
        /// Native data type descriptor pointer
        /// </summary>
        public TdrPointer TdrPointer { get; private set; }

        /// <summary>
        /// Overrides Object.GetHashCode()
        /// </summary>
        /// <returns>integer hash code</returns>
        public override int GetHashCode()
        {
            // The hash follows the descriptor pointer, so it changes after Dispose or
            // SetTdrToNull; don't keep an instance as a hash key across either call.
            return TdrPointer.GetHashCode();
        }

        /// <summary>
        /// Native data type's destructor
        /// </summary>
        ~NativeDataType()
        {
            // Runs only if Dispose was never called, and still deletes the native descriptor.
            Free();
        }

        /// <summary>
        /// Dispose the object
        /// </summary>
        public void Dispose()
        {
            // Free may run more than once; the null check below makes every call after the first
            // do nothing.
            Free();
            GC.SuppressFinalize(this); // Finalize doesn't need to be called on disposed instance
        }

        // Disposes native resources.
        private void Free()
        {
            // A null descriptor means it was already deleted or released, so there is nothing to
            // free.
            if (!TdrPointer.IsNull())
            {
                _interopLibrary.DeleteNativeType(TdrPointer);
                // Clearing the pointer keeps a later Dispose or finalizer from deleting the same
                // native type a second time.
                TdrPointer = TdrPointer.NullTdr;
            }
        }

        /// <summary>
        /// Explicitly sets Tdr to null. Tdr will not be freed in the dispose method
        /// </summary>
        public void SetTdrToNull()
        {
            // Releases ownership without deleting: the native type is left for whoever else holds
            // the pointer, and Dispose and the finalizer skip it.
            TdrPointer = TdrPointer.NullTdr;
        }

        /// <summary>
        /// Native type code
        /// </summary>
        public NativeTypeCode NativeTypeCode
        {
            get
            {
                // These properties query the native library on every read; nothing is cached on
                // this object.
                return _interopLibrary.GetNativeDataTypeTypeCode(this);
            }
        }

        /// <summary>
        /// Data flavor of a refnum containing a measurement data type.
        /// Returns NotData if this is not a measurement data type.
        /// </summary>
        public NativeDataLibrary.MeasurementDataFlavor MeasurementDataFlavor
        {
            get
            {
                return _interopLibrary.GetMeasurementDataFlavor(this);
            }
        }

        /// <summary>
        /// Array's rank
        /// </summary>
        public int ArrayRank
        {
            get
            {
                return _interopLibrary.GetNativeDataTypeArrayRank(this);
            }
        }

        /// <summary>
        /// Native type name
        /// </summary>
        public string Name
        {
            get
            {
                return _interopLibrary.GetNativeDataTypeName(this);
            }
        }

        /// <summary>
        /// Unique pointer to the native type model
        /// </summary>
        public IntPtr TypeKey
        {
            get
            {
                return _interopLibrary.GetNativeDataTypeKey(this);
            }
        }

        /// <summary>
        /// Native data type's size.
        /// </summary>
        public int Size
        {
            get
            {
                return _interopLibrary.GetNativeDataSize(this);
            }
        }

        /// <summary>
        /// Gets element type of array, subarray or cluster
        /// </summary>
        /// <param name="index">index of the element</param>
        /// <returns>type of element</returns>
        public NativeDataType GetElementType(int index)
        {
            // The index is reinterpreted as unsigned, so a negative index becomes a large one,
            // e.g. -1 becomes 4294967295.
            return _interopLibrary.GetNativeDataTypeElementType(this, (uint)index);
        }

        /// <summary>
        /// Data value reference external
        /// </summary>
        /// <returns>is data value reference external</returns>
        public bool IsDataValueReferenceExternal()
        {
            return _interopLibrary.IsDataValueReferenceExternal(this);
        }

        /// <summary>
        /// Gets copy of this native data type.
        /// </summary>
        /// <returns></returns>
        public NativeDataType Copy()
        {
            return _interopLibrary.CopyNativeDataType(this);
        }

        /// <summary>
        /// Inner array of a subarray native type.
        /// </summary>
        public NativeDataType InternalArrayType
        {
            get
            {
                return _interopLibrary.GetArrayTypeFromSubArrayType(this);
            }
        }

        /// <summary>
        /// Gets names of all enumeration values.
        /// </summary>
        public IEnumerable<string> EnumNames
        {
            get
            {
                return _interopLibrary.GetEnumInfo(this);
            }
        }

        /// <summary>
        /// Gets refnum flavor.
        /// </summary>
        public NativeDataLibrary.RefnumFlavor RefnumFlavor
        {
            get
            {
                return _interopLibrary.GetRefnumFlavor(this);
            }
        }

        /// <summary>
        /// Does type contain typedef
        /// </summary>
        public bool HasTypedef
        {
            get
            {
                return _interopLibrary.HasTypedef(this);
            }
        }

        /// <summary>
        /// Name of typedef
        /// </summary>
        public string TypedefName
        {
            get
            {
                return _interopLibrary.GetTypedefName(this);
            }
        }

        /// <summary>
        /// Gets assembly qualified type name.
        /// </summary>
        public string AssemblyQualifiedName
        {
            get
            {
                return _interopLibrary.GetNativeDataTypeAssemblyQualifiedName(this);
            }
        }

        /// <summary>
        /// Provides runtime naming convention used by the native runtime engine (NAT).
        /// The format is dependent on type specific capabilities and when possible should provide access to the user-managed type name.
        /// </summary>
        public static IJsonSourceBasedTypeInfo RuntimeTypeInfo
        {
            get
            {
                // A new instance is built on every read; it holds no state, so instances are
                // interchangeable.
                return new NativeRuntimeTypeInfo();
            }
        }

        /// <summary>
        /// Custom type info class for the native runtime.
        /// </summary>
        private class NativeRuntimeTypeInfo : IJsonSourceBasedTypeInfo
        {
            public string GetRuntimeName(ValriTor sourceBasedType)
            {
                // Ignores the source type and returns the same empty name for every type.
                return string.Empty;
            }
        }
    }
}
