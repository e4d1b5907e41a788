using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Permissions;

using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Represents the Change Detection event interfaces.
    /// </summary>
    [Serializable]
    public class DigitalChangeDetectionEventArgs : EventArgs, ISerializable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.DAQmx.DigitalChangeDetectionEventArgs"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> for this instance.</param>
        /// <param name="context">The <see cref="StreamingContext"/> for this instance.</param>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        protected DigitalChangeDetectionEventArgs(SerializationInfo info, StreamingContext context)
        {
            // The event carries no data, so this constructor only rejects a null info.
            if (info == null)
            {
                throw ExceptionBuilder.ArgumentNull("info");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.DAQmx.DigitalChangeDetectionEventArgs"/> class.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public DigitalChangeDetectionEventArgs()
        {
        }

        /// <summary>
        /// Sets the <see cref="SerializationInfo"/> with information about this instance.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> for this object.</param>
        /// <param name="context">The <see cref="StreamingContext"/> for this object.</param>

        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Nothing is written because the type holds no fields, but a null info still throws so
            // derived overrides see the same rule.
            if (info == null)
            {
                throw ExceptionBuilder.ArgumentNull("info");
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Explicit implementation forwards to the protected virtual method so subclasses can
            // add their own serialized state.
            this.GetObjectData(info, context);
        }
    }
}
