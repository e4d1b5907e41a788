/*
 * Immutable event data holding a window, whether it is modal, and a count of modal runtime
 * windows; the constructor stores each value unchecked and properties only read them.
 */
using System;

namespace NationalInstruments.Core
{
    public class BaseWindowShowCloseEventArgs : EventArgs
    {
        public BaseWindowShowCloseEventArgs(BaseWindow window, bool isModal, int numberOfModalRuntimeWindows)
        {
            Window = window;
            IsModal = isModal;
            NumberOfModalRuntimeWindows = numberOfModalRuntimeWindows;
        }

        public BaseWindow Window { get; }

        public bool IsModal { get; }

        public int NumberOfModalRuntimeWindows { get; }
    }
}
