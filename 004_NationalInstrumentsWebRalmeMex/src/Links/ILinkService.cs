using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Links;

namespace NationalInstruments.Web.RalmeMex.Links
{
    /// <summary>
    /// Interface to identify the "Link service" of the web service suite.
    /// </summary>
    public interface ILinkService
    {
        /// <summary>
        /// Obtaining resource Links.
        /// </summary>
        /// <param name="feedName">feedName.</param>
        /// <param name="onComplete">Complete action.</param>
        void GetLinks(string feedName, ServiceCompletedAction<FeedXml> onComplete);
    }
}
