using System;

namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// Provides data for the Warning event.
    /// </summary>
    public sealed class SwitchWarningEventArgs : EventArgs
    {
        internal SwitchWarningEventArgs(SwitchWarning warning)
        {
            // The warning is fixed at construction and the setter is private, so a handler sees
            // the same object for the whole dispatch.
            Warning = warning;
        }

        /// <summary>
        /// Gets the warning information.
        /// </summary>
        public SwitchWarning Warning { get; private set; }

        /// <summary>
        /// Gets the unique warning ID.
        /// </summary>
        public Guid Code
        {
            // Code and Message read through Warning each time, so they always match what Warning
            // holds.
            get { return Warning.Code; }
        }

        /// <summary>
        /// Gets the warning message.
        /// </summary>
        public string Message
        {
            get { return Warning.Message; }
        }
    }
}
