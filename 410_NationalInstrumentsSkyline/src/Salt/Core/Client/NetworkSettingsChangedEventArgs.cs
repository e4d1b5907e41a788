namespace NationalInstruments.Skyline.Salt.Core.Client
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The eventArgs class that contains fields used by events.
    /// </summary>
    public class NetworkSettingsChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the minion id.
        /// </summary>
        public string MinionId { get; set; }

        /// <summary>
        /// Gets or sets the network setting changes.
        /// </summary>
        public IDictionary<string, object> Changes { get; set; }
    }
}
