namespace NationalInstruments.Skyline.Salt.Core.Client
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The eventArgs class that contains fields used by events.
    /// </summary>
    public class MinionsDisconnectedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the list of minion id which is lost.
        /// </summary>
        public IList<string> LostMinions { get; set; }

        /// <summary>
        /// Gets or sets the time stamp of the minion lost event.
        /// </summary>
        public DateTime Stamp { get; set; }
    }
}
