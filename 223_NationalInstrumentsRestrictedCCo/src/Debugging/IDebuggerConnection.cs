#region Using Directives

using System;

#endregion

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Interface to an IDebuggerConnection
    /// </summary>
    public interface IDebuggerConnection : IDisposable
    {
        /// <summary>
        /// Event raised after a message is received
        /// </summary>
        event EventHandler<DebugMessageEventArgs> MessageReceived;

        /// <summary>
        /// Event raise after we send a command
        /// </summary>
        event EventHandler<CommandEventArgs> SendingCommand;  

        /// <summary>
        /// Sends a request and then waits for a reply to call the callback.
        /// </summary>
        bool SendAndWaitForResponse(string command);

        /// <summary>
        /// Sends a request and then waits for a reply to call the callback.
        /// </summary>
        bool SendAndWaitWithCallback(string command, Func<DebuggerMessage, bool> canExecute, Func<DebuggerMessage, bool> execute);
    }
}
