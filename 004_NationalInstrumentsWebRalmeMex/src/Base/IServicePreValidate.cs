using System;

namespace NationalInstruments.Web.RalmeMex.Base
{
    /// <summary>
    /// Delegate to indicate completion of asynchronous operation.
    /// </summary>
    /// <param name="success">Flag indicating whether the operation succeeded.</param>
    /// <param name="exception">Exception object. Should be <see langword="null"/> on succes.</param>
    public delegate void ValidateComplete(bool success, Exception exception);

    /// <summary>
    /// Interface for objects needing pre-validation functionality.
    /// </summary>
    public interface IServicePreValidate
    {
        /// <summary>
        /// Attempts to validate the service's configuration.
        /// </summary>
        /// <param name="onComplete">The action to take when the operation is complete.</param>
        void ValidateAsync(ValidateComplete onComplete);
    }
}
