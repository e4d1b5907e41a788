/*
 * Carries one command string to event handlers; it is fixed at construction and passed on as
 * given, null included.
 */
using System;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    public class CommandEventArgs : EventArgs
    {
        readonly string _command;

        public CommandEventArgs(string command)
        {
            _command = command;
        }

        public string Command
        {
            get
            {
                return _command;
            }
        }
    }
}
