using System;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Event raised by guided help state changed.
    /// </summary>
    public interface IGuidedHelpStateChanged
    {
        /// <summary>
        /// Raised when the guided help state changes.
        /// </summary>
        event EventHandler<GuidedHelpStateChangedEventArgs> GuidedHelpStateChanged;
    }
}
