using System;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Event raised by guided help javscript passing event command data.
    /// </summary>
    public interface IGuidedHelpJavascript
    {
        /// <summary>
        /// Raised when the guided help raises a javascript event.
        /// </summary>
        event EventHandler<GuidedHelpJavascriptEventArgs> GuidedHelpJavascript;
    }
}
