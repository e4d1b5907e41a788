/*
 * Wraps a parsed debugger message as event arguments. The implicit conversion lets a
 * DebuggerMessage be passed wherever these arguments are expected. FromDebuggerMessage goes
 * through that same conversion, so each call builds a new wrapper.
 */
using System;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    public class DebugMessageEventArgs : EventArgs
    {
        readonly DebuggerMessage _msg;

        public DebugMessageEventArgs(DebuggerMessage message)
        {
            _msg = message;
        }

        public static implicit operator DebugMessageEventArgs(DebuggerMessage message)
        {
            return new DebugMessageEventArgs(message);
        }

        public static DebugMessageEventArgs FromDebuggerMessage(DebuggerMessage message)
        {
            return (DebugMessageEventArgs)message;
        }
        
        public DebuggerMessage Message
        {
            get
            {
                return _msg;
            }
        }
    }
}
