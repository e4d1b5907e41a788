/*
 * Event data wrapping one exception; the components here wrap each caught exception this way
 * before raising Error.
 */
using System;

namespace NationalInstruments.DAQmx.ComponentModel
{
    public class ErrorEventArgs : EventArgs
    {
        private Exception _exception;

        public ErrorEventArgs(Exception exception)
        {
            _exception = exception;
        }

        public Exception Exception
        {
            get
            {
                return _exception;
            }
        }
    }
}
