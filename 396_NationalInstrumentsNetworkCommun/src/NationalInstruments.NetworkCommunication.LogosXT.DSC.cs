/*
 * Defines a serializable exception type derived from DSCErrorException; every public constructor
 * chains to the three-argument one, so each instance carries the same fixed error code.
 */
#define CODE_ANALYSIS
#pragma warning disable 1591

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    [Serializable]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT012:SerializableTypesFollowConventions", Justification = "Unnecessary")]
    public class FlexDataSyntaxErrorException : DSCErrorException
    {
        /// <summary>
        /// Chains with an empty message and no inner exception.
        /// </summary>
        public FlexDataSyntaxErrorException()
            : this(string.Empty, null)
        {
        }

        public FlexDataSyntaxErrorException(string message)
            : this(message, null)
        {
        }

        /// <summary>
        /// Hands the fixed error code, message and inner exception to the base.
        /// </summary>
        public FlexDataSyntaxErrorException(string message, Exception innerException)
            : base(-1967362044, message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor; the base restores the saved state.
        /// </summary>
        protected FlexDataSyntaxErrorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
