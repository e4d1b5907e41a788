using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new (IModelNotificationManager had no implementation): the notification manager of a transaction
    // manager's model, which tells the observers of an element (or of the whole model) of the changes that the
    // manager's transactions make as they are done, undone or redone.

    /// <summary>
    /// Registers the observers of a model's changes and tells them of the changes of each completed transaction.
    /// </summary>
    internal sealed class ModelNotificationManager : IModelNotificationOperate
    {
        private readonly List<KeyValuePair<Element, IModelObserver>> _observers = new List<KeyValuePair<Element, IModelObserver>>();
        private readonly Element _root;

        /// <summary>
        /// Creates the notification manager of a model.
        /// </summary>
        /// <param name="root">The root element of the model, or null.</param>
        public ModelNotificationManager(Element root)
        {
            _root = root;
        }

        /// <inheritdoc />
        public void AddObserver(IModelObserver observer)
        {
            AddObserver(null, observer);
        }

        /// <inheritdoc />
        public void RemoveObserver(IModelObserver observer)
        {
            RemoveObserver(null, observer);
        }

        /// <inheritdoc />
        public void AddObserver(Element element, IModelObserver observer)
        {
            var registration = new KeyValuePair<Element, IModelObserver>(element, observer);
            if (observer != null && !_observers.Contains(registration))
            {
                _observers.Add(registration);
            }
        }

        /// <inheritdoc />
        public void RemoveObserver(Element element, IModelObserver observer)
        {
            _observers.Remove(new KeyValuePair<Element, IModelObserver>(element, observer));
        }

        /// <inheritdoc />
        public bool IsObserver(Element element, IModelObserver observer)
        {
            return _observers.Contains(new KeyValuePair<Element, IModelObserver>(element, observer));
        }

        /// <inheritdoc />
        public void FireEvents(IEnumerable<TransactionItem> items)
        {
            FireEvents(items, null);
        }

        /// <summary>
        /// Tells the observers of the changes of a transaction, in the order given: done (a commit or redo, each move
        /// at the index it was made at) or undone (each move back to the index it came from). Without a direction, a
        /// move counts as done when its component stands in its new owner now, at its index there.
        /// </summary>
        /// <param name="items">The changes, in the order they are told.</param>
        /// <param name="done">Whether they are done or undone; null to work it out from each component.</param>
        internal void FireEvents(IEnumerable<TransactionItem> items, bool? done)
        {
            foreach (var item in items)
            {
                var move = item as OwnerComponentTransactionItem;
                if (move != null)
                {
                    var component = move.TargetElement;
                    var forward = done ?? component.Owner == move.NewOwner;
                    var from = forward ? move.OldOwner : move.NewOwner;
                    var to = forward ? move.NewOwner : move.OldOwner;
                    if (from != null)
                    {
                        ObserversOf(from).ForEach(observer => observer.ComponentRemoved(from, component, item));
                    }
                    if (to != null)
                    {
                        var index = done == null ? to.Components.ToList().IndexOf(component) : forward ? move.NewComponentIndex : move.OldComponentIndex;
                        ObserversOf(to).ForEach(observer => observer.ComponentAdded(to, component, index, item));
                    }
                    else
                    {
                        // An observer of the element that left the model says whether it goes on observing it.
                        foreach (var observer in _observers.Where(pair => pair.Key == component).Select(pair => pair.Value).ToList())
                        {
                            if (!observer.ModelDetached(component))
                            {
                                RemoveObserver(component, observer);
                            }
                        }
                    }
                }
                else if (item.PropertyName != null && item.TargetElement != null)
                {
                    ObserversOf(item.TargetElement).ForEach(observer => observer.ModelPropertyChanged(item.TargetElement, item.PropertyName, item));
                }
            }
        }

        /// <inheritdoc />
        public void PurgeDeadElements()
        {
            // An element other than the model's root that has no owner has left the model.
            _observers.RemoveAll(pair => pair.Key != null && pair.Key != _root && pair.Key.Owner == null);
        }

        private List<IModelObserver> ObserversOf(Element element)
        {
            return _observers.Where(pair => pair.Key == null || pair.Key == element).Select(pair => pair.Value).Distinct().ToList();
        }
    }
}
