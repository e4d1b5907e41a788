using System;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Helper class to manage highlighting an item.
    /// </summary>
    internal class HighlightableItemHelper : IHighlightable
    {
        /// <summary>
        /// Backing field for <see cref="IHighlightable.Highlight"/>.
        /// </summary>
        private Boolean _highlighted;

        /// <summary>
        /// Observer.
        /// </summary>
        private WeakReference<IObservePathHighlights> _observer;

        /// <inheritdoc/>
        public Boolean Highlight
        {
            // Setting the same value raises no notification.
            get => _highlighted;
            set
            {
                if (_highlighted != value)
                {
                    _highlighted = value;
                    NotifyObservers();
                }
            }
        }

        /// <inheritdoc/>
        public void AttachObserver(IObservePathHighlights observer)
        {
            // A weak reference lets the observer be collected; only one observer is kept and
            // attaching replaces the previous one.
            _observer = new WeakReference<IObservePathHighlights>(observer);
        }

        /// <summary>
        /// Notifies the observer.
        /// </summary>
        private void NotifyObservers()
        {
            // Does nothing if no observer was attached or the observer has been collected.
            if (_observer != null && _observer.TryGetTarget(out var observer))
            {
                observer.OnHighlightChanged(_highlighted);
            }
        }
    }
}
