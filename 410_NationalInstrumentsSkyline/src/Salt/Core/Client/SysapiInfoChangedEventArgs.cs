namespace NationalInstruments.Skyline.Salt.Core.Client
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The eventArgs class that contains fields used by events.
    /// </summary>
    public class SysapiInfoChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the minion id.
        /// </summary>
        public string MinionId { get; set; }

        /// <summary>
        /// Gets or sets the sysapi info changes.
        /// </summary>
        public IList<object> Data { get; set; }
    }
}
