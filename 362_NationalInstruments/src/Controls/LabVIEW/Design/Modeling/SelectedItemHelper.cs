/*
 * Keeps one selected element of a ListModelElement valid as the list changes. The constructor
 * subscribes to CollectionChanged, each change shifts the stored index to follow the same element
 * where possible, and ComputeSelectedItem clamps that index into range and assigns SelectedItem.
 * Assigning SelectedItem re-derives SelectedIndex and raises SelectedItemChanged only when the
 * reference changes.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// Helper for controls deriving from Selector.
    /// </summary>
    public class SelectedItemHelper
    {
        private readonly ListModelElement _sourceList;

        private XamlElement _selectedItem;
       
        #region Construction

        /// <summary>
        /// Constructs an instance of SelectedItemHelper.
        /// </summary>
        /// <param name="sourceList">The source list.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
            Justification = "Default & erroring behavior fine")]
        public SelectedItemHelper(ListModelElement sourceList)
        {
            _sourceList = sourceList;
            _sourceList.CollectionChanged += OnSourceCollectionChanged;
            // -1 selects the first item, or nothing with index -1 when the list is empty.
            ComputeSelectedItem(-1);
        }

        #endregion

        #region Methods

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            int proposedIndex = SelectedIndex;

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        // Insertion at or before the selection pushes it right; e.g. with
                        // selection 2, three items added at index 1 give 5.
                        if (e.NewStartingIndex <= SelectedIndex)
                            proposedIndex = e.NewItems.Count + SelectedIndex;
                        break;
                    }
                case NotifyCollectionChangedAction.Remove:
                    {
                        // lastIndex is one past the removed range; e.g. with selection 5, two
                        // items removed from index 1 give lastIndex 3 and a new index of 3. If the
                        // selected item itself was removed, the index is kept and clamped below.
                        int lastIndex = e.OldStartingIndex + e.OldItems.Count;
                        if (lastIndex <= SelectedIndex)
                            proposedIndex = SelectedIndex - e.OldItems.Count;
                        break;
                    }
                case NotifyCollectionChangedAction.Move:
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Reset:
                    // These keep the numeric index, so the selection may now point at a different
                    // element.
                    break;
            }

            ComputeSelectedItem(proposedIndex);
        }

        private void ComputeSelectedItem(int proposedIndex)
        {
			if (_sourceList.Count == 0)
			{
				SelectedIndex = -1;
				SelectedItem = null;
			}
			else if (proposedIndex < 0)
			{
				SelectedIndex = 0;
				SelectedItem = _sourceList[0];
			}
			else if (proposedIndex >= _sourceList.Count)
			{
				// An index past the end, such as after removing the last selected item, clamps to
				// the final item.
				SelectedIndex = _sourceList.Count - 1;
				SelectedItem = _sourceList[SelectedIndex];
			}
			else
			{
				SelectedIndex = proposedIndex;
				SelectedItem = _sourceList[SelectedIndex];
			}
		}

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        /// <value>The selected item.</value>
        public XamlElement SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (!ReferenceEquals(SelectedItem, value))
                {
                    // Replaces whatever index ComputeSelectedItem just assigned with the list's
                    // IndexOf result; when the reference is unchanged this is skipped and the
                    // assigned index stands.
                    SelectedIndex = _sourceList.IndexOf(value);
                    _selectedItem = value;
                    RaiseSelectedItemChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the index of the selected.
        /// </summary>
        /// <value>The index of the selected.</value>
        private int SelectedIndex { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when [selected item changed].
        /// </summary>
        public event EventHandler SelectedItemChanged;

        private void RaiseSelectedItemChanged()
        {
            // The local copy stops a handler removed between the null check and the call from
            // causing a null invocation.
            var eh = SelectedItemChanged;
            if (eh != null)
                eh(this, EventArgs.Empty);
        }

        #endregion
    }
}
