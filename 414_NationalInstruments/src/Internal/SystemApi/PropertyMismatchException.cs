using System;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Exception produced by SystemAPI when a type mismatch to an attribute tag occurs
    /// </summary>
    public class PropertyMismatchException : SysApiException
    {
        /// <summary>
        /// Unknown/Unknown means the mismatch came from a status code, not from a typed cast, so no
        /// type details are available.
        /// </summary>
        private PropertyType _existingType;
        private PropertyType _requestedType;

        internal PropertyMismatchException() : this(PropertyType.Unknown, PropertyType.Unknown)
        {
        }

        /// <summary>
        /// The error code is fixed to E_SYSAPI_PROP_MISMATCH, so ErrorCode matches what FromHResult
        /// maps to this type.
        /// </summary>
        internal PropertyMismatchException(PropertyType existingType, PropertyType requestedType)
            : base(SysApiException.E_SYSAPI_PROP_MISMATCH)
        {
            _existingType = existingType;
            _requestedType = requestedType;
        }

        /// <summary>
        /// Existing SysAPI type
        /// </summary>
        public PropertyType ExistingType
        {
            get { return _existingType; }
        }

        /// <summary>
        /// Requested type that the property is being changed/accessed with
        /// </summary>
        public PropertyType RequestedType
        {
            get { return _requestedType; }
        }
    }
}
