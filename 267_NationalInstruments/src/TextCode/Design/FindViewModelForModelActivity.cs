using System;
using System.Windows.Threading;
using NationalInstruments.Composition;

namespace NationalInstruments.TextCode.Design
{
    // Written new (declared in no part): the find-for-model retry that TextCodeNodeDocumentViewModel schedules when its
    // editor view is not created yet. The step runs again once the dispatcher has done its layout (Loaded priority).
    internal static class FindViewModelForModelActivity
    {
        /// <summary>
        /// Runs <paramref name="nextStep"/> once the pending layout of the current dispatcher is done; the step reports
        /// for itself (its result) whether it could finish.
        /// </summary>
        /// <param name="host">The composition host of the document that schedules the step.</param>
        /// <param name="nextStep">The step to run.</param>
        public static void SetNextStep(ICompositionHost host, Func<bool> nextStep)
        {
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Loaded, new Func<bool>(nextStep));
        }
    }
}
