using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace System.Windows
{
    /// <summary>WeakEventManager is based providing a weak listener option for otherwise strongly-referenced events.
    /// For more information, see http://msdn.microsoft.com/library/aa970850(VS.95).aspx .</summary>
    public abstract class WeakEventManager : DependencyObject
    {
        /// <summary>
        /// One manager per registered type; later registration for the same type replaces the
        /// earlier one. This dictionary is used without a lock.
        /// </summary>
        private static readonly Dictionary<Type, WeakEventManager> _managers = new Dictionary<Type, WeakEventManager>();
        private bool _cleanUpScheduled;
        private object _managerLock = new object();
        private object _cleanUpScheduledLock = new object();
        /// <summary>
        /// Both sources and listeners are held weakly, so subscribing keeps neither alive.
        /// </summary>
        private readonly Dictionary<WeakReference, List<WeakReference>> _sourceToTargetMap = new Dictionary<WeakReference, List<WeakReference>>();
        /// <summary>
        /// Index from a source's hash code to the weak keys of sources with that hash, so a live
        /// source can find its key. Several distinct sources can share a hash, hence a list.
        /// </summary>
        private readonly Dictionary<int, List<WeakReference>> _hashToWeakReference = new Dictionary<int, List<WeakReference>>();

        /// <summary>Called when our widget needs to begin listening from a new source.</summary>
        protected abstract void StartListening(object source);

        /// <summary>Called when the manager is no longer listening to a particular source, to stop overhead.</summary>
        protected abstract void StopListening(object source);

        /// <summary>Constructs a WeakEventManager</summary>
        protected WeakEventManager()
        { }

        /// <summary>Static helper method for getting a WeakEventManager.</summary>
        /// <remarks>Outside of initializing managers of particular types, this method is the preferred means
        /// of retrieving a WeakEventManager</remarks>
        [SuppressMessage("Microsoft.Security", "CA2119:SealMethodsThatSatisfyPrivateInterfaces")]
        public static WeakEventManager GetCurrentManager(Type type)
        {
            WeakEventManager value;
            // Returns null for a type that has not been registered.
            if (_managers.TryGetValue(type, out value))
            {
                return value;
            }
            return null;
        }

        /// <summary> SetCurrentManager is used by WeakEventManagers to register a manager for their own type. </summary>
        // This is an entry point that would not exist in coverage in a release build, if it were to exist at all
        [ExcludeFromCodeCoverage]
        public static void SetCurrentManager(Type type, WeakEventManager manager)
        {
            _managers[type] = manager;
        }

        /// <summary> This method is protected for use by derived classes, to schedule cleanup of dead and no-longer-required
        /// listeners. </summary>
        protected void ScheduleCleanup()
        {
            // The flag is tested and set under the lock, but the dispatch happens outside it, so
            // at most one purge is queued at a time.
            bool enqueueCleanup = false;
            lock (_cleanUpScheduledLock)
            {
                if (!_cleanUpScheduled)
                {
                    _cleanUpScheduled = true;
                    enqueueCleanup = true;
                }
            }

            if (enqueueCleanup)
            {
                // We Invoke instead of having two DispatcherTimer properties, to reduce complexity
                Dispatcher.BeginInvoke(CallPurge);
            }
        }

        /// <summary> This is the public face of the add listeners behavior. It uses a resource manager provided method
        /// to determine which resource to listen to if multiple events exist. </summary>
        protected void ProtectedAddListener(object source, IWeakEventListener listener)
        {
            // StartListening is called only for the first listener of a source, because the map
            // reports a count of exactly 1.
            if (AddListenerToSourceToTargetMap(source, listener))
            {
                StartListening(source);
            }
            ScheduleCleanup();
        }

        /// <summary> This Protected method frees a listener from the list of things to call when a event
        /// occurs on the source object; as opposed to having to wait for garbarage collection </summary>
        protected void ProtectedRemoveListener(object source, IWeakEventListener listener)
        {
            // StopListening is called only when the source's last listener is removed.
            if (RemoveListenerFromMap(source, listener))
            {
                StopListening(source);
            }
            ScheduleCleanup();
        }

        /// <summary> This method routes the event to all listeners, by determining which the correct
        /// the list of targets based on the sources </summary>
        protected void DeliverEvent(object sender, EventArgs e)
        {
            // Cleanup is scheduled after every delivery so dead listeners found during delivery
            // are removed later.
            DeliverEventToListeners(sender, e);
            ScheduleCleanup();
        }

        /// <summary>Deletes items form map, while acquiring the lock first</summary>
        protected bool PurgeDeadItemsFromMapAcquiresLock<TTargetType>(Dictionary<WeakReference, List<TTargetType>> sourcesToListenersMap, Predicate<TTargetType> isDead)
        {
            bool changedMap = false;

            lock (_managerLock)
            {
                // Clean WR to Hashcode map
                List<int> wrToHashKeysToDelete = new List<int>();
                List<WeakReference> subsetOfWRToDelete = null;
                foreach (var wrAndListenerListPair in _hashToWeakReference)
                {
                    List<WeakReference> wrList = wrAndListenerListPair.Value;
                    // Every weak key in a hash bucket is checked; a bucket whose keys are all dead
                    // is dropped whole.
                    subsetOfWRToDelete = wrList.Where(IsHashedSourceDead<TTargetType>).ToList();
                    if (subsetOfWRToDelete.Count() == wrAndListenerListPair.Value.Count)
                    {
                        wrToHashKeysToDelete.Add(wrAndListenerListPair.Key);
                    }
                    else
                    {
                        foreach (WeakReference wr in subsetOfWRToDelete)
                        {
                            wrAndListenerListPair.Value.Remove(wr);
                        }
                        //Work around to see if any WR with a particular hashcode are in the list
                        if (wrAndListenerListPair.Value.Count == 0)
                        {
                            wrToHashKeysToDelete.Add(wrAndListenerListPair.Key);
                        }
                    }
                }

                foreach (int key in wrToHashKeysToDelete)
                {
                    _hashToWeakReference.Remove(key);
                }

                // Clean dead sources
                bool removedSource = false;
                // Sources that have been collected are dropped along with all their listeners.
                // StopListening is not called for them because their object is gone.
                subsetOfWRToDelete = sourcesToListenersMap.Keys.Where(IsSourceKeyDead<TTargetType>).ToList();
                foreach (WeakReference wr in subsetOfWRToDelete)
                {
                    sourcesToListenersMap.Remove(wr);
                    removedSource = true;
                }
                subsetOfWRToDelete.Clear();

                // Clean dead listeners
                foreach (var sourcesToListenersPair in sourcesToListenersMap)
                {
                    // Target is read before IsAlive so the source stays strongly held for
                    // StopListening below.
                    object source = sourcesToListenersPair.Key.Target;
                    if (sourcesToListenersPair.Key.IsAlive)
                    {
                        List<TTargetType> listeners = sourcesToListenersPair.Value;
                        //We can't remove things, while enumerating over them
                        var listenersToRemove = listeners.Where(target => isDead(target)).ToArray();
                        foreach (TTargetType listener in listenersToRemove)
                        {
                            listeners.Remove(listener);
                            removedSource = true;
                        }
                        // Clean source we are listening to, if they have no listeners
                        if (listeners.Count == 0)
                        {
                            subsetOfWRToDelete.Add(sourcesToListenersPair.Key);
                            // A live source whose listeners all died is unsubscribed and removed.
                            StopListening(source);
                        }
                    }
                    else
                    {
                        subsetOfWRToDelete.Add(sourcesToListenersPair.Key);
                    }
                }

                // After iterating, delete old sources
                foreach (var source in subsetOfWRToDelete)
                {
                    sourcesToListenersMap.Remove(source);
                }

                // Remove any extra entries in the Hashcodes list
                wrToHashKeysToDelete.Clear();
                // The removed keys are also taken out of the hash index so it never points at keys
                // the map no longer holds.
                foreach (var item in _hashToWeakReference)
                {
                    foreach (var w in subsetOfWRToDelete)
                    {
                        item.Value.Remove(w);
                        if (item.Value.Count == 0)
                        {
                            wrToHashKeysToDelete.Add(item.Key);
                        }
                    }
                }
                foreach (int key in wrToHashKeysToDelete)
                {
                    _hashToWeakReference.Remove(key);
                }
                // Reports a change when a dead source or listener was removed; dropping a live
                // source with no listeners alone does not count.
                changedMap = removedSource;
            }
            return changedMap;
        }

        /// <summary>Purge all dead keys from SourceToTarget Map</summary>
        protected virtual bool PurgeSourceToTargetMap()
        {
            return PurgeDeadItemsFromMapAcquiresLock(_sourceToTargetMap, IsWeakReferenceTargetDead);
        }

        /// <summary> Given a source, In order to remove its corresponding listener, iterate the principal
        /// Source:Listeners Dictionary, finding the key (the WeakReference to source) corresponding
        /// to the source passed by the user, and removing the target WeakReference pertaining to
        /// the source passed in by the user.
        /// </summary> 
        protected int RemoveListenerFromTargetMapAcquiresLock<TTargetType>(object source, IWeakEventListener listener, Dictionary<WeakReference, List<TTargetType>> sourcesToListenersMap, Predicate<KeyValuePair<TTargetType, IWeakEventListener>> shouldRemoveTarget)
        {
            lock (_managerLock)
            {
                var targetList = FindTargetListReturnedListNeedsLock(source, sourcesToListenersMap);
                // -1 means the source was never subscribed, which differs from 0, meaning its last
                // listener was just removed.
                int count = -1;
                if (targetList != null)
                {
                    // Only the first matching target is removed, so a listener added twice needs
                    // two removals.
                    var targetToRemove = targetList.FirstOrDefault(t => shouldRemoveTarget(new KeyValuePair<TTargetType, IWeakEventListener>(t, listener)));
                    if (targetToRemove != null)
                    {
                        targetList.Remove(targetToRemove);
                    }
                    count = targetList.Count;
                }
                if (count == 0)
                {
                    // No more listeners exist for this source, remove the source
                    WeakReference sourceSubscriptionKey = FindWeakReferenceToSourceCallerNeedsLock(source);
                    sourcesToListenersMap.Remove(sourceSubscriptionKey);
                    // A source whose hash code has changed since it was added will not be found in
                    // the index here.
                    int hashcode = source.GetHashCode(); // try to create subscription
                    _hashToWeakReference[hashcode].Remove(sourceSubscriptionKey);
                    // Work around to see if any WR with a particular hashcode are in the list.
                    if (_hashToWeakReference[hashcode].Count == 0)
                    {
                        _hashToWeakReference.Remove(hashcode);
                    }
                }
                return count;
            }
        }

        /// <summary>This method removes the target object from the source list in the map</summary>
        protected virtual bool RemoveListenerFromMap(object source, IWeakEventListener listener)
        {
            bool lastListenerRemovedForSource = RemoveListenerFromTargetMapAcquiresLock(source, listener, _sourceToTargetMap, IsTargetToRemove) == 0;
            return lastListenerRemovedForSource;
        }

        /// <summary>Dead Entry Cleanup</summary>
        protected bool Purge()
        {
            bool changed = PurgeSourceToTargetMap();
            return changed;
        }

        /// <summary>Add Target Method, acquires a lock before changing.</summary>
        protected int AddTargetToSourceToTargetMapAcquiresLock<TTargetType>(object source, TTargetType target, Dictionary<WeakReference, List<TTargetType>> sourcesToListenersMap)
        {
            lock (_managerLock)
            {
                WeakReference sourceSubscriptionKey = null;
                bool isNewSource = false;
                int hashcode = source.GetHashCode();
                List<WeakReference> wrList;
                if (_hashToWeakReference.TryGetValue(hashcode, out wrList))
                {
                    // Lookup uses reference identity, so objects that are equal but distinct get
                    // separate subscriptions.
                    sourceSubscriptionKey = wrList.FirstOrDefault(s => object.ReferenceEquals(s.Target, source));
                    if (sourceSubscriptionKey == null)
                    {
                        sourceSubscriptionKey = new WeakReference(source);
                        _hashToWeakReference[hashcode].Add(sourceSubscriptionKey);
                        isNewSource = true;
                    }
                }
                else
                {
                    sourceSubscriptionKey = new WeakReference(source);
                    var weakrefList = new List<WeakReference>();
                    weakrefList.Add(sourceSubscriptionKey);
                    _hashToWeakReference.Add(hashcode, weakrefList);
                    isNewSource = true;
                }

                List<TTargetType> subscriptionTargets;
                if (isNewSource)
                {
                    subscriptionTargets = new List<TTargetType>();
                    sourcesToListenersMap.Add(sourceSubscriptionKey, subscriptionTargets);
                }
                else
                {
                    subscriptionTargets = sourcesToListenersMap[sourceSubscriptionKey];
                }

                subscriptionTargets.Add(target);

                // A count of 1 means the source has just gained its first listener;
                // AddListenerToSourceToTargetMap relies on this.
                int listenerCount = subscriptionTargets.Count;
                return listenerCount;
            }
        }

        /// <summary>Add the specified listener to the specified source and notifies sub-classes if it's a new source or not.</summary>
        protected virtual bool AddListenerToSourceToTargetMap(object source, IWeakEventListener listener)
        {
            bool isNewSource = AddTargetToSourceToTargetMapAcquiresLock(source, new WeakReference(listener), _sourceToTargetMap) == 1;
            return isNewSource;
        }

        /// <summary>This method delivers events to all of the listeners of a specified source, unless is was canceled.</summary>
        protected void DeliverEventToListenersAcquiresLock<TTargetType>
            (object source, EventArgs e, Dictionary<WeakReference, List<TTargetType>> sourcesToListenersMap, GetListenerFromEventTarget<TTargetType> getListener)
        {
            TTargetType[] targets = null;

            lock (_managerLock)
            {
                // Go thru our object to map searching for the target thats subscribed to the source that fired the event
                var targetList = FindTargetListReturnedListNeedsLock(source, sourcesToListenersMap);
                if (targetList != null)
                {
                    // Targets are copied under the lock and delivered outside it, so listeners can
                    // add or remove subscriptions during delivery without deadlock or changing the
                    // list being enumerated.
                    targets = targetList.ToArray();
                }
            }
            if (targets != null)
            {
                // The source is still alive, and we can deliver the event to its listener
                foreach (var target in targets)
                {
                    var listener = getListener(target, e);
                    if (listener != null)
                    {
                        // The manager's runtime type is passed as the event identity, so listeners
                        // can tell which manager delivered the event.
                        listener.ReceiveWeakEvent(GetType(), source, e);
                    }
                }
            }
        }

        /// <summary>Called when a source fires an event, and delivers the event to its listeners.</summary>
        protected virtual void DeliverEventToListeners(object source, EventArgs e)
        {
            DeliverEventToListenersAcquiresLock(source, e, _sourceToTargetMap, GetListenerFromTarget);
        }

        /// <summary>Finds target targed list, which requires a lock.</summary>
        private List<TTargetType> FindTargetListReturnedListNeedsLock<TTargetType>(object source, Dictionary<WeakReference, List<TTargetType>> sourcesToListenersMap)
        {
            // The lock is re-entrant, so callers that already hold it can use this method.
            lock (_managerLock)
            {
                WeakReference sourceSubscriptionKey = FindWeakReferenceToSourceCallerNeedsLock(source); // try to find a preexisting subscription
                List<TTargetType> targetList = null;
                if (sourceSubscriptionKey != null)
                {
                    sourcesToListenersMap.TryGetValue(sourceSubscriptionKey, out targetList);
                }
                return targetList;
            }
        }

        /// <summary>Check if a WeakReference is dead</summary>
        private static bool IsWeakReferenceTargetDead(WeakReference weakReference)
        {
            // The "Source" in the data structure is in a weak reference 
            // Since we cannot keep raw strong referenes, but must store them in a weak wrapper 
            // If the source dies, the weakly wrapped target is unreachable/dead as well
            return (!weakReference.IsAlive);
        }

        /// <summary>Get the listener, by checking if the WeakReference is alive, and see if the target it holds is a IWeakEventListener</summary>
        private static IWeakEventListener GetListenerFromTarget(WeakReference target, EventArgs e)
        {
            IWeakEventListener listener = null;
            if (target.IsAlive)
            {
                // IWeakEventListener is a way to tweak how the event gets delivered.
                listener = target.Target as IWeakEventListener;
            }
            return listener;
        }

        //  This is a delegate for RemoveListenerFromTargetMapAcquiresLock
        private bool IsTargetToRemove(KeyValuePair<WeakReference, IWeakEventListener> targetPair)
        {
            // Matches only when the weak target is the very listener instance being removed.
            return object.ReferenceEquals(targetPair.Key.Target, targetPair.Value);
        }

        /// <summary>This flag will need to be changed, before something is cleaned up</summary>
        private void CallPurge()
        {
            // The flag is cleared only after the purge, so cleanup requested during a purge is not
            // queued twice.
            Purge();
            lock (_cleanUpScheduledLock)
            {
                _cleanUpScheduled = false;
            }
        }

        /// <summary>Find a source weakreference that acquired a lock</summary>
        private WeakReference FindWeakReferenceToSourceCallerNeedsLock(object source)
        {
            WeakReference sourceSubscriptionKey = null;
            List<WeakReference> wrList;
            // A null source is never found.
            if (source != null && _hashToWeakReference.TryGetValue(source.GetHashCode(), out wrList))
            {
                sourceSubscriptionKey = wrList.FirstOrDefault(s => object.ReferenceEquals(s.Target, source));
            }
            return sourceSubscriptionKey;
        }

        /// <summary>This is a delegate for PurgeDeadItemsFromMapAcquiresLock</summary>
        // In a generic method the extensive use of delegates prevented the reuse of lambdas.
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        private static bool IsHashedSourceDead<TTargetType>(WeakReference wr)
        {
            return (!wr.IsAlive);
        }

        /// <summary>This is a delegate for PurgeDeadItemsFromMapAcquiresLock</summary>
        // In a generic method the extensive use of delegates prevented the reuse of lambdas.
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        private static bool IsSourceKeyDead<TTargetType>(WeakReference weakReference)
        {
            return (!weakReference.IsAlive);
        }

        /// <summary> Delegate to get access to the listener contained in the targetted type </summary>
        // .NET defines this as a delegate
        protected delegate IWeakEventListener GetListenerFromEventTarget<TTargetType>(TTargetType target, EventArgs e);

    }
}
