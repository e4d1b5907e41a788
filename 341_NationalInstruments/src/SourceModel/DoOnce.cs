using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The DoOnce class encapsulates the simple idea of doing something once, and then no more. DoIt must be called at some point before the data member disappears.
    /// </summary>
    internal sealed class DoOnce
    {
        private volatile bool _done = false;
        private readonly Action _action;
        private readonly object _lock = new object();
        public DoOnce(Action action)
        {
            _action = action;
        }
        /// <summary>
        /// The first time this is called, the action is performed. Any further calls do nothing
        /// </summary>
        public void DoIt()
        {
            // Double-checked lock; volatile makes a done flag written on one thread visible to the
            // unlocked check on others.
            if (!_done)
            {
                lock (_lock)
                {
                    if (!_done)
                    {
                        // Set before invoking, so a reentrant or failing action is never run a
                        // second time.
                        _done = true;
                        _action.Invoke();
                    }
                }
            }
        }
    }
}
