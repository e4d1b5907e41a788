using System;
using System.Runtime.Serialization;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    /// <summary>
    /// The protected serialization constructor below keeps the exception serializable.
    /// </summary>
    [Serializable]
    public class NativeMarshalException : Exception
    {
        /// <summary>
        /// The standard set of exception constructors; none adds state beyond the base message and
        /// inner exception.
        /// </summary>
        public NativeMarshalException()
        {
        }

        public NativeMarshalException(string message)
            : base(message)
        {
        }

        public NativeMarshalException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected NativeMarshalException(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }
    }
}
