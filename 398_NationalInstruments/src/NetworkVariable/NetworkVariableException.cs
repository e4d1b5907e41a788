using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using NationalInstruments.Restricted;

namespace NationalInstruments.NetworkVariable
{
    /// <summary>
    /// Represents an error that the network variable engine reports.
    /// </summary>
    [Serializable]
    public class NetworkVariableException : Exception
    {
        private const string ErrorCodeKey = "ErrorCode";
        private readonly int errorCode;

        /// <summary>
        /// Initializes a new instance of the NetworkVariableException class with the message and the native error code.
        /// </summary>
        /// <param name="message">The description of the error.</param>
        /// <param name="errorCode">The error code of the network variable engine.</param>
        public NetworkVariableException(string message, int errorCode)
            : base(message)
        {
            this.errorCode = errorCode;
        }

        /// <summary>
        /// Initializes a new instance of the NetworkVariableException class with serialized data.
        /// </summary>
        protected NetworkVariableException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.errorCode = info.GetInt32(ErrorCodeKey);
        }

        /// <summary>
        /// Gets the error code of the network variable engine.
        /// </summary>
        public int ErrorCode
        {
            get { return errorCode; }
        }

        /// <summary>
        /// Stores the error code with the exception data.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }
            base.GetObjectData(info, context);
            info.AddValue(ErrorCodeKey, errorCode);
        }
    }
}
