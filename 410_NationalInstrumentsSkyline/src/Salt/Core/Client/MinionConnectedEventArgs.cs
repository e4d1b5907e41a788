namespace NationalInstruments.Skyline.Salt.Core.Client
{
    using System;

    /// <summary>
    /// The eventArgs class that contains fields used by events.
    /// </summary>
    public class MinionConnectedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the minion id which is connected.
        /// </summary>
        public string MinionId { get; set; }

        /// <summary>
        /// Gets or sets the time stamp of the minion connected event.
        /// </summary>
        public DateTime Stamp { get; set; }
    }
}
