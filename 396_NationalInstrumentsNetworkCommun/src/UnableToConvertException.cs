/*
 * Defines an exception that hands a fixed numeric error code to its DSCErrorException base, so
 * each instance made through the public constructors carries the same code.
 */
namespace NationalInstruments.NetworkCommunication.LogosXT.DSC
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT012:SerializableTypesFollowConventions",
        Justification = "Unnecessary")]
    public class UnableToConvertException : DSCErrorException
    {
        /// <summary>
        /// Passes an empty string rather than null as the message.
        /// </summary>
        public UnableToConvertException() : this(string.Empty, null) {}

        public UnableToConvertException(string message) : this(message, null) {}

        public UnableToConvertException(string message, System.Exception innerException)
            : base(-1967361996, message, innerException) {}

        /// <summary>
        /// Serialization constructor that is called when an instance is deserialized; it passes the
        /// serialized data straight to the base.
        /// </summary>
        protected UnableToConvertException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }
}
