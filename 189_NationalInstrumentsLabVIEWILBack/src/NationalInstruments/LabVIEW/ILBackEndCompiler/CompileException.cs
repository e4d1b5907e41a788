using System;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler
{
    /// <summary>
    /// Thrown when something goes wrong in the compilation process
    /// </summary>
    public class CompileException : Exception
    {
        /// <summary>
        /// Generic Parse Exception, this exception has no message
        /// </summary>
        public CompileException()
            : base("Unexpected Parse Error")
        {
        }

        /// <summary>
        /// Parse Exception with specific exception message
        /// </summary>
        /// <param name="message">Description of Parse Exception</param>
        public CompileException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Parse Exception with specific exception message and exception
        /// </summary>
        /// <param name="message">Description of Parse Exception</param>
        /// <param name="exception">Throwable for the exception</param>
        public CompileException(string message, Exception exception)
            : base(message, exception)
        {
        }
    }
}
