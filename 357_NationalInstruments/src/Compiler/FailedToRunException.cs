namespace NationalInstruments.Compiler
{
    using NationalInstruments;
    using System;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Indicates that a <see cref="T:NationalInstruments.Compiler.IExecutionService"/> object failed to run a host -> source -> target -> runtime invocation
    /// </summary>
    [Serializable]
    public class FailedToRunException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Compiler.FailedToRunException"/> class
        /// </summary>
        public FailedToRunException()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Compiler.FailedToRunException"/> class with the specified message
        /// </summary>
        /// <param name="message">The exception message</param>
        public FailedToRunException(string message) : 
                base(message)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Compiler.FailedToRunException"/> class with the specified message and inner exception
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="innerException">The inner exception</param>
        public FailedToRunException(string message, Exception innerException) : 
                base(message, innerException)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Compiler.FailedToRunException"/> class
        /// </summary>
        /// <param name="info">The serialization info</param>
        /// <param name="context">The streaming context</param>
        protected FailedToRunException(SerializationInfo info, StreamingContext context) : 
                base(info, context)
        {
        }
    }
}
