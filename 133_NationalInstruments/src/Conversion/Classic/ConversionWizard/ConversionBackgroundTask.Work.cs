using System.ComponentModel;
using NationalInstruments.Composition;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    // Written new: the other half of ConversionBackgroundTask, the two members its first half calls and declares
    // nowhere (the worker's DoWork handler and the OnHostReady hook that the wizard's task overrides).
    public partial class ConversionBackgroundTask
    {
        /// <summary>
        /// Called on the dispatcher thread with the task's host before the files are listed and the runner is made;
        /// a derived task reads its settings from the host here (after calling the base).
        /// </summary>
        /// <param name="host">The task's composition host.</param>
        internal virtual void OnHostReady(ICompositionHost host)
        {
        }

        /// <summary>
        /// The worker's body (started by RunTask): makes the host on the dispatcher thread, then waits until the
        /// conversion finishes, fails or is cancelled (each of those sets the finished event).
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            _dispatcherManager.Dispatcher.Invoke(EnsureHostCreated);
            _conversionFinishedEvent.WaitOne();
        }
    }
}
