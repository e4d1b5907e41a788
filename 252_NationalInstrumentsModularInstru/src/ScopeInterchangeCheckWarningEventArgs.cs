namespace NationalInstruments.ModularInstruments.TelveRex
{
    using System;
    /// <summary>
    /// Represents interchange check warnings.
    /// </summary>
    public sealed class ScopeInterchangeCheckWarningEventArgs : EventArgs
    {
        string _text;

        /// <summary>
        /// Only the driver creates these. The record text is stored as given, including null.
        /// </summary>
        internal ScopeInterchangeCheckWarningEventArgs(string text)
        {
            _text = text;
        }

        /// <summary>
        /// All the text for the interchange warning.
        /// </summary>
        public string Text
        {
            get { return _text; }
        }
    }
}
