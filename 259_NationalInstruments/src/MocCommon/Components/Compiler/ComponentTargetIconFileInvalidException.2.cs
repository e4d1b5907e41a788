using System;
using System.Runtime.Serialization; 

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Exception denoting that the icon specified
    /// in config editor.icon is invalid.
    /// </summary>
    [Serializable] 
    public class ComponentTargetIconFileInvalidException : InvalidOperationException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentTargetIconFileInvalidException"/> class.
        /// </summary>
        public ComponentTargetIconFileInvalidException()
        {
        }
        
        /// <summary> 
        /// Initializes a new instance of the <see cref="ComponentTargetIconFileInvalidException"/> class. 
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param> 
        public ComponentTargetIconFileInvalidException(string message) : base(message) 
        {
        }

        /// <summary> 
        /// Initializes a new instance of the <see cref="ComponentTargetIconFileInvalidException"/> class. 
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param> 
        /// <param name="innerException">
        /// The inner exception.
        /// </param>
        public ComponentTargetIconFileInvalidException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary> 
        /// Initializes a new instance of the <see cref="ComponentTargetIconFileInvalidException"/> class.
        /// </summary>
        /// <param name="info">
        /// A System.Runtime.Serialization.SerializationInfo object.
        /// </param>
        /// <param name="context">
        /// A System.Runtime.Serialization.StreamingContext object.
        /// </param>
        protected ComponentTargetIconFileInvalidException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
