using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Specialization of PropertyIdentifierDataModel that is able to
    /// manipulate model properties referencing model collections.
    /// </summary>
    public abstract class CollectionPropertyViewModel : PropertyIdentifierDataModel
    {
        private XamlElement _model;
        private XamlElementViewModelCollection _collection;
        private SimpleCommand _deleteCommand;

        /// <summary>
        /// Wraps the single source element in a sequence, because the base constructor takes an
        /// enumerable of elements.
        /// </summary>
        new public static IEnumerable<XamlElement> ToEnumerable(XamlElement element)
        {
            yield return element;
        }

        /// <summary>
        /// Gets the collection of view models that are associated with
        /// the list model element.
        /// </summary>
        public XamlElementViewModelCollection Collection
        {
            get
            {
                // The collection is built lazily on the first read from the list element that the
                // property identifier references.
                if (_collection == null)
                {
                    ListModelElement source = (ListModelElement)_model.GetReferenceProperty(Identifier);
                    CreateAndBindCollection(source);
                }
                return _collection;
            }
        }

        /// <summary>
        /// Initializes a new instance of CollectionPropertyViewModel for a particular
        /// listmodeleement property.
        /// </summary>
        /// <param name="source">The source of the data items.</param>
        /// <param name="property">The property identifier corresponding to the
        /// the column definitions collection.</param>
        protected CollectionPropertyViewModel(XamlElement source, PropertyIdentifier property)
            : base(ToEnumerable(source), property)
        {
            _model = source;
        }

        /// <summary>
        /// Part of the logic that resets the property in the view model
        /// when a swap of referents occurs on the source.  Results in a
        /// refresh of the collection source.
        /// </summary>
        protected override void UpdatePropertyValueIfNeededCore()
        {
            base.UpdatePropertyValueIfNeededCore();
            // When the source swaps referents, the view model collection is rebuilt from the new
            // list, and consumers are told that Collection changed.
            ListModelElement source = (ListModelElement)_model.GetReferenceProperty(Identifier);
            CreateAndBindCollection(source);
            RaisePropertyChanged("Collection");
        }

        private void CreateAndBindCollection(ListModelElement source)
        {
            // The handler is detached from the old collection first, so a replaced collection
            // cannot keep firing selection updates.
            if (_collection != null)
            {
                _collection.CollectionChanged -= OnCollectionItemsChanged;
            }

            _collection = CreateViewModelCollection(source);
            _collection.CollectionChanged += OnCollectionItemsChanged;
        }

        /// <summary>
        /// Creates a view model collection according to a specific model
        /// collection.  In other words, this method is able to generate the
        /// mapping between a collection in the source to a collection in the
        /// domain model.
        /// </summary>
        /// <param name="source">A collection of models from which a collection
        /// of corresponding view models is to be generated.</param>
        /// <returns>The generated view model collection.</returns>
        protected abstract XamlElementViewModelCollection CreateViewModelCollection(ListModelElement source);

        /// <summary>
        /// React when the CollectionChanged event is fired by the exposed
        /// collection.
        /// </summary>
        /// <param name="sender">Object raising the event.</param>
        /// <param name="e">Details of the event.</param>
        protected virtual void OnCollectionItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any add, remove or replace can move or drop the selection, so the
            // selection-dependent properties are re-raised.
            OnSelectedItemChanged();
        }

        /// <summary>
        /// Gets/sets the currently selected view model.
        /// </summary>
        public XamlElementViewModel SelectedItem
        {
            get
            {
                return GetSelectedViewModel();
            }
            set
            {
                // Setting the item that is already selected does nothing, which avoids redundant
                // model writes and notifications.
                if (!object.ReferenceEquals(value, SelectedItem))
                {
                    SetSelectedViewModel(value);
                    OnSelectedItemChanged();
                }
            }
        }

        public int SelectedIndex
        {
            get
            {
                // Returns -1 when nothing is selected or the selected item is not in the
                // collection.
                return Collection.IndexOf(SelectedItem);
            }

            set
            {
                SetSelectedIndex(value);
            }
        }

        /// <summary>
        /// Queries the owner of the currently selected model element
        /// </summary>
        protected abstract XamlElementViewModel GetSelectedViewModel();

        /// <summary>
        /// Sets the model associated with the currently selected view model.
        /// </summary>
        /// <param name="selectedItem">The selected view model.</param>
        protected abstract void SetSelectedViewModel(XamlElementViewModel selectedItem);

        protected abstract void SetSelectedIndex(int selectedIndex);


        protected virtual void OnSelectedItemChanged()
        {
            // Delete is enabled only while an item is selected, so its CanExecute must be
            // re-queried on every selection change.
            if (_deleteCommand != null)
            {
                _deleteCommand.InvalidateCanExecute();
            }

            RaisePropertyChanged("SelectedItem");
            RaisePropertyChanged("SelectedIndex");
            RaisePropertyChanged("SelectedItemEditingEnabled");
        }

        /// <summary>
        /// Returns true if the there exists a selected item.
        /// </summary>
        public bool SelectedItemEditingEnabled
        {
            get
            {
                return SelectedItem != null;
            }
        }

        /// <summary>
        /// Gets the command used to delete the currently selected item
        /// in the view model collection.
        /// </summary>
        public ICommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                {
                    _deleteCommand = new SimpleCommand(
                        canExecute: ignore =>
                            {
                                return SelectedItem != null;
                            },
                        execute: ignore =>
                            {
                                OnDeleteCommand();
                            }
                        );
                }
                return _deleteCommand;
            }
        }

        /// <summary>
        /// React to a user issued delete by removing the currently
        /// selected item from the collection.
        /// </summary>
        protected virtual void OnDeleteCommand()
        {
            Collection.Remove(SelectedItem);
        }
    }

}
