using System;

namespace NationalInstruments.ComponentEditor.Compiler
{
    /// <summary>
    /// Exception for an unusable component or unrecognized component icon file.
    /// </summary>
    public class ComponentTargetIconFileInvalidException : InvalidOperationException
    {
        /// <summary>
        /// Initializes a new instance of the ComponentTargetIconFileInvalidException class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public ComponentTargetIconFileInvalidException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ComponentTargetIconFileInvalidException class.
        /// </summary>
        public ComponentTargetIconFileInvalidException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ComponentTargetIconFileInvalidException class with a specified error message
        /// and a reference to the inner exception that is the cause of this exception. 
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, 
        /// or a null reference (Nothing in Visual Basic) if no inner exception is specified.</param>
        public ComponentTargetIconFileInvalidException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
