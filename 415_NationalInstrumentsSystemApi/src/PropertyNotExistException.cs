/*
 * Exception for a lookup of a tag that is not stored, carrying the tag and the not-exist code. The
 * tag is serialized as an int named TagID, and the protected constructor reads it back under that
 * name.
 */
using System;
using System.Runtime.Serialization;

namespace NationalInstruments.SystemApi {
    [Serializable]
    public class PropertyNotExistException : SysApiException {
        public AttributeTag TagID {
            get { return _tagID; }
        }

        /// <summary>
        /// Built by SysApiException.FromHResult when no tag is known, so TagID keeps its default
        /// value.
        /// </summary>
        internal PropertyNotExistException()
            : base(E_SYSAPI_PROP_NOT_EXIST) {
        }

        internal PropertyNotExistException(AttributeTag tagID)
            : base(E_SYSAPI_PROP_NOT_EXIST) {
            _tagID = tagID;
        }

        #region serialization constructors

        protected PropertyNotExistException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) {
            if (info == null) {
                throw new ArgumentNullException("info");
            }

            _tagID = (AttributeTag) info.GetInt32("TagID");
        }

        #endregion serialization constructors

        #region serialization methods

        public override void GetObjectData(
            SerializationInfo info,
            StreamingContext context) {
            base.GetObjectData(info, context);

            info.AddValue("TagID", (int) _tagID);
        }

        #endregion serialization methods

        private AttributeTag _tagID;
    }
}
