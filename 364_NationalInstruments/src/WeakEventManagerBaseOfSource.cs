using System.Windows;

namespace NationalInstruments
{
    /// <summary>
    /// A weak event manager for one event of a source type; the derived manager hooks and unhooks the
    /// source's event in StartListening and StopListening, passing it to DeliverEvent.
    /// </summary>
    public abstract class WeakEventManagerBase<TEventSource, TEventManager> : WeakEventManager
        where TEventManager : WeakEventManagerBase<TEventSource, TEventManager>, new()
    {
        public static void AddListener(TEventSource source, IWeakEventListener listener)
        {
            Current.ProtectedAddListener(source, listener);
        }

        public static void RemoveListener(TEventSource source, IWeakEventListener listener)
        {
            Current.ProtectedRemoveListener(source, listener);
        }

        private static TEventManager Current
        {
            get
            {
                var manager = (TEventManager)GetCurrentManager(typeof(TEventManager));
                if (manager == null)
                {
                    manager = new TEventManager();
                    SetCurrentManager(typeof(TEventManager), manager);
                }
                return manager;
            }
        }
    }
}
