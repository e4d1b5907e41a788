/*
 * Carries one browser message: its name and its remaining arguments, already converted to .NET
 * objects.
 */
using System;

namespace NationalInstruments.Restricted.Controls
{
    internal sealed class ChromiumFxBrowserMessageEventArgs : EventArgs
    {
        public ChromiumFxBrowserMessageEventArgs(string messageName, object[] args)
        {
            this.MessageName = messageName;
            this.Arguments = args;
        }

        public string MessageName { get; private set; }
        public object[] Arguments { get; private set; }
    }
}
