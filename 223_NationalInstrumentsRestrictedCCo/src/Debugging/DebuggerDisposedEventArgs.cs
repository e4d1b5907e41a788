/*
 * Event arguments that carry no data beyond the base EventArgs.
 */
using System;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    class DebuggerDisposedEventArgs : EventArgs
    {
        public DebuggerDisposedEventArgs()
        {
        }
    }
}
