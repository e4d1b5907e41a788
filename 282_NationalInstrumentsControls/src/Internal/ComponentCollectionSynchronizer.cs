namespace NationalInstruments.Controls.Internal
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments.Controls.Primitives;

    /// <summary>
    /// Provides synchronization between a <see cref="NotifyingCollection{TComponent}">collection of component objects</see>
    /// and a <see cref="NotifyingCollection{TProxy}">collection of proxy objects</see>.
    /// </summary>
    /// <typeparam name="TComponent">The type of items contained in the component collection.</typeparam>
    /// <typeparam name="TProxy">The type of items contained in the proxy collection.</typeparam>
    /// <remarks>
    /// The proxy collection is automatically maintained to match the settings of the component collection.
    /// </remarks>
    [SuppressMessage("Microsoft.Design", "CA1812:ComponentCollectionSynchronizer<TComponent, TProxy> is an internal class that is apparently never instantiated. If so, remove the code from the assembly. If this class is intended to contain only static members, make it static (Shared in Visual Basic).", Justification = "Moving to roslyn")]
    internal sealed class ComponentCollectionSynchronizer<TComponent, TProxy>
    {
        #region Owner Interface

        /// <summary>
        /// Provides <see cref="ComponentCollectionSynchronizer{TComponent,TProxy}"/> instances with required custom functionality.
        /// </summary>
        public interface IOwner
        {
            /// <summary>
            /// Gets a value indicating whether a default item of the proxy collection is required even when the component
            /// collection is empty.
            /// </summary>
            /// <value>
            /// a value of <see langword="true"/> if the proxy is required; otherwise a value of <see langword="false"/>.
            /// </value>
            Boolean DefaultItemRequired { get; }

            /// <summary>
            /// Gets the required proxy collection item count.
            /// </summary>
            /// <value>The negatable integral of the required of the proxy collection item count.</value>
            Int32 RequiredCount { get; }

            /// <summary>
            /// Creates new proxy item for the specified component.
            /// </summary>
            /// <param name="component">The component.</param>
            /// <returns>A synchronization proxy.</returns>
            TProxy CreateProxyItem(TComponent component);

            /// <summary>
            /// Creates new proxy item for the specified proxy collection index.
            /// </summary>
            /// <param name="proxyIndex">The index in the proxy of the proxy.</param>
            /// <returns>A synchronization proxy.</returns>
            TProxy CreateProxyItem(Int32 proxyIndex);

            /// <summary>
            /// Raised when the maintained proxy collection changes.
            /// </summary>
            /// <param name="componentCollectionEventArgs">The arguments describing the component collection change.</param>
            void OnProxyCollectionUpdated(NotifyCollectionChangingEventArgs componentCollectionEventArgs);
        }
        #endregion

        #region Fields
        /// <summary>
        /// The owner decides whether a default item is needed, how many proxies are required, and
        /// how to create proxies for components or for indexes.
        /// </summary>
        private readonly IOwner _owner;
        #endregion

        /// <summary>
        /// Initializes an instance of the <see cref="ComponentCollectionSynchronizer{TComponent,TProxy}"/> class.
        /// </summary>
        /// <param name="owner">The owner of the synchronizer.</param>
        /// <param name="componentCollection">The collection of components, used as the master of the synchronization.</param>
        /// <param name="proxyCollection">The collection of proxies, used as the slave of the synchronization.</param>
        public ComponentCollectionSynchronizer(IOwner owner, NotifyingCollection<TComponent> componentCollection, NotifyingCollection<TProxy> proxyCollection)
        {
            _owner = owner;
            ComponentCollection = componentCollection;
            ProxyCollection = proxyCollection;

            // The synchronizer reacts to the Changing event, so it sees the collection's new
            // contents together with the old and new items.
            ComponentCollection.CollectionChanging += OnComponentCollectionChanging;
        }

        /// <summary>
        /// Gets the managed component collection.
        /// </summary>
        /// <value>The managed component collection.</value>
        public NotifyingCollection<TComponent> ComponentCollection { get; }

        /// <summary>
        /// Gets the managed proxy collection.
        /// </summary>
        /// <value>The managed proxy collection.</value>
        public NotifyingCollection<TProxy> ProxyCollection { get; }

        /// <summary>
        /// Returns the managed collections to their original states.
        /// </summary>
        public void Reset()
        {
            // An empty component collection is left alone, so the proxies are not touched here.
            if (ComponentCollection.Count == 0)
            {
                // Do nothing - there's no need to reset
                return;
            }

            Func<Action> raiseChanged;
            // Builds a change that removes every component from index 0 and runs it through the
            // same handler that keeps the proxies in step.
            var notifyEvents = NotifyCollectionChangingEventArgs.Create(ComponentCollection, ComponentCollection, 0, out raiseChanged);
            OnComponentCollectionChanging(null, notifyEvents);

            // The owner is notified by the handler before raiseChanged runs; the returned callback
            // may be null and is only run when present.
            var accept = raiseChanged();
            accept?.Invoke();
        }

        /// <summary>
        /// Resynchronizes the proxy collection with the component collection.
        /// </summary>
        /// <param name="removeOnly">
        /// a value of <see langword="true"/> to only remove surplus proxies; otherwise a value of <see langword="false"/>.
        /// </param>
        public void Refresh(Boolean removeOnly = false)
        {
            // To refresh the proxy, okay to just cause a "remove" action - 
            // Synchronization will recreate/reconfigure all the proxies
            if (!removeOnly)
            {
                // Empty lists starting at Count describe a change that adds and removes nothing,
                // so only the proxies from Count up to the required count are rebuilt.
                OnComponentCollectionChanging(ComponentCollection.Count, Default<Object>.EmptyArray, Default<Object>.EmptyArray);
            }

            // Remove all proxies beyond item 'owner.DefaultItemRequired() ? Math.Max(component.Count, 1), component.Count)'
            var desiredCount = _owner.DefaultItemRequired ? 1 : 0; // max with 1 if required
            // Example: DefaultItemRequired true, RequiredCount 3 and 2 components keep 3 proxies;
            // with 5 components, 5 are kept.
            MathUtility.UseIfLarger(_owner.RequiredCount, ref desiredCount); // except when required is larger
            MathUtility.UseIfLarger(ComponentCollection.Count, ref desiredCount); // no less than the component count

            // Only extra proxies at the end are removed; missing ones are never added here.
            var range = ProxyCollection.Count - desiredCount;
            if (range > 0)
            {
                // Surplus proxies are always removed from the end, so proxies at lower indexes
                // keep their positions.
                ProxyCollection.RemoveRange(desiredCount, range);
            }
        }

        /// <summary>
        /// Handles the <see cref="INotifyCollectionChanging.CollectionChanging"/> event for the <see cref="ComponentCollection"/>, maintaining the <see cref="ProxyCollection"/>.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnComponentCollectionChanging(Object sender, NotifyCollectionChangingEventArgs e)
        {
            // The proxies are updated first, so the owner sees the proxy collection already
            // changed when it is notified.
            OnComponentCollectionChanging(e.StartingIndex, e.NewItems, e.OldItems);

            _owner.OnProxyCollectionUpdated(e);
        }

        /// <summary>
        /// Synchronization based on a component collection notification event.
        /// </summary>
        /// <param name="startIndex">The starting index of the changes notification.</param>
        /// <param name="newItems">The new component items that are being added to the collection.</param>
        /// <param name="oldItems">The old component items that are being removed from the collection.</param>
        private void OnComponentCollectionChanging(Int32 startIndex, IList newItems, IList oldItems)
        {
            // Maintain an interesting invariant: 
            // If the component collection is larger than the required proxy collection item count, the item counts match.
            // Otherwise the proxy count immediately has a length of required item count.
            // Therefore, during change notification any change is in the uninverted intersection of the two ranges.
            // That is, any component change is "unstacked" from the proxy.  Proxies below the 
            // required count are "unstacked" with the components, because there either are or aren't
            // beyond the proxies.

            // Make note that there are two structures at play here - the old target, and the new target
            // With the new target, the proxy at an index directly reflects the component at that index
            // With the old target, we need to translate the target because it doesn't have additions and removals relavent
            // to the new target

            var replaceCount = newItems.Count;
            // removeCount grows during the loop to cover kept proxies, so ReplaceRange removes
            // exactly as many as it puts back.
            var removeCount = oldItems.Count;
            // ComponentCollection.Count is read as the count after the change, so the size before
            // the change is that count minus the removed items plus the new ones.
            var oldCount = ComponentCollection.Count - removeCount + replaceCount;
            // The number of required proxy slots from startIndex onward; it can be zero or
            // negative when startIndex is past the required count.
            var newRange = _owner.RequiredCount - startIndex;

            // The number of proxies to rebuild is the largest of: components past startIndex when
            // the old count was below the required count, the required slots left, and the new
            // items.
            var componentChangeCount = Math.Min(oldCount < _owner.RequiredCount ? ComponentCollection.Count - startIndex : 0, ComponentCollection.Count);
            MathUtility.UseIfLarger(newRange, ref componentChangeCount);
            MathUtility.UseIfLarger(replaceCount, ref componentChangeCount);

            // With a default item required, a change on an empty collection still yields one
            // proxy, built from its index.
            if (_owner.DefaultItemRequired && oldCount == 0 && componentChangeCount == 0)
            {
                componentChangeCount = 1;
            }

            var resultingArray = new TProxy[componentChangeCount];
            for (var index = 0; index < componentChangeCount; index++)
            {
                TProxy proxyAtIndex;
                var destinationIndex = index + startIndex;

                if (index < replaceCount)
                {
                    // If it's less than replaceCount: this is an "add" or a "replace", so we always create new proxy item
                    var component = newItems[index].AssertType<TComponent>();
                    proxyAtIndex = _owner.CreateProxyItem(component);
                    // A new component landing where a proxy already sits beyond the component
                    // count takes that proxy's slot, so the slot is counted as removed.
                    if (index >= removeCount && destinationIndex < ProxyCollection.Count && destinationIndex >= ComponentCollection.Count)
                    {
                        // An item "needs to stay" if this is an add and there is already a proxy there that isn't part of the components anyway
                        removeCount++;
                    }
                }
                else if (destinationIndex < oldCount)
                {
                    // Only applies to "add" style events. See note above - We translate the new target to an old target
                    var actualIndex = destinationIndex + oldItems.Count - replaceCount;

                    // Grab the proxy at that old index
                    proxyAtIndex = ProxyCollection[actualIndex];

                    // It's absolutely required that the above collection have an item, because the "target" class has this invariant maintained
                    // with it's collection.  We can count on that because we can only ever add one item at a time, so the old invariant must have been met

                    // Ensure that we don't remove this item - it still stays
                    removeCount++;
                }
                else if (destinationIndex < ProxyCollection.Count && destinationIndex >= ComponentCollection.Count)
                {
                    // Only applies to "remove" style events - there is a proxy at the index, and there is no component at the new index
                    proxyAtIndex = ProxyCollection[destinationIndex];

                    // Ensure that we don't remove this item - it still stays
                    removeCount++;
                }
                else
                {
                    // There is no proxy here, and there are several reasons why:
                    // Only applies to "remove" style events - the old collection didn't have enough children to fill the required proxy count
                    // Only applies to "add" style events - There are no pre-existing proxies at the destination index previously
                    // Any other combination:
                    // The destination index is still outside the intersection of the ranges (an impossible situation)
                    proxyAtIndex = _owner.CreateProxyItem(destinationIndex);
                }

                resultingArray[index] = proxyAtIndex;
            }

            // This replaces removeCount proxies at startIndex with the rebuilt proxies in one
            // call.
            ProxyCollection.ReplaceRange(startIndex, removeCount, resultingArray);
        }
    }
}
