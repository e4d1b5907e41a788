/*
 * Keeps an owned list of child components for a piece of diagram content and reports property
 * changes to subscribers. Subclasses reset that list with ClearComponents and use
 * AddSingletonComponent to keep at most one component of a given type. NotifyObservers is the
 * public entry point; it routes through OnPropertyChanged, which subclasses may override, before
 * raising PropertyChanged.
 */
using System.Collections.Generic;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.SourceModel;
using System.Linq;
using System.ComponentModel;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    public abstract class BaseContent : Content, IDspNotifyPropertyChanged
    {
        protected BaseContent()
        {
            // The collection is created with this instance as its owner and is the only storage
            // behind Components.
            _components = new OwnerComponentCollection(this);
        }

        public override IEnumerable<Element> Components => _components;

        private readonly OwnerComponentCollection _components;

        protected void ClearComponents()
        {
            _components.Clear();
        }

        /// <summary>
        /// Deletes every existing component of type T before adding the new one. A null argument
        /// therefore removes them all and adds nothing. An argument whose AsElement is null throws,
        /// but only after the old ones are already deleted.
        /// </summary>
        protected void AddSingletonComponent<T>(T newSingleton) where T : IElement
        {
            // ToArray takes a snapshot so that deleting components does not change the sequence
            // being looped over.
            var existingSingletons = Components.OfType<T>().ToArray();
            foreach (var existingSingleton in existingSingletons)
            {
                existingSingleton.AsElement.Delete();
            }
            if (newSingleton != null)
            {
                if (newSingleton.AsElement == null)
                {
                    throw new System.ArgumentException($"{nameof(newSingleton)} is not a valid element", nameof(newSingleton));
                }
                AddComponent(newSingleton.AsElement);
            }
        }

        public virtual Element AsElement => this;

        public void NotifyObservers(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
