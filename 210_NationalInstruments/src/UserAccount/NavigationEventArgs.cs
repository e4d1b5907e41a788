namespace NationalInstruments.UserAccount
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// This is a navigation event argument passed to the navigation events.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class NavigationEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationEventArgs"/> class.
        /// </summary>
        /// <param name="url">The URL.</param>
        public NavigationEventArgs(string url)
        {
            // Holds the URL text of the navigation; Cancel starts as false.
            this.RequestedUrl = url;
        }

        /// <summary>
        /// Gets the requested URL.
        /// </summary>
        public string RequestedUrl { get; }

        /// <summary>
        /// Gets or sets a value indicating whether to cancel.
        /// </summary>
        public bool Cancel { get; set; }
    }
}
