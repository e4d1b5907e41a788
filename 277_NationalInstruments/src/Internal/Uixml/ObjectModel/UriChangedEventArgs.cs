using System;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// Contains Uri pair for uri changed event
    /// </summary>
    public class UriChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor for <see cref="UriChangedEventArgs"/> class
        /// </summary>
        /// <param name="oldUri">Old Uri</param>
        /// <param name="newUri">New Uri</param>
        public UriChangedEventArgs(string oldUri, string newUri)
        {
            // Both strings are stored as given, with no check, and either may be null.
            this.OldUri = oldUri;
            this.NewUri = newUri;
        }

        /// <summary>
        /// Old Uri
        /// </summary>
        public string OldUri { get; private set; }

        /// <summary>
        /// New Uri
        /// </summary>
        public string NewUri { get; private set; }
    }
}
