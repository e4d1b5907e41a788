/*
 * Base exception for system API failures, identified by a numeric code that ErrorCode reads from
 * Exception.HResult. The constants name the codes, and FromHResult maps a code to the most
 * specific exception type: the property mismatch and not-exist codes get their own subclasses, and
 * every other code gets this base type. Constructors are internal, so outside code gets instances
 * from FromHResult or by catching them.
 */
using System;
using System.Runtime.Serialization;

namespace NationalInstruments.SystemApi {
    [Serializable]
    public class SysApiException : Exception {
        /// <summary>
        /// Success codes are zero or positive, while every E_ code below has the top bit set and is
        /// negative as an int.
        /// </summary>
        public const int S_OK = 0;
        public const int S_FALSE = 1;

        /// <summary>
        /// unchecked is needed because these hex literals exceed int.MaxValue; the cast keeps the
        /// bit pattern, so 0x80004005 becomes -2147467259.
        /// </summary>
        public const int E_SYSAPI_NOTIMPL = unchecked((int) 0x80004001);
        public const int E_SYSAPI_POINTER = unchecked((int) 0x80004003);
        public const int E_SYSAPI_FAIL = unchecked((int) 0x80004005);
        public const int E_SYSAPI_TIMEOUT = unchecked((int) 0x80040420);
        /// <summary>
        /// FromHResult switches on these two values, so changing them changes which subclass it
        /// builds.
        /// </summary>
        public const int E_SYSAPI_PROP_MISMATCH = unchecked((int) 0x80040370);
        public const int E_SYSAPI_PROP_NOT_EXIST = unchecked((int) 0x80040371);
        public const int E_SYSAPI_URI_ILLEGAL_SYNTAX = unchecked((int) 0x80040372);
        public const int E_SYSAPI_URI_TARGET_NOT_EXIST = unchecked((int) 0x80040373);
        public const int E_SYSAPI_URI_EXPERT_NOT_EXIST = unchecked((int) 0x80040374);
        public const int E_SYSAPI_ITEM_NOT_EXIST = unchecked((int) 0x80040375);
        public const int E_SYSAPI_INV_MODE = unchecked((int) 0x80040376);
        public const int E_SYSAPI_REFRESH_PENDING = unchecked((int) 0x80040377);
        public const int E_SYSAPI_NOT_INSTALLED = unchecked((int) 0x80040378);
        public const int E_SYSAPI_CALLBACK_INSTALLED = unchecked((int) 0x80040379);
        public const int E_SYSAPI_NAME_SYNTAX = unchecked((int) 0x8004037A);
        public const int E_SYSAPI_NAME_COLLISION = unchecked((int) 0x8004037B);
        public const int E_SYSAPI_NO_TAG_VALIDATED = unchecked((int) 0x8004037C);
        public const int E_SYSAPI_URI_UNAUTHORIZED = unchecked((int) 0x8004037D);
        public const int E_SYSAPI_NAME_HAS_DEPENDENCIES = unchecked((int) 0x8004037E);
        public const int E_SYSAPI_VALIDATION_VALUE = unchecked((int) 0x8004037F);
        public const int E_SYSAPI_VALIDATION_INCONSISTENT = unchecked((int) 0x80040380);
        public const int E_SYSAPI_CANCELLED = unchecked((int) 0x80040381);
        public const int E_SYSAPI_RESPONSE_SYNTAX = unchecked((int) 0x80040382);
        public const int E_SYSAPI_ITEM_NOT_PRESENT = unchecked((int) 0x80040383);
        public const int E_SYSAPI_ITEM_SIMULATED = unchecked((int) 0x80040384);
        public const int E_SYSAPI_FIRMWARE_WRONG_STATE = unchecked((int) 0x80040385);
        public const int E_SYSAPI_FIRMWARE_WRONG_ITEM = unchecked((int) 0x80040386);
        public const int E_SYSAPI_FIRMWARE_BAD_IMAGE = unchecked((int) 0x80040387);
        public const int E_SYSAPI_FIRMWARE_BAD_VERSION = unchecked((int) 0x80040388);
        public const int E_SYSAPI_FIRMWARE_OLDER_VERSION = unchecked((int) 0x80040389);
        public const int E_SYSAPI_INV_LOGIN_CREDENTIALS = unchecked((int) 0x8004038A);
        public const int E_SYSAPI_ENCRYPTION_FAILED = unchecked((int) 0x8004038C);
        public const int E_SYSAPI_SOME_TAGS_NOT_VALIDATED = unchecked((int) 0x8004038D);
        public const int E_SYSAPI_INV_CAL_CREDENTIALS = unchecked((int) 0x8004038E);
        public const int E_SYSAPI_ITEM_PRESENT_NO_DELETE = unchecked((int) 0x8004038F);
        public const int E_SYSAPI_URI_TRANSMIT_ERROR = unchecked((int) 0x80040390);
        public const int E_SYSAPI_DECRYPTION_FAILED = unchecked((int) 0x80040391);
        public const int E_SYSAPI_FIRMWARE_EXPERT_VERSION = unchecked((int) 0x80040392);
        public const int E_SYSAPI_AMBIGUOUS_IMPORT = unchecked((int) 0x80040393);
        public const int E_SYSAPI_ITEM_NOT_IMPORTED = unchecked((int) 0x80040394);
        public const int E_SYSAPI_ITEM_IN_USE = unchecked((int) 0x80040395);
        public const int E_SYSAPI_ITEM_TYPE_NOT_SUPPORTED = unchecked((int) 0x80040396);

        /// <summary>
        /// The top bit is clear, so unlike the E_ codes this value is positive.
        /// </summary>
        public const int S_SYSAPI_SELFTEST_BASIC_ONLY = unchecked((int) 0x00040370);

        /// <summary>
        /// Same number as HResult, set by the constructors or restored by base deserialization.
        /// </summary>
        public int ErrorCode {
            get { return HResult; }
        }

        internal SysApiException()
            : this(E_SYSAPI_FAIL) {
        }

        /// <summary>
        /// No message is passed, so Message is Exception's default text and the code is the
        /// identifying data.
        /// </summary>
        internal SysApiException(int hResult) {
            HResult = hResult;
        }

        /// <summary>
        /// HResult is restored by the base deserialization constructor, so nothing extra is read
        /// here.
        /// </summary>
        protected SysApiException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }

        /// <summary>
        /// Any code without a case, success codes included, becomes a plain SysApiException
        /// carrying that code.
        /// </summary>
        public static SysApiException FromHResult(int hResult) {
            switch (hResult) {
                case E_SYSAPI_PROP_MISMATCH:
                    return new PropertyMismatchException();
                case E_SYSAPI_PROP_NOT_EXIST:
                    return new PropertyNotExistException();
                default:
                    return new SysApiException(hResult);
            }
        }
    }
}
