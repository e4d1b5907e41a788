/*
 * Presents a data item's bindings as an observable sequence for views. It listens to the data item
 * and turns a DPBindingsView change into a Reset collection notification followed by a Count
 * property notification. Count, enumeration and ToString all give empty results while the data
 * item has no VirtualInstrument.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Specialized;
using System.ComponentModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// This class implements an observable list of data item bindings.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "TODO")]
    public class DataItemBindingObservableView : INotifyCollectionChanged, IEnumerable<DataItemDPBinding>, IEnumerable, INotifyPropertyChanged
    {
        /// <summary>
        /// Data item whose bindings are listed; its PropertyChanged event drives this view's
        /// notifications.
        /// </summary>
        private DataItem _dataItem;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dataItem">The data item to create a binding for.</param>
        public DataItemBindingObservableView(DataItem dataItem)
        {
            _dataItem = dataItem;
            _dataItem.PropertyChanged += new PropertyChangedEventHandler(_dataItem_PropertyChanged);
        }

        private void _dataItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reset is raised because a property change carries no detail of which bindings
            // changed, so listeners must enumerate again.
            if (e.PropertyName == "DPBindingsView")
            {
                // The Count notification sits inside this check, so it is raised only when a
                // CollectionChanged handler is attached, even if PropertyChanged has listeners.
                if (CollectionChanged != null)
                {
                    CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    OnCountChanged();
                }
            }
        }

        /// <summary>
        /// Gets the count of bindings.
        /// </summary>
        public int Count
        {
            get
            {
                // Count is taken from the binding manager's bound controls while enumeration
                // yields DPBindings(), so the two are computed from separate sources.
                if (_dataItem.VirtualInstrument == null)
                    return 0;
                // Each control bound to this data item counts as a binding.
                return _dataItem.VirtualInstrument.BindingManager.GetBoundControls(_dataItem).Count();
            }
        }

        /// <inheritdoc/>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <inheritdoc/>
        public IEnumerator<DataItemDPBinding> GetEnumerator()
        {
            // Without a VirtualInstrument, an empty enumerator is returned instead of querying
            // DPBindings.
            if (_dataItem.VirtualInstrument == null)
                return Enumerable.Empty<DataItemDPBinding>().GetEnumerator();
            return _dataItem.DPBindings().GetEnumerator();
        }

        /// <summary>
        /// The non-generic path repeats the same logic as the generic enumerator.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            if (_dataItem.VirtualInstrument == null)
                return Enumerable.Empty<DataItemDPBinding>().GetEnumerator();
            return _dataItem.DPBindings().GetEnumerator();
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            string ret = string.Empty;
            // Example: two bindings give their ToString texts joined by a single newline; no
            // VirtualInstrument gives an empty string.
            if (_dataItem.VirtualInstrument != null)
                ret = string.Join("\n", _dataItem.DPBindings().Select(dp => dp.ToString()));
            return ret;
        }

        #region INotifyPropertyChanged Members

        /// <inheritdoc/>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for Count only; this view never raises any other property name.
        /// </summary>
        private void OnCountChanged()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("Count"));
            }
        }

        #endregion
    }
}
