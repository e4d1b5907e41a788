/*
 * Carries one text message as event data; the constructor is internal and Text is never
 * reassigned.
 */
using System;
using NationalInstruments.ModularInstruments;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    public class DCPowerCoercionEventArgs : EventArgs
    {
        private string _text;
        
        internal DCPowerCoercionEventArgs(string text)
        {
            _text = text;
        }
        public string Text
        {
            get { return _text; }
        }
    }
}
