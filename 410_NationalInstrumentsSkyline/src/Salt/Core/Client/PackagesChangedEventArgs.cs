namespace NationalInstruments.Skyline.Salt.Core.Client
{
    using System;

    /// <summary>
    /// The eventArgs class that contains fields used by events.
    /// </summary>
    public class PackagesChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the minion id.
        /// </summary>
        public string MinionId { get; set; }

        /// <summary>
        /// Gets or sets the path of feeds load.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets the change on packages.
        /// </summary>
        public string Change { get; set; }
    }
}
