using System;
using System.Runtime.Serialization;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// The exception that is thrown when distribution build aborted due to error.
    /// </summary>
    [Serializable]
    public class DistributionBuildAbortedDueToErrorException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DistributionBuildAbortedDueToErrorException()
        {
        }

        /// <summary>
        /// Standard exception constructor.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public DistributionBuildAbortedDueToErrorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Standard exception constructor.
        /// </summary>
        /// <param name="message">The message.</param>
        public DistributionBuildAbortedDueToErrorException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Standard exception constructor.
        /// </summary>
        protected DistributionBuildAbortedDueToErrorException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
