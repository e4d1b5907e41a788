using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{    
    /// <summary>
    /// Data item default value provider
    /// </summary>
    public class DataItemDefaultValueProvider : IDefaultValueProvider
    {
        private readonly DataItem _dataItem;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="dataItem">Type: <see cref="DataItem"/></param>
        public DataItemDefaultValueProvider(DataItem dataItem)
        {
            _dataItem = dataItem;
        }

        /// <inheritdoc/>
        public object DefaultValue
        {
            get { return _dataItem.DefaultValue; }
            // Setting the default value has a side effect on the current value of the data item.
            set
            {
                // Clone the current value if it isn't already set.  This will cause the current value
                // to be saved, preventing it from being lost when the default value changes.
                if (!_dataItem.CurrentValueSet)
                {
                    // Before the default changes, an unset current value is pinned to the old
                    // default. For example, with default 5 and no current value, setting the
                    // default to 7 leaves the current value at 5.
                    _dataItem.CurrentValue = _dataItem.DefaultValue;
                }
                _dataItem.DefaultValue = value;
            }
        }

        /// <inheritdoc/>
        public bool CanResetToDefault
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public void ResetToDefault()
        {
            _dataItem.ResetToDefault();
        }

        /// <inheritdoc/>
        public object CurrentValue
        {
            get { return _dataItem.CurrentValue; }
        }

        /// <inheritdoc/>
        public void RegisterForDefaultValueChanges(IModelObserver observer)
        {
            _dataItem.TransactionManager.NotificationManager.AddObserver(_dataItem, observer);
        }

        /// <inheritdoc/>
        public bool CurrentValueIsSet
        {
            get { return _dataItem.CurrentValueSet; }
        }
    }
}
