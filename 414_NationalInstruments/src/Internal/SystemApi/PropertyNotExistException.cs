using System;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Exception produced by SystemAPI when an attempted query is made to a 
    /// property that does not exist
    /// </summary>
    public class PropertyNotExistException : SysApiException
    {
        /// <summary>
        /// Left at default(AttributeTag) when built from a bare status code by FromHResult, so
        /// TagID is meaningful only when thrown by PropertyBag.
        /// </summary>
        private AttributeTag _tagID;

        internal PropertyNotExistException()
            : base(SysApiException.E_SYSAPI_PROP_NOT_EXIST)
        {
        }

        internal PropertyNotExistException(AttributeTag tagID)
            : base(SysApiException.E_SYSAPI_PROP_NOT_EXIST)
        {
            _tagID = tagID;
        }

        /// <summary>
        /// Attribute tag ID
        /// </summary>
        public AttributeTag TagID
        {
            get { return _tagID; }
        }
    }
}
