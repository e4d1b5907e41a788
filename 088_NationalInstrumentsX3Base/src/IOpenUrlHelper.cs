namespace NationalInstruments.X3.Base
{
    /// <summary>
    /// Interface for a class that opens a URL in the browser.
    /// </summary>
    public interface IOpenUrlHelper
    {
        /// <summary>
        /// Opens the URL.
        /// </summary>
        /// <param name="urlString">The URL string.</param>
        void OpenUrl(string urlString);
    }
}
