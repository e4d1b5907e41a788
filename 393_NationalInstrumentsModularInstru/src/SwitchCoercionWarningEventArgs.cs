using System;

namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// Provides event data for the Coercion Warning event.
    /// </summary>
    public sealed class SwitchCoercionWarningEventArgs : EventArgs
    {
        string _text;

        /// <summary>
        /// Internal, so only code in this assembly creates these; the text is stored exactly as
        /// passed, null included.
        /// </summary>
        internal SwitchCoercionWarningEventArgs(string text)
        {
            _text = text;
        }

        /// <summary>Gets the text description of the event.</summary>
        public string Text
        {
            get { return _text; }
        }
    }
}
