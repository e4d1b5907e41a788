using System;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// This event is generated when the InterchangeCheck property is enabled and either ConfigureVoltageLimit or ConfigureCurrentLimit is called on a specific channel.
    /// </summary>
    public class DCPowerInterchangeCheckWarningEventArgs : EventArgs
    {
        private string _text;

        /// <summary>
        /// Only the driver creates these args, and Text is fixed at construction.
        /// RaiseInterchangeCheckWarningEvents passes the same string to the IVI args.
        /// </summary>
        internal DCPowerInterchangeCheckWarningEventArgs(string text)
        {
            _text = text;
        }

        /// <summary>
        /// Indicates a message stating which parameters are not interchangeable.
        /// </summary>
        public string Text
        {
            get
            {
                return _text;
            }
        }
    }
}
