namespace NationalInstruments.ModularInstruments.TelveRex
{
    using System;

    /// <summary>
    /// Provides data for the UnsupportedValueEvent.
    /// </summary>
    public sealed class ScopeCoercionEventArgs : EventArgs
    {
        #region Fields
        private string _text;
        #endregion
        #region Constructors

        /// <summary>
        /// Only the driver raises the event, so only the driver builds these arguments. The text is
        /// fixed once it is set here.
        /// </summary>
        internal ScopeCoercionEventArgs(string text)
        {
            _text = text;
        }

        #endregion
        #region Properties
        /// <summary>
        /// Specifies the human-readable description of the value that was attempted.
        /// </summary>
        
        public string Text
        {
            get
            {
                return this._text;
            }
        }
        #endregion
    }
}
