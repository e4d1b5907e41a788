using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// An exception that explains why an <see cref="IFileBuilder"/> can't build. Note that this
    /// is a normal exception case, and catching these exceptions should be expected.
    /// </summary>
    [Serializable]
    public class FileBuilderException : Exception
    {
        /// <summary>
        /// This stays null when a protected constructor without errors is used, so Errors then
        /// returns null rather than an empty sequence.
        /// </summary>
        List<FileBuilderError> _errors;
        /// <summary>
        /// Errors from a file builder.
        /// </summary>
        public IEnumerable<FileBuilderError> Errors => _errors;

        /// <summary>
        /// Constructor for <see cref="FileBuilderException"/>.
        /// </summary>
        public FileBuilderException(string message, IEnumerable<FileBuilderError> fileBuilderErrors)
            : base(message)
        {
            // ToList snapshots the errors, so later changes to the caller's collection are not
            // seen. A null collection makes ToList throw ArgumentNullException.
            _errors = fileBuilderErrors.ToList();
        }

        /// <summary>
        /// Constructor for <see cref="FileBuilderException"/>.
        /// </summary>
        public FileBuilderException(string message, Exception innerException, IEnumerable<FileBuilderError> fileBuilderErrors)
            : base(message, innerException)
        {
            _errors = fileBuilderErrors.ToList();
        }

        /// <summary>
        /// Constructor for <see cref="FileBuilderException"/>.
        /// </summary>
        protected FileBuilderException()
        {
        }

        /// <summary>
        /// Constructor for <see cref="FileBuilderException"/>.
        /// </summary>
        protected FileBuilderException(string message) : base(message)
        {
        }

        /// <summary>
        /// Constructor for <see cref="FileBuilderException"/>.
        /// </summary>
        protected FileBuilderException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor for <see cref="FileBuilderException"/>.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        protected FileBuilderException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The key must match the one written in GetObjectData. Both use nameof(_errors), so
            // renaming the field changes the key on both sides.
            _errors = (List<FileBuilderError>)info.GetValue(nameof(_errors), typeof(List<FileBuilderError>));
        }

        /// <summary>
        /// GetObjectData for <see cref="FileBuilderException"/>.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The list is serialized along with the exception, which is why FileBuilderError is
            // marked Serializable.
            info.AddValue(nameof(_errors), _errors, typeof(List<FileBuilderError>));
            base.GetObjectData(info, context);
        }
    }
}
