using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for the <see cref="VirtualInstrument"/> element.
    /// </summary>
    public class VirtualInstrumentEditor : ElementViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualInstrumentEditor"/> class.
        /// </summary>
        /// <param name="vi">The source model.</param>
        public VirtualInstrumentEditor(VirtualInstrument vi)
            : base(vi)
        {
            // Only the items present at construction are wrapped here; later additions arrive
            // through ComponentAdded. These initial editors also forward call-direction changes
            // so that Inputs and Outputs are raised.
            foreach (DataItem item in VirtualInstrument.DataItems)
            {
                var vm = new DataItemEditor(item);
                vm.PropertyChanged += HandleDataItemPropertyChanged;
                _dataItems.Add(vm);
            }
        }

        /// <summary>
        /// Gets the virtual instrument that is the underlying source model for this editor.
        /// </summary>
        public VirtualInstrument VirtualInstrument
        {
            get
            {
                return (VirtualInstrument)Element;
            }
        }

        /// <summary>
        /// Gets the plain text name of the virtual instrument.
        /// </summary>
        public string Name
        {
            get
            {
                return VirtualInstrument.Name.Last;
            }
        }

        /// <summary>
        /// Gets a collection of view models that correspond to the data item's that
        /// belong to the virtual instrument.
        /// </summary>
        public ObservableCollection<DataItemEditor> DataItems
        {
            get
            {
                return _dataItems;
            }
        }

        /// <summary>
        /// Gets an enumeration of view models that correspond to data items with IN or IN_OUT call direction.
        /// </summary>
        public IEnumerable<DataItemEditor> Inputs
        {
            get
            {
                // Inputs and Outputs are lazy queries over the live collection, so listeners only
                // re-read them when the matching property-changed notification is raised.
                return _dataItems.Where(item => item.IsInOrInOut);
            }
        }

        /// <summary>
        /// Gets an enumeration of view models that correspond to data items with OUT or IN_OUT call direction.
        /// </summary>
        public IEnumerable<DataItemEditor> Outputs
        {
            get
            {
                return _dataItems.Where(item => item.IsOutOrInOut);
            }
        }

        /// <summary>
        /// Handles updates to the view model based upon notification from the component model that a new item has been added.
        /// </summary>
        /// <param name="owner">Element that is the owner of all sub-elements.</param>
        /// <param name="newComponent">The new element model for which the view model was created.</param>
        /// <param name="insertedAtIndex">The index that the new component was inserted at.</param>
        /// <param name="transactionItem">The <see cref = "NationalInstruments.SourceModel.TransactionItem" /> that triggered this notification..</param>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);

            DataItem dataItem = newComponent as DataItem;
            // Data items with no File are ignored, so they never get an editor and never appear in
            // Inputs or Outputs.
            if (dataItem != null && dataItem.File != null)
            {
                var index = insertedAtIndex;
                var vm = new DataItemEditor(dataItem);
                vm.PropertyChanged += HandleDataItemPropertyChanged;

                // The model index is used only when it fits the current editor list; an index
                // below zero or past the end falls back to appending, which avoids an out-of-range
                // insert.
                if (index >= 0 && index <= _dataItems.Count)
                {
                    _dataItems.Insert(index, vm);
                }
                else
                {
                    _dataItems.Add(vm);
                }
                // A new item can be an input, an output or both, so both derived views are raised.
                NotifyPropertyChanged("Inputs");
                NotifyPropertyChanged("Outputs");
            }
        }

        /// <summary>
        /// Handles updates to the view model based upon notification from the component model that an item has been removed.
        /// </summary>
        /// <param name="owner">Element that is the owner of all sub-elements.</param>
        /// <param name="oldComponent">The old instance model for which the view model was removed.</param>
        /// <param name="transactionItem">The <see cref="NationalInstruments.SourceModel.TransactionItem"/> that triggered this notification.</param>
        public override void ComponentRemoved(Element owner, Element oldComponent,
            TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);
            DataItem dataItem = oldComponent as DataItem;
            if (dataItem != null)
            {
                // FirstOrDefault returns null when no editor was created for the item, for example
                // one without a File; RemoveDataItem treats that null as a no-op.
                RemoveDataItem(_dataItems.FirstOrDefault(d => d.Element == dataItem));
            }
        }

        private void HandleDataItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a call-direction change can move an item between Inputs and Outputs, so other
            // property changes are not forwarded.
            if (e.PropertyName == "CallDirection")
            {
                NotifyPropertyChanged("Inputs");
                NotifyPropertyChanged("Outputs");
            }
        }

        private void RemoveDataItem(DataItemEditor editor)
        {
            if (null != editor)
            {
                _dataItems.Remove(editor);
                NotifyPropertyChanged("Inputs");
                NotifyPropertyChanged("Outputs");
            }
        }

        private readonly ObservableCollection<DataItemEditor> _dataItems = new ObservableCollection<DataItemEditor>();
    }
}
