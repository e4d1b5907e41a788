using NationalInstruments.Web.RalmeMex.Base;

namespace NationalInstruments.Web.RalmeMex.Endpoints
{
    /// <summary>
    /// Interface to identify the "Endpoint service" of the web service suite.
    /// </summary>
    public interface IEndpointService
    {
        /// <summary>
        /// Gets the service endpoints from the specification.
        /// </summary>
        /// <param name="onComplete">The action to complete.</param>
        void GetEndpoints(ServiceCompletedAction<ServicesXml> onComplete);
    }
}
