using System;
using System.Runtime.Serialization;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// An exception that is thrown when a custom target specifies a non-existant icon file.
    /// </summary>
    [Serializable]
    public class ComponentTargetIconFileInvalidException : InvalidOperationException
    {
        public ComponentTargetIconFileInvalidException()
        {
        }
        public ComponentTargetIconFileInvalidException(string message)
            : base(message)
        {
        }
        public ComponentTargetIconFileInvalidException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        /// <summary>
        /// Required by [Serializable] so the exception can be rebuilt from serialized data.
        /// </summary>
        protected ComponentTargetIconFileInvalidException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
