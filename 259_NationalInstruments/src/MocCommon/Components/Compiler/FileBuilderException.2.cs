using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Exception type thrown when one or more file builders encounter errors
    /// </summary>
    [Serializable]
    public class FileBuilderException : Exception
    {
        /// <summary>
        /// The errors are held as a List so they can be serialized under the key "_errors" and
        /// restored with the same type.
        /// </summary>
        private List<FileBuilderError> _errors;

        /// <summary>
        /// Gets the errors found from running file builders
        /// </summary>
        public IEnumerable<FileBuilderError> Errors
        {
            get { return _errors; }
        }

        /// <summary>
        /// Initializes an instance of the <see cref="FileBuilderException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="fileBuilderErrors">The file builder errors.</param>
        public FileBuilderException(string message, IEnumerable<FileBuilderError> fileBuilderErrors)
            : base(message)
        {
            // ToList copies the errors at construction, so later changes to the source sequence do
            // not affect the exception; a null sequence throws here.
            _errors = fileBuilderErrors.ToList();
        }

        /// <summary>
        /// Initializes an instance of the <see cref="FileBuilderException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The inner exception.</param>
        /// <param name="fileBuilderErrors">The file builder errors.</param>
        public FileBuilderException(string message, Exception innerException, IEnumerable<FileBuilderError> fileBuilderErrors)
            : base(message, innerException)
        {
            _errors = fileBuilderErrors.ToList();
        }

        #region ISerializable members

        /// <summary>
        /// Initializes a new instance of the System.Exception class with serialized data.
        /// </summary>
        /// <param name="info">The System.Runtime.Serialization.SerializationInfo that holds the serialized object
        /// data about the exception being thrown.</param>
        /// <param name="context">The System.Runtime.Serialization.StreamingContext that contains contextual information
        /// about the source or destination.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        protected FileBuilderException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key and type must match GetObjectData, otherwise deserialization fails or the
            // restored list is wrong.
            _errors = (List<FileBuilderError>)info.GetValue("_errors", typeof(List<FileBuilderError>));
        }

        /// <summary>
        /// When overridden in a derived class, sets the System.Runtime.Serialization.SerializationInfo
        /// with information about the exception.
        /// </summary>
        /// <param name="info">The System.Runtime.Serialization.SerializationInfo that holds the serialized object
        /// data about the exception being thrown.</param>
        /// <param name="context">The System.Runtime.Serialization.StreamingContext that contains contextual information
        /// about the source or destination.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The errors are added before the base data; the key "_errors" is the one the
            // serialization constructor reads back.
            info.AddValue("_errors", _errors, typeof(List<FileBuilderError>));
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Initializes a new instance of the FileBuilderException class.
        /// </summary>
        /// <remarks>For the purpose of serialization</remarks>
        protected FileBuilderException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the FileBuilderException class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <remarks>For the purpose of serialization</remarks>>
        protected FileBuilderException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the FileBuilderException class with a specified error message
        /// and a reference to the inner exception that is the cause of the exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null reference
        /// if no inner exception is specified.</param>
        /// <remarks>For the purpose of serialization</remarks>>
        protected FileBuilderException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        #endregion
    }
}
