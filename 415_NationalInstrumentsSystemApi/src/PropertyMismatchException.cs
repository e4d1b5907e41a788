/*
 * Exception for a SysProperty conversion or write whose type does not fit, carrying both
 * PropertyType values and the mismatch code from SysApiException. Both types survive
 * serialization: GetObjectData writes them as ints under ExistingType and RequestedType, and the
 * protected constructor reads the same names back, so the two must stay in step.
 */
using System;
using System.Runtime.Serialization;

namespace NationalInstruments.SystemApi {
    [Serializable]
    public class PropertyMismatchException : SysApiException {
        public PropertyType ExistingType {
            get { return _existingType; }
        }

        public PropertyType RequestedType {
            get { return _requestedType; }
        }

        /// <summary>
        /// Used by SysApiException.FromHResult, where only the code is known, so both types are
        /// Unknown.
        /// </summary>
        internal PropertyMismatchException()
            : this(PropertyType.Unknown, PropertyType.Unknown) {
        }

        internal PropertyMismatchException(
            PropertyType existingType,
            PropertyType requestedType)
            : base(E_SYSAPI_PROP_MISMATCH) {
            _existingType = existingType;
            _requestedType = requestedType;
        }

        #region serialization constructors

        protected PropertyMismatchException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) {
            if (info == null) {
                throw new ArgumentNullException("info");
            }

            _existingType = (PropertyType) info.GetInt32("ExistingType");
            _requestedType = (PropertyType) info.GetInt32("RequestedType");
        }

        #endregion serialization constructors

        #region serialization methods

        public override void GetObjectData(
            SerializationInfo info,
            StreamingContext context) {
            base.GetObjectData(info, context);

            info.AddValue("ExistingType", (int) _existingType);
            info.AddValue("RequestedType", (int) _requestedType);
        }

        #endregion serialization methods

        private PropertyType _existingType;
        private PropertyType _requestedType;
    }
}
