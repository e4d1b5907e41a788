using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Permissions;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>Represents an exception when invoking the NI-SysCfg engine.</summary>
    [Serializable]
    public class SystemConfigurationException : SystemException
    {
        /// <summary>
        /// Key under which the error code is serialized. GetObjectData and the serialization
        /// constructor must use the same key.
        /// </summary>
        private const string ErrorCodeKey = "ErrorCode";
        /// <summary>
        /// Creates a new instance of SystemConfigurationException.
        /// </summary>
        public SystemConfigurationException()
        {
            HResult = (int)ErrorCode.Success;
        }

        /// <summary>
        /// Creates a new instance of SystemConfigurationException with specified message.
        /// </summary>
        /// <param name="message"></param>
        public SystemConfigurationException(string message)
            : this(message, null)
        { }

        /// <summary>
        /// Creates a new instance of SystemConfigurationException with specified message and inner exception.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="inner"></param>
        public SystemConfigurationException(string message, Exception inner)
            : this(message, inner, ErrorCode.Success)
        { }

        /// <summary>
        /// Creates a new instance of SystemConfigurationException with specified message and error code.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="errorCode"></param>
        public SystemConfigurationException(string message, ErrorCode errorCode)
            : this(message, null, errorCode)
        { }

        /// <summary>
        /// Creates a new instance of SystemConfigurationException with specified message, inner exception and error code.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="inner"></param>
        /// <param name="errorCode"></param>
        public SystemConfigurationException(string message, Exception inner, ErrorCode errorCode)
            : base(GetErrorMessage(message, errorCode), inner)
        {
            // The native code is kept only in HResult. ErrorCode reads it back from there, so
            // there is no separate field.
            HResult = (int)errorCode;
        }

        /// <summary>
        /// Creates a new instance of SystemConfigurationException with serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2229:ImplementSerializationConstructors",
            Justification = "This assembly has FxCop enabled and will fail to build because of CA2229."
        )]
        protected SystemConfigurationException(
            SerializationInfo info,
            StreamingContext context
            )
            : base(info, context)
        {
            // HResult is restored from the entry that GetObjectData wrote under ErrorCodeKey.
            var ecstr = ErrorCodeKey;

            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // http://msdn.microsoft.com/en-us/library/ms182168.aspx
            // We can't call the non-protected Message property.
            this.HResult = info.GetInt32(ecstr);
        }

        /// <summary>
        /// Takes the raw native status and casts it to ErrorCode without checking that it is a
        /// defined value.
        /// </summary>
        public SystemConfigurationException(string message, int error)
        : this(message, (ErrorCode)error)
        { }

        /// <summary>
        /// Returns a serialized data of SystemConfigurationException.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(
            SerializationInfo info,
            StreamingContext context
            )
        {
            // Standard Exception fields are written first. The error code is then added under
            // ErrorCodeKey for the serialization constructor.
            base.GetObjectData(info, context);

            var ecstr = ErrorCodeKey;

            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // http://msdn.microsoft.com/en-us/library/ms182168.aspx
            info.AddValue(ecstr, ErrorCode);
        }

        /// <summary>
        /// Gets the error code specified in the native SysCfg API. Zero if not available.
        /// </summary>
        public ErrorCode ErrorCode
        {
            get
            {
                // This is Success (zero) when the exception was constructed without a code.
                return (ErrorCode)HResult;
            }
        }

        /// <summary>
        /// A non-empty caller message always wins. A native description is looked up only when the
        /// message is empty and the code is nonzero. A null message with code zero stays null, so
        /// the base Exception supplies its default text.
        /// </summary>
        private static string GetErrorMessage(string message, ErrorCode errorCode)
        {
            if (!String.IsNullOrEmpty(message) || (int)errorCode == 0)
            {
                return message;
            }
            try
            {
                IntPtr pStr = IntPtr.Zero;
                // No session is available in this static helper, so the lookup passes IntPtr.Zero.
                var sts = NativeMethods.NISysCfgGetStatusDescription(IntPtr.Zero, (int)errorCode, out pStr);
                if (sts == 0)
                {
                    return SysCfgUtil.MarshalStringAndFree(pStr);
                }
                else
                {
                    // When the lookup fails, any string it did return is still freed, and the
                    // caller's message is kept.
                    if (pStr != IntPtr.Zero)
                    {
                        SysCfgUtil.MarshalStringAndFree(pStr);
                    }
                }
            }
            catch (Exception)
            {
                // Use uber-generic message.
            }
            // Reached when the lookup failed or threw. The result is the caller's empty or null
            // message.
            return message;
        }
    }
}
