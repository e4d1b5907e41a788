namespace NationalInstruments.Web.RalmeMex.Base
{
    /// <summary>
    /// An interface marking a service as able to be retried after a failure if the conditions are right.
    /// </summary>
    /// <typeparam name="T">The result type of the service this object will retry.</typeparam>
    public interface IServiceRetry<T> : IServicePreValidate
    {
        /// <summary>
        /// Returns whether the service that failed can be retried based on the provided result.
        /// </summary>
        /// <param name="args">The complete status representing the service failure.</param>
        /// <returns>Whether or not the service can be retried based on the input parameter.</returns>
        bool ShouldRetry(ServiceCompletedArgs<T> args);
    }
}
