using System;
using System.Windows.Threading;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// An object that messages can be dispatched to on its own thread.
    /// </summary>
    internal interface IDispatchTarget
    {
        /// <summary>Gets a value indicating whether the target is ready to receive messages.</summary>
        bool CanReceiveMessages { get; }

        /// <summary>Calls the method asynchronously on the target's thread.</summary>
        AbortOperation BeginInvoke(Delegate method, DispatcherPriority priority, params object[] args);

        /// <summary>Returns whether the calling thread is the target's thread.</summary>
        bool CheckAccess();
    }
}
