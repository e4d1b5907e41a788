using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Runtime;
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Represents a marshaled ActiveX class property information OMID.
    /// The current implementation is compatible with the existing node support and that means
    /// that properties that are CLR unsafe may be exposed.
    /// </summary>
    internal sealed class PropertyInformation : IDisposable
    {
        private PropertyStruct _propertyStruct;
        private NativeDataType _nativePropertyType;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyInformation"/> class.
        /// </summary>
        /// <param name="propertyInfoStructPointer">Pointer to the unmanaged property OMID structure.</param>
        internal PropertyInformation(IntPtr propertyInfoStructPointer)
        {
            _propertyStruct = propertyInfoStructPointer.GetMarshaledStruct<PropertyStruct>();
            // The property's TDR is wrapped at construction, so _nativePropertyType exists from
            // here until Dispose.
            _nativePropertyType = new NativeDataType(_propertyStruct.PropertyTdr, NativeCompilerLibrary.Instance);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="PropertyInformation" /> class.
        /// </summary>
        ~PropertyInformation()
        {
            Dispose(false);
        }

        /// <summary>
        /// Gets the field access policy for this property
        /// </summary>
        internal NIFieldAccessPolicies ReadWritePolicy
        {
            // Converted on every read. An unexpected policy is logged and read as ReadWrite.
            get { return GetFieldAccessPolicyFromMarshalledAccessPolicy(_propertyStruct.ReadWritePolicy); }
        }

        /// <summary>
        /// Gets the flags of this property.
        /// </summary>
        /// <value>The property flags.</value>
        internal int Flags
        {
            // A raw bit set. IsPropertyOfEnumType tests a single bit of it.
            get { return _propertyStruct.Flags; }
        }

        /// <summary>
        /// Gets the marshaled TDR that represents the property data type.
        /// </summary>
        /// <value>TDRPointer returned by the native side.</value>
        internal TdrPointer PropertyTdr
        {
            get { return _propertyStruct.PropertyTdr; }
        }

        /// <summary>
        /// Gets the description of the property.
        /// </summary>
        /// <value>Description of the property.</value>
        internal string HelpDescription
        {
            get { return Marshal.PtrToStringAnsi(_propertyStruct.HelpDescription); }
        }

        /// <summary>
        /// Gets the unlocalized ActiveX or block diagram data name.
        /// </summary>
        /// <value>The name of the data.</value>
        internal string DataName
        {
            get { return Marshal.PtrToStringAnsi(_propertyStruct.DataName); }
        }

        /// <summary>
        /// Gets the short localized name of this property.
        /// </summary>
        /// <value>The short localized name for this property.</value>
        internal string ShortName
        {
            get { return Marshal.PtrToStringAnsi(_propertyStruct.ShortName); }
        }

        /// <summary>
        /// Gets the long localized name of the property.
        /// </summary>
        /// <value>The localized long name of the property.</value>
        internal string LongName
        {
            get { return Marshal.PtrToStringAnsi(_propertyStruct.LongName); }
        }

        /// <summary>
        /// Implements the IDisposable interface.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Converts TLBIMPORT policy to Field Access Policy
        /// </summary>
        /// <param name="accessPolicy">TLBIMPORT property access policy</param>
        /// <returns>Field access policy of this property</returns>
        private NIFieldAccessPolicies GetFieldAccessPolicyFromMarshalledAccessPolicy(PropertyAccessPolicy accessPolicy)
        {
            // ReadWrite is also the result for any unknown policy, after the error is logged.
            // Callers never get an exception here.
            NIFieldAccessPolicies fieldAccessPolicy = NIFieldAccessPolicies.ReadWrite;

            switch (accessPolicy)
            {
                case PropertyAccessPolicy.ReadWrite:
                    fieldAccessPolicy = NIFieldAccessPolicies.ReadWrite;
                    break;
                case PropertyAccessPolicy.Read:
                    fieldAccessPolicy = NIFieldAccessPolicies.ReadOnly;
                    break;
                case PropertyAccessPolicy.Write:
                    fieldAccessPolicy = NIFieldAccessPolicies.WriteOnly;
                    break;
                default:
                    // Logging does not stop the call; fieldAccessPolicy keeps its ReadWrite
                    // default.
                    Log.ReportErrorInternal(1425566163u, "The ReadWrite access policy can only be Read, Write or ReadWrite.");
                    break;
            }

            return fieldAccessPolicy;
        }

        /// <summary>
        /// Implements IDisposable. Called internally.
        /// </summary>
        /// <param name="isDispose"><see langword="true"/> if called from a Dispose method, <see langword="false"/> if called from a finalizer.</param>
        private void Dispose(bool isDispose)
        {
            // Only an explicit Dispose disposes the wrapped type. From the finalizer the reference
            // is just dropped.
            if (isDispose && _nativePropertyType != null)
            {
                _nativePropertyType.Dispose();
            }

            _nativePropertyType = null;

            // Free marshaled unmanaged memory
            MarshalingHelper.FreeComAllocationAndSetToZero(ref _propertyStruct.HelpDescription);
            MarshalingHelper.FreeComAllocationAndSetToZero(ref _propertyStruct.DataName);
            MarshalingHelper.FreeComAllocationAndSetToZero(ref _propertyStruct.LongName);
            // Only the four name and description strings are freed by this method.
            MarshalingHelper.FreeComAllocationAndSetToZero(ref _propertyStruct.ShortName);
        }
    }
}
