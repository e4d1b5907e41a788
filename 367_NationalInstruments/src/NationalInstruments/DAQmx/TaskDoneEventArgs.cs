using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Runtime.Serialization;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Represents the event arguments for the TaskDone event.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("\\{Error={Error}}")]
    public class TaskDoneEventArgs : EventArgs, ISerializable
    {
        /// <summary>
        /// Null means the task finished with no error or warning.
        /// </summary>
        private Exception m_error;

        /// <summary>
        /// Initializes a new instance of the TaskDoneEventArgs class.
        /// </summary>
        /// <param name="info">A serialization info object.</param>
        /// <param name="context">A serialization context.</param>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        protected TaskDoneEventArgs(SerializationInfo info, StreamingContext context)
        {
            // Part of the ISerializable pattern. The "_error" key must match the one written in
            // GetObjectData.
            if (info == null)
            {
                throw ExceptionBuilder.ArgumentNull("info");
            }
            m_error = (Exception)info.GetValue("_error", typeof(Exception));
        }

        /// <summary>
        /// Initializes a new instance of the TaskDoneEventArgs class.
        /// </summary>
        /// <param name="exception">The status of the task immediately prior to calling the TaskDone callback.</param>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public TaskDoneEventArgs(Exception exception)
        {
            m_error = exception;
        }

        /// <summary>
        /// Checks whether the task is completed successfully, and raises an exception if not.
        /// </summary>
        /// <exception cref="DaqException"><para> Raises a DaqException if the task did not complete successfully.</para>
        /// <para>-or-</para>
        /// <para>Raises a DaqWarning if the task completed with a warning.</para></exception>
        public void CheckForException()
        {
            if (Error != null)
            {
                // Rethrows the stored exception instance, which replaces its original stack trace
                // with this call site.
                throw Error;
            }
        }

        /// <summary>
        /// Gets the exception that occurred when attempting to configure or run the task.
        /// </summary>
        /// <value>The status of the task immediately prior to calling the TaskDone callback.</value>
        public Exception Error
        {
            get
            {
                return m_error;
            }
        }

        /// <summary>
        /// Implements the ISerializable interface.
        /// </summary>
        /// <param name="info">A serialization info object.</param>
        /// <param name="context">A serialization context.</param>
        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Explicit interface implementation that forwards to the protected virtual method, so
            // derived classes can extend serialization.
            GetObjectData(info, context);
        }

        /// <summary>
        /// Implements the ISerializable interface.
        /// </summary>
        /// <param name="info">A serialization info object.</param>
        /// <param name="context">A serialization context.</param>
        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilder.ArgumentNull("info");
            }
            info.AddValue("_error", m_error);
        }
    }
}
