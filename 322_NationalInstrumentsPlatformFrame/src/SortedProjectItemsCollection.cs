/*
 * An observable list of ProjectItemViewModel wrappers over the active project's items, kept in
 * order of each item's leaf name under the current culture. Assigning ProjectManager rebuilds the
 * list, and weak listeners on the project's item collection and on each item's property changes
 * then keep it current. Added items are placed by binary search, removed ones are dropped, and a
 * renamed item is taken out and reinserted at its new position. ReceiveWeakEvent routes both kinds
 * of notice by their manager type.
 */
namespace NationalInstruments.PlatformFramework.Diagnostics
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SourceModel.Shell;

    /// <summary>
    /// Sorted Project Items Collection.
    /// </summary>
    public class SortedProjectItemsCollection : ObservableCollection<ProjectItemViewModel>, IWeakEventListener
    {
        private IDocumentManager _projectManager;
        /// <summary>
        /// The item collection being listened to, kept so its listener can be removed when the
        /// manager is reassigned.
        /// </summary>
        private INotifyCollectionChanged _projectItems;

        /// <summary>
        /// Gets or sets the project manager.
        /// </summary>
        /// <value>The project manager.</value>
        public IDocumentManager ProjectManager
        {
            get
            {
                return _projectManager;
            }

            set
            {
                Verifier.VerifyArgumentIsNotNull(value, "value");
                // Listeners for the old collection and its items are removed before the list is
                // cleared, so later notices from the old project no longer reach this list.
                if (_projectItems != null)
                {
                    CollectionChangedEventManager.RemoveListener(_projectItems, this);
                    foreach (ProjectItemViewModel oldItem in this)
                    {
                        PropertyChangedEventManager.RemoveListener((INotifyPropertyChanged)oldItem.ItemData, this, string.Empty);
                    }
                }

                _projectManager = value;
            
                // The collection is captured as it is now, so a later change of ActiveProject is
                // only followed when this setter runs again.
                _projectItems = _projectManager.ActiveProject.ProjectItems;
                CollectionChangedEventManager.AddListener(_projectItems, this);
                Clear();
                var projectItems = _projectManager.ActiveProject.ProjectItems.ToArray();
                // The initial order uses the same culture-aware leaf-name comparison as
                // InsertItemSorted.
                Array.Sort(projectItems, delegate(Envoy x, Envoy y) { return string.Compare(x.Name.Leaf, y.Name.Leaf, StringComparison.CurrentCulture); });
                ProjectItemViewModel[] wrappedProjectItems = new ProjectItemViewModel[projectItems.Length];

                for (int i = 0; i < wrappedProjectItems.Length; i++)
                {
                    wrappedProjectItems[i] = new ProjectItemViewModel(projectItems[i]);
                    PropertyChangedEventManager.AddListener(projectItems[i], this, string.Empty);
                }

                EnumerableHelper.AddRange(this, wrappedProjectItems);
            }
        }

        /// <summary>
        /// Called when [collection changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Old items are removed before new ones are inserted, so a replace notice swaps the
            // wrapper. Each wrapper is found by comparing its ItemData with the envoy.
            if (e.OldItems != null)
            {
                foreach (Envoy item in e.OldItems)
                {
                    PropertyChangedEventManager.RemoveListener(item, this, String.Empty);
                    ProjectItemViewModel projectItem = this.Find(x => x.ItemData.Equals(item));
                    Remove(projectItem);
                }
            }

            if (e.NewItems != null)
            {
                foreach (Envoy item in e.NewItems)
                {
                    PropertyChangedEventManager.AddListener(item, this, String.Empty);
                    InsertItemSorted(new ProjectItemViewModel(item));
                }
            }
        }

        private void OnNameChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every property notice of a subscribed item arrives here, but only a Name change can
            // move an item; it is moved by removing its wrapper and reinserting it.
            if (e.PropertyName == "Name")
            {
                ProjectItemViewModel projectItem = this.Find(x => x.ItemData.Equals(sender));
                Remove(projectItem);
                InsertItemSorted(projectItem);
            }
        }

        private void InsertItemSorted(ProjectItemViewModel model)
        {
            int minIndex = 0;
            int maxIndex = Count;

            // This is an upper-bound binary search: an equal name moves minIndex past it, so the
            // new item lands after existing equal names. For example, inserting b into a, b, b, c:
            // mid 2 is b, so min becomes 3; mid 3 is c, so max becomes 3; the item goes in at
            // index 3. An empty list inserts at 0.
            while (minIndex < maxIndex)
            {
                int midIndex = (minIndex + maxIndex) / 2;

                if (0 <= string.Compare(model.Name.Leaf, this[midIndex].Name.Leaf, StringComparison.CurrentCulture))
                {
                    minIndex = midIndex + 1;
                }
                else
                {
                    maxIndex = midIndex;
                }
            }

            int insertIndex = maxIndex;

            InsertItem(insertIndex, model);
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                OnNameChanged(sender, (PropertyChangedEventArgs)e);
                return true;
            }
            else if (managerType == typeof(CollectionChangedEventManager))
            {
                OnCollectionChanged(sender, (NotifyCollectionChangedEventArgs)e);
                return true;
            }

            // Notices from any other manager type are reported as not handled.
            return false;
        }
    }
}
