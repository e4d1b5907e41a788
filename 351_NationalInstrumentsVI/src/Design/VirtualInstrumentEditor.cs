using MMD = NationalInstruments.MocCommon.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Virtual Instrument Editors.
    /// </summary>
    public class VirtualInstrumentEditor : ElementViewModel
    {
        private readonly ObservableCollection<MMD.DataItemEditor> _dataItems = new ObservableCollection<MMD.DataItemEditor>();

        /// <summary>
        /// Initializes a new instance of the editor class.
        /// </summary>
        public VirtualInstrumentEditor(VirtualInstrument vi)
            : base(vi)
        {
            // Editors are built once from the model's current data items; later changes arrive
            // through ComponentAdded and ComponentRemoved.
            foreach (DataItem dataItem in VirtualInstrument.DataItems)
            {
                var editor = new MMD.DataItemEditor(dataItem);
                editor.PropertyChanged += HandleDataItemPropertyChanged;
                _dataItems.Add(editor);
            }
        }

        /// <summary>
        /// Retrieves the VirtualInstrument for this editor.
        /// </summary>
        public VirtualInstrument VirtualInstrument => (VirtualInstrument)Element;

        /// <summary>
        /// Gets the name of the VirtualInstrument instance.
        /// </summary>
        public string Name => VirtualInstrument.Name.Last;

        /// <summary>
        /// Returns the VirtualInstruments dataitems.
        /// </summary>
        public ObservableCollection<MMD.DataItemEditor> DataItems => _dataItems;
        /// <summary>
        /// Add a data item to the view model when it is added to the model.
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            var dataItem = newComponent as DataItem;

            // Every data item is given an editor, as at construction, so it appears in Inputs or
            // Outputs.
            if (dataItem != null)
            {
                var insertIndex = insertedAtIndex;
                var newItem = new MMD.DataItemEditor(dataItem);
                newItem.PropertyChanged += HandleDataItemPropertyChanged;
                // An index outside 0..Count, including a negative one, appends instead of
                // throwing, so order stays best-effort.
                if (insertIndex >= 0 && insertIndex <= _dataItems.Count)
                {
                    _dataItems.Insert(insertIndex, newItem);
                }
                else
                {
                    _dataItems.Add(newItem);
                }
                
                // Inputs and Outputs are computed on each read, so bindings only refresh when
                // these notifications are raised.
                NotifyPropertyChanged(nameof(Inputs));
                NotifyPropertyChanged(nameof(Outputs));
            }
        }
        /// <summary>
        /// Remove View Model for Data Item in case whenever model is changed.
        /// </summary>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);
            var dataItem = oldComponent as DataItem;

            if (dataItem != null)
            {
                // When no editor matches, FirstOrDefault yields null and RemoveDataItem does
                // nothing.
                RemoveDataItem(_dataItems.FirstOrDefault(d => d.Element == dataItem));
            }
        }
        private void HandleDataItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of CallDirection can move an item between Inputs and Outputs.
            if (e.PropertyName == nameof(MMD.DataItemEditor.CallDirection))
            {
                NotifyPropertyChanged(nameof(Inputs));
                NotifyPropertyChanged(nameof(Outputs));
            }
        }

        private void RemoveDataItem(MMD.DataItemEditor editor)
        {
            if (editor != null)
            {
                _dataItems.Remove(editor);
                NotifyPropertyChanged(nameof(Inputs));
                NotifyPropertyChanged(nameof(Outputs));
            }
        }

        /// <summary>
        /// Retrieves all data items that are inputs.
        /// </summary>
        public IEnumerable<MMD.DataItemEditor> Inputs
        {
            // In/out items appear in both Inputs and Outputs.
            get { return _dataItems.Where(item => item.IsInOrInOut); }
        }

        /// <summary>
        /// Retrieves all data items that are outputs.
        /// </summary>
        public IEnumerable<MMD.DataItemEditor> Outputs
        {
            get { return _dataItems.Where(item => item.IsOutOrInOut); }
        }
    }
}
