using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.RalmeMex.Feedback;

namespace NationalInstruments.Web.RalmeMex.Feedback
{
    /// <summary>
    /// Interface to identify the "Feedback service" of the web service suite.
    /// </summary>
    public interface IFeedbackService
    {
        /// <summary>
        /// Send Feedback
        /// </summary>
        /// <param name="feedback">Feedback.</param>
        /// <param name="onComplete">Complete Action.</param>
        void SubmitFeedback(FeedbackXml feedback, ServiceCompletedAction<bool> onComplete);
    }
}
