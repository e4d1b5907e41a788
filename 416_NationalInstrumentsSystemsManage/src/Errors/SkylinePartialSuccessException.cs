using NationalInstruments.SystemsManagementService.Infrastructure.Errors;
using System;

namespace NationalInstruments.SystemsManagementService.WebApi.Errors
{
    /// <summary>
    /// This is used to indicate that an error occurred and that a successful result was still obtained.
    /// </summary>
    [Serializable]
    internal class SkylinePartialSuccessException<T> : SkylineBaseException
    {
        /// <summary>
        /// The result is kept only in Result; no message reaches the base constructor.
        /// </summary>
        public SkylinePartialSuccessException(T result)
        {
            Result = result;
        }

        public T Result { get; set; }

        /// <summary>
        /// Result stays default(T) when built through this or the message constructors.
        /// </summary>
        public SkylinePartialSuccessException()
        {
        }

        public SkylinePartialSuccessException(string message) : base(message)
        {
        }

        public SkylinePartialSuccessException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
