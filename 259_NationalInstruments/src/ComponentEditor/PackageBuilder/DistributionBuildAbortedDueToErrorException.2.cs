using System;
using System.Runtime.Serialization;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    ///<summary>
    /// Exception for if a distribution build encountered errors
    ///</summary>
    [Serializable]
    public class DistributionBuildAbortedDueToErrorException : Exception
    {
        ///<summary>
        /// Default constructor
        ///</summary>
        public DistributionBuildAbortedDueToErrorException()
        {
        }

        ///<summary>
        /// Constructor with a specified message and inner exception
        ///</summary>
        public DistributionBuildAbortedDueToErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }

        ///<summary>
        /// Constructor with a specified message
        ///</summary>
        public DistributionBuildAbortedDueToErrorException(string message) : base(message)
        {
        }

        ///<summary>
        /// Constructor used for deserialization
        ///</summary>
        protected DistributionBuildAbortedDueToErrorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
