using System;

namespace NationalInstruments.Config.MAX
{
    /// <summary>
    /// A message for the page to show; null or empty hides the message shown.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
