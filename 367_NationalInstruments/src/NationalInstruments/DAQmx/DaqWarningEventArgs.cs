using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;

using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Represents a warning that occurred on a DAQ task.
    /// </summary>
    [DebuggerDisplay("\\{Error={Error} Message={Message}}")]
    [Serializable]
    public class DaqWarningEventArgs : EventArgs, ISerializable
    {
        private string m_msg;
        private int m_code;

        /// <summary>
        /// Gets the DAQmx error number.
        /// </summary>
        public int Error
        {
            get
            {
                return m_code;
            }
        }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        public string Message
        {
            get
            {
                return m_msg;
            }
        }

        /// <summary>
        /// Gets a string representation of this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> instance that represents this instance.</returns>
        public override string ToString()
        {
            const string Msg = "{0}: Message={1} , Error={2}";
            // The error number is formatted with the invariant culture so the text is the same on
            // every locale.
            string[] strings = new string[] { GetType().Name, Message, Error.ToString(CultureInfo.InvariantCulture) };
            return string.Format(CultureInfo.InvariantCulture, Msg, strings);
        }

        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Explicit implementation routes to the protected virtual method so derived types can
            // add their own fields.
            this.GetObjectData(info, context);
        }

        /// <summary>
        /// Instances are made only inside the library, with the message and the error number.
        /// </summary>
        internal DaqWarningEventArgs(string msg, int code)
        {
            m_msg = msg;
            m_code = code;
        }

        /// <summary>
        /// Initializes a new instance of the class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> for this object.</param>
        /// <param name="context">The <see cref="StreamingContext"/> for this object.</param>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        protected DaqWarningEventArgs(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilder.ArgumentNull("info");
            }

            // The keys must match those written in GetObjectData or deserialization throws.
            m_code = info.GetInt32("_code");
            m_msg = info.GetString("_msg");
        }

        /// <summary>
        /// Sets the <see cref="SerializationInfo"/> with information about this instance.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> for this object.</param>
        /// <param name="context">The <see cref="StreamingContext"/> for this object.</param>
        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilder.ArgumentNull("info");
            }

            // The key names form the serialized shape, and changing them breaks reading data
            // written earlier.
            info.AddValue("_code", m_code);
            info.AddValue("_msg", m_msg);
        }
    }
}
