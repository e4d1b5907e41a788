using System;
using System.Globalization;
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

        /// <summary>
        /// The kinds of marshaling failure that <see cref="Create"/> words.
        /// </summary>
        internal enum Code
        {
            /// <summary>Arguments: the dimension, the data's name, the managed size and the native size.</summary>
            Dimension_Size_Mismatch,
        }

        internal static NativeMarshalException Create(Code code, params object[] arguments)
        {
            return new NativeMarshalException(string.Format(CultureInfo.InvariantCulture, "Dimension {0} of {1} has size {2}, but the native data has size {3}.", arguments));
        }

        protected NativeMarshalException(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }
    }
}
