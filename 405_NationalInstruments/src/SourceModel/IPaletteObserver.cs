using System.Collections.Generic;
using System.Linq;

// Written new (declared in no part): the observers of a palette and the notification manager of a palette that tells
// them of its changes, from their users (the docked palette and palette control view models, the modes palette
// editor's project observer, 334's palette index).
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Hears of the changes of a palette (<see cref="Palette.NotificationManager"/>).
    /// </summary>
    public interface IPaletteObserver
    {
        /// <summary>A property of an element changed.</summary>
        /// <param name="item">The element.</param>
        /// <param name="propertyName">The property's name.</param>
        void PaletteItemPropertyChanged(PaletteElement item, string propertyName);

        /// <summary>An element was added to a category.</summary>
        /// <param name="owner">The category.</param>
        /// <param name="newChild">The element.</param>
        /// <param name="insertedAtIndex">Its index among the category's elements.</param>
        void PaletteItemAdded(PaletteElement owner, PaletteElement newChild, int insertedAtIndex);

        /// <summary>An element was removed from a category.</summary>
        /// <param name="owner">The category.</param>
        /// <param name="oldChild">The element.</param>
        void PaletteItemRemoved(PaletteElement owner, PaletteElement oldChild);
    }

    /// <summary>
    /// Tells the observers of a palette of its changes. An observer watches the whole palette (added for a null
    /// element) or the part of it at and below one element.
    /// </summary>
    public class PaletteNotificationManager
    {
        private readonly List<KeyValuePair<PaletteElement, IPaletteObserver>> _observers = new List<KeyValuePair<PaletteElement, IPaletteObserver>>();

        /// <summary>Adds an observer.</summary>
        /// <param name="element">The element whose part of the palette it watches, or null for the whole palette.</param>
        /// <param name="observer">The observer.</param>
        public void AddObserver(PaletteElement element, IPaletteObserver observer)
        {
            if (observer != null && !_observers.Any(pair => pair.Key == element && pair.Value == observer))
            {
                _observers.Add(new KeyValuePair<PaletteElement, IPaletteObserver>(element, observer));
            }
        }

        /// <summary>Removes an observer added for the same element.</summary>
        /// <param name="element">The element it was added for, or null.</param>
        /// <param name="observer">The observer.</param>
        public void RemoveObserver(PaletteElement element, IPaletteObserver observer)
        {
            _observers.RemoveAll(pair => pair.Key == element && pair.Value == observer);
        }

        /// <summary>Tells the observers that a property of an element changed.</summary>
        public void NotifyPropertyChanged(PaletteElement item, string propertyName)
        {
            foreach (var observer in ObserversOf(item))
            {
                observer.PaletteItemPropertyChanged(item, propertyName);
            }
        }

        /// <summary>Tells the observers that an element was added to a category.</summary>
        public void NotifyItemAdded(PaletteElement owner, PaletteElement newChild, int insertedAtIndex)
        {
            foreach (var observer in ObserversOf(owner))
            {
                observer.PaletteItemAdded(owner, newChild, insertedAtIndex);
            }
        }

        /// <summary>Tells the observers that an element was removed from a category.</summary>
        public void NotifyItemRemoved(PaletteElement owner, PaletteElement oldChild)
        {
            foreach (var observer in ObserversOf(owner))
            {
                observer.PaletteItemRemoved(owner, oldChild);
            }
        }

        private List<IPaletteObserver> ObserversOf(PaletteElement changed)
        {
            // A copy: an observer may add or remove observers while it is told.
            return _observers.Where(pair => pair.Key == null || IsAtOrBelow(changed, pair.Key)).Select(pair => pair.Value).Distinct().ToList();
        }

        private static bool IsAtOrBelow(PaletteElement element, PaletteElement ancestor)
        {
            for (var current = element; current != null; current = current.Parent)
            {
                if (current == ancestor)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
