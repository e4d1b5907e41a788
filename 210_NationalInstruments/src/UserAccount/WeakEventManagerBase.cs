using System;
using System.Windows;

namespace NationalInstruments.UserAccount
{
    /// <summary>
    ///     Template-based weak event manager to simplify creation of an manager per event.
    /// </summary>
    internal abstract class WeakEventManagerBase<TEventSource, TEventManager> : WeakEventManager
        where TEventManager : WeakEventManagerBase<TEventSource, TEventManager>, new()
    {
        /// <summary>
        ///     Creates a singleton instance of the current event manager or returns the existing one.
        /// </summary>
        private static TEventManager Current
        {
            get
            {
                // One manager per TEventManager type, held by WPF's shared manager table.
                WeakEventManager wem = GetCurrentManager(typeof (TEventManager));

                if (wem == null)
                {
                    // Created on first use; the new() constraint requires a parameterless
                    // constructor.
                    wem = new TEventManager();
                    SetCurrentManager(typeof (TEventManager), wem);
                }

                return (TEventManager) wem;
            }
        }

        /// <summary>
        ///     Adds an event listener to the corresponding listener list.
        /// </summary>
        /// <param name="sender">Object invoking the event.</param>
        /// <param name="listener">IWeakEventListener to be added.</param>
        public static void AddListener(TEventSource sender, IWeakEventListener listener)
        {
            Current.ProtectedAddListener(sender, listener);
        }

        /// <summary>
        ///     Removes a listener from the corresponding listener list.
        /// </summary>
        /// <param name="sender">Object invoking the event.</param>
        /// <param name="listener">IWeakEventListener to be removed.</param>
        public static void RemoveListener(TEventSource sender, IWeakEventListener listener)
        {
            Current.ProtectedRemoveListener(sender, listener);
        }
    }
}
