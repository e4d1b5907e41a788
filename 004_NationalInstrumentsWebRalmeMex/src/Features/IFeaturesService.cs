using NationalInstruments.Web.RalmeMex.Base;

namespace NationalInstruments.Web.RalmeMex.Features
{
    /// <summary>
    /// Interface to identify the features service of the service.
    /// </summary>
    public interface IFeaturesService
    {
        /// <summary>
        /// Method to convert a Features service object into the proper XML format and send it to the server.
        /// </summary>
        /// <param name="features">The user's features.</param>
        /// <param name="onComplete">Delegate to invoke when the service completes.</param>
        void GetFeatures(FeaturesXml features, ServiceCompletedAction<FeaturesXml> onComplete);
    }
}
