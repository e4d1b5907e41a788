using System;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// Event args for the UriChanged callback.
    /// </summary>
    public class UriChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UriChangedEventArgs" /> class.
        /// </summary>
        /// <param name="oldUri">The old URI.</param>
        /// <param name="newUri">The new URI.</param>
        public UriChangedEventArgs(string oldUri, string newUri)
        {
            // Both URIs are kept as given, so handlers can compare the old and new values.
            this.OldUri = oldUri;
            this.NewUri = newUri;
        }

        /// <summary>
        /// Gets the old URI.
        /// </summary>
        /// <value>The old URI.</value>
        public string OldUri { get; private set; }

        /// <summary>
        /// Gets the new URI.
        /// </summary>
        /// <value>The new URI.</value>
        public string NewUri { get; private set; }
    }
}
