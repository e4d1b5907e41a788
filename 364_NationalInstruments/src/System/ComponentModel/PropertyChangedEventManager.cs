#region Using directives

using System;
using System.Collections.Generic;
using System.Windows;
#endregion

namespace System.ComponentModel
{
    /// <summary>
    /// PropertyChangedHelper is a helper that allows us to use WeakEvents for a more powerful
    /// and cross-platform alternative to PropertyChangedEventHandlers that won't leak memory.
    /// In SL you are unable to use real weak events in all cases. Changes the semantics
    /// of what happens when you detach, which only updates the target.
    /// </summary>
    public class PropertyChangedEventManager : System.Windows.WeakEventManager
    {
        /// <summary>
        /// The keys are WeakReferences so that registered sources are not kept alive by this map.
        /// </summary>
        private readonly Dictionary<WeakReference, List<PropertyChangedTarget>> _sourceToTargets = new Dictionary<WeakReference, List<PropertyChangedTarget>>();

        /// <summary>
        /// The way that events are registered in Silverlight is a bit convoluted.
        /// Basically, we are emulating behavior in WPF here.  In WPF what happens
        /// is that we listen to all events from all sources to find the weak events 
        /// that should be delivered to listeners, but in Silverlight we cannot listen
        /// to all events from all sources.
        ///
        /// As a result, we find the current manager, which is a single static instance
        /// that WeakEventManager maintains mapping types to managers.  From there, we 
        /// call add and remove listener and route it to this class.  
        /// </summary>
        private static PropertyChangedEventManager Current
        {
            get
            {
                // There is one manager per type, stored through WeakEventManager. The first access
                // creates it and registers it.
                PropertyChangedEventManager manager = GetCurrentManager(typeof(PropertyChangedEventManager)) as PropertyChangedEventManager;
                if (manager == null)
                {
                    manager = new PropertyChangedEventManager();
                    SetCurrentManager(typeof(PropertyChangedEventManager), manager);
                }

                return manager;
            }
        }

        /// <summary>
        /// Add tearoff to add a listener for the PropertyChanged event
        /// for the specified source.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="listener">The listener.</param>
        /// <param name="propertyName">Name of the property.</param>
        public static void AddListener(INotifyPropertyChanged sender, IWeakEventListener listener, string propertyName)
        {
            if (listener == null)
            {
                throw new ArgumentNullException("listener");
            }

            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            PropertyChangedEventManager manager = Current;

            // A new wrapper is made on every call and links the listener to one property name.
            // Matching it again later relies on comparing its contents, not its identity.
            manager.ProtectedAddListener(sender, new PropertyChangedTarget(listener, propertyName));
        }

        /// <summary>
        /// Add tearoff to remove listener for the PropertyChanged event
        /// for the specified source.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="listener">The listener.</param>
        /// <param name="propertyName">Name of the property.</param>
        public static void RemoveListener(INotifyPropertyChanged sender, IWeakEventListener listener, string propertyName)
        {
            if (listener == null)
            {
                throw new ArgumentNullException("listener");
            }

            // Removal builds a matching wrapper. Matching against stored entries is done by
            // IsPropertyChangedTargetToRemove, on the target reference and the property name.
            Current.ProtectedRemoveListener(sender, new PropertyChangedTarget(listener, propertyName));
        }

        /// <summary>
        /// Subclasses can override this method to hook up events to source.  WeakEventManager guarantees to
        /// call this exactly once when the first listener is added.  Subclass should attach the event
        /// using the handler created by NewWeakSubscription.  For example:
        ///     PropertyChangedEventHandler handler = new PropertyChangedEventHandler(OnPropertyChanged);
        ///     TSource typedSource = (TSource)source;
        ///     typedSource.PropertyChanged += handler;
        /// </summary>
        /// <param name="source">Object on which to start listening for the event.</param>
        protected override void StartListening(object source)
        {
            INotifyPropertyChanged s = source as INotifyPropertyChanged;
            if (s != null)
            {
                // This handler delegate targets the manager, not the listener, so the source holds
                // only the manager and never the listener itself.
                s.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
            }
        }

        /// <summary>
        /// Subclasses can override this method to unhook events from source.  Subclass should detach
        /// the event handler that was attached in StartListening.
        /// </summary>
        /// <param name="source">Object on which to stop listening for the event.</param>
        protected override void StopListening(object source)
        {
            INotifyPropertyChanged s = source as INotifyPropertyChanged;
            if (s != null)
            {
                // A new delegate removes the one added in StartListening because delegates with
                // the same target and method compare equal.
                s.PropertyChanged -= new PropertyChangedEventHandler(OnPropertyChanged);
            }
        }

        /// <summary>
        /// Subclass can override this method to decide whether it wants to store the listener
        /// in the table it maintains using its "Combine semantics", i.e. make sure it is not deliving
        /// the same event twice to a listener.
        /// </summary>
        /// <param name="source">Object on which the listener is to be added.</param>
        /// <param name="listener">Listener to add to the list.</param>
        /// <returns>Return true to indicate that listener was stored.  Returning false tells WeakEventManger
        /// to not call StartListening (since it misinterprets it as a duplicate of an existing listener).</returns>
        protected override bool AddListenerToSourceToTargetMap(object source, IWeakEventListener listener)
        {
            PropertyChangedTarget tuple = listener as PropertyChangedTarget;
            // A count of 1 means this is the first target for this source. True is returned only
            // then, so StartListening subscribes to each source once.
            bool addedItem = AddTargetToSourceToTargetMapAcquiresLock(source, tuple, _sourceToTargets) == 1;

            return addedItem;
        }

        /// <summary>
        /// Subclass can either implement this abstract method directly, or reuse default delivery
        /// mechanism by implementing one of the variants of the abstract method.  In either case,
        /// the subclass *must* make sure it guarantees that WPF's memory protection model is maintained.
        /// This means don't reference set a listener into ReceiveWeakEvent that isn't guaranteed
        /// to outlive the Event Manager. Likewise, don't reference the event source without storing it
        /// in a WeakRef. Furthermore, don't call OnEvent unless the sender is alive.
        /// </summary>
        /// <param name="source">Object firing the event.</param>
        /// <param name="e">Arguments for the event; subclass should know the type of argument it
        /// gets for a particular event.</param>
        protected override void DeliverEventToListeners(object source, EventArgs e)
        {
            DeliverEventToListenersAcquiresLock(source, e, _sourceToTargets, GetListenerFromPropertyChangedTarget);
        }

        /// <summary>
        /// Subclass can override this method to decide whether it wants to deliver its event to a particular
        /// listener.  In addition, the subclass can return false to remove the listener from the table,
        /// meaning it will not only not deliver the event, but also be removed from its internal table.
        /// This allows subclass's to automatically purge the table to get rid of dead listeners.
        /// </summary>
        /// <param name="source">Object on which the listener is to be removed.</param>
        /// <param name="listener">Listener to remove from the list.</param>
        /// <returns>true to pass the listener to ReceiveWeakEvent, false to not pass it and
        /// to make it eligible for removal from the table by WeakEventManager</returns>
        protected override bool RemoveListenerFromMap(object source, IWeakEventListener listener)
        {
            // A remaining count of 0 returns true, meaning the source has no targets left.
            bool removedItem = RemoveListenerFromTargetMapAcquiresLock(source, listener, _sourceToTargets, IsPropertyChangedTargetToRemove) == 0;

            return removedItem;
        }

        /// <summary>
        /// Subclass can implement this method to be called periodically to purge the table
        /// of listeners that are no longer eligible.  This prevents the table from holding onto
        /// garbage forever, even when listeners are garbage-collected.
        /// </summary>
        /// <returns>Returns true if the wildcard storage can be disposed</returns>
        protected override bool PurgeSourceToTargetMap()
        {
            // Entries whose listener has been collected are removed here, which keeps dead targets
            // from piling up.
            return PurgeDeadItemsFromMapAcquiresLock(_sourceToTargets, IsPropertyChangedTargetDead);
        }

        /// <summary>
        /// Determines whether the propertyChangedTarget is dead.
        /// </summary>
        /// <param name="propertyChangedTarget">The propertyChangedTarget.</param>
        /// <returns>
        /// 	<c>true</c> if the propertyChangedTarget is dead; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsPropertyChangedTargetDead(PropertyChangedTarget propertyChangedTarget)
        {
            // Only the listener is checked here; the wrapper itself is held strongly by the map.
            return !propertyChangedTarget.Target.IsAlive;
        }

        /// <summary>
        /// Determines whether the target pair should be removed based on its pair.
        /// </summary>
        /// <param name="targetPair">The target pair.</param>
        /// <returns>
        /// 	<c>true</c> if the target is dead; otherwise, <c>false</c>.
        /// </returns>
        private bool IsPropertyChangedTargetToRemove(KeyValuePair<PropertyChangedTarget, IWeakEventListener> targetPair)
        {
            PropertyChangedTarget argumentTarget = targetPair.Value as PropertyChangedTarget;
            IWeakEventListener target = argumentTarget.Target.Target as IWeakEventListener;
            PropertyChangedTarget sourceTarget = targetPair.Key;

            // Listeners are matched by reference, so two equal but distinct listeners are never
            // treated as the same.
            bool sameTarget = ReferenceEquals(sourceTarget.Target.Target, target);
            string changedPropertyName = argumentTarget.PropertyName;
            if (sameTarget && changedPropertyName == null)
            {
                throw new ArgumentNullException(changedPropertyName);
            }

            // Property names are matched ignoring case, the same way they are during delivery.
            bool samePropertyName = string.Compare(sourceTarget.PropertyName, changedPropertyName, StringComparison.OrdinalIgnoreCase) == 0;

            return sameTarget && samePropertyName;
        }

        /// <summary>
        /// Gets the listener from the target and the event pair.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="e">The event arguments.</param>
        /// <returns>Returns the listener from the target</returns>
        private static IWeakEventListener GetListenerFromPropertyChangedTarget(PropertyChangedTarget target, EventArgs e)
        {
            IWeakEventListener listener = null;

            // Note that weak events allow non-INPC listeners to filter against nulls.
            if (target.Target.IsAlive)
            {
                PropertyChangedEventArgs propertyChangedArg = e as PropertyChangedEventArgs;
                if (propertyChangedArg != null)
                {
                    string propertyChangedArgName = propertyChangedArg.PropertyName;
                    // A null or empty name in the event means several properties may have changed,
                    // so every live target receives it. A target registered with an empty name
                    // receives every change.
                    if (string.IsNullOrEmpty(propertyChangedArgName) || string.IsNullOrEmpty(target.PropertyName)
                        || string.Compare(target.PropertyName, propertyChangedArgName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // The listener may have been collected after the IsAlive check; in that
                        // case null is returned and the event is not delivered to it.
                        listener = target.Target.Target as IWeakEventListener;
                    }
                }
            }

            return listener;
        }

        /// <summary>
        /// On the property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The event is passed to the WeakEventManager delivery path, which calls
            // DeliverEventToListeners.
            DeliverEvent(sender, e);
        }

        /// <summary>
        /// Helper class used to wrap the actual target of the property changed and link it to
        /// the string name of the property we want to listen for.  It is also used in search criterion.
        /// </summary>
        private class PropertyChangedTarget : IWeakEventListener
        {
            /// <summary>
            /// Initializes a new instance of the PropertyChangedTarget class.
            /// </summary>
            /// <param name="target">The target.</param>
            /// <param name="propertyName">Name of the property.</param>
            public PropertyChangedTarget(IWeakEventListener target, string propertyName)
            {
                // The weak reference means this wrapper never keeps the listener alive.
                Target = new WeakReference(target);
                PropertyName = propertyName;
            }

            /// <summary>
            /// Gets the weak reference of the target
            /// </summary>
            /// <value>The target.</value>
            public WeakReference Target { get; private set; }

            /// <summary>
            /// Gets the target's name of the property we care about.
            /// </summary>
            /// <value>Name of the property.</value>
            public string PropertyName { get; private set; }

            /// <summary>
            /// Receives the weak event.
            /// </summary>
            /// <param name="managerType">Type of the manager.</param>
            /// <param name="sender">The sender.</param>
            /// <param name="e">The e.</param>
            /// <returns>true if the event was sucessfully received; otherwise, false</returns>
            public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
            {
                bool passedOn = false;
                // Reports false when the listener has been collected or does not implement
                // IWeakEventListener.
                if (Target.IsAlive)
                {
                    IWeakEventListener listener = Target.Target as IWeakEventListener;
                    if (listener != null)
                    {
                        passedOn = listener.ReceiveWeakEvent(managerType, sender, e);
                    }
                }

                return passedOn;
            }
        }
    }
}
