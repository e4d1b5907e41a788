using System.Collections.Generic;

namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// UsageDataLogging interface adapter pattern for WinQual. Uploads
    /// data lazily (from the UI) to WinQual.
    /// </summary>
    public interface IFeedbackUploader
    {
        /// <summary>
        /// Determines whether this Feedback Uploader is installed.
        /// </summary>
        /// <value><c>true</c> if this instance is installed; otherwise, <c>false</c>.</value>
        bool IsInstalled { get; }

        /// <summary>
        /// Determines whether this instance is enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
        bool IsEnabled { get; }

        /// <summary>
        /// Uploads the feedback.
        /// </summary>
        /// <param name="userData">The user data.</param>
        /// <param name="attachedFiles">The attached files.</param>
        void UploadFeedback(Dictionary<string, string> userData, IEnumerable<string> attachedFiles);
    }
}
