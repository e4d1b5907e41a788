/*
 * Passes each progress report it is given on to every handler subscribed to its Progressed event.
 */
using System;
using NationalInstruments.Compiler;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    internal class ProgressNotifier {
        public event EventHandler<ProgressTokenEventArgs> Progressed;
        /// <summary>
        /// With no subscribers, the null-conditional invoke skips the call, so nothing happens.
        /// </summary>
        public void OnProgressed(object sender, ProgressTokenEventArgs args) =>
            Progressed?.Invoke(sender, args);
    }
}
