using System.Collections.ObjectModel;
using System.ComponentModel;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Data model for displaying data aggregates.
    /// </summary>
    public class HtmlDataGridColumnAggregateDataModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Label and type are copied from the source model at construction. The setters below
        /// change only these fields and never write back to _aggregateModel.
        /// </summary>
        private HtmlDataGridColumnModel _columnModel;
        private HtmlDataGridColumnAggregateModel _aggregateModel;
        private HtmlDataGridColumnAggregateType _aggregateType;
        private string _label;

        /// <summary>
        /// Constructor.
        /// </summary>
        public HtmlDataGridColumnAggregateDataModel(HtmlDataGridColumnAggregatesDataModel aggregatesDataModel, HtmlDataGridColumnAggregateModel aggregateModel)
        {
            _columnModel = aggregatesDataModel.ColumnModel;
            _aggregateModel = aggregateModel;
            _label = aggregateModel.Label;
            _aggregateType = aggregateModel.AggregateType;

            // Options are built after the fields are set and hold this instance, so their
            // IsEnabled reads its current AggregateType.
            AggregateOptions = HtmlDataGridColumnAggregateOption.GetAggregateOptions(aggregatesDataModel, this);
        }

        /// <summary>
        /// Gets the source model for the column.
        /// </summary>
        public HtmlDataGridColumnModel ColumnModel
        {
            get
            {
                return _columnModel;
            }
        }

        /// <summary>
        /// Gets the source model for this aggregate.
        /// </summary>
        public HtmlDataGridColumnAggregateModel AggregateModel
        {
            get
            {
                return _aggregateModel;
            }
        }

        /// <summary>
        /// Gets the aggregate options this aggregate can be set to.
        /// </summary>
        public Collection<HtmlDataGridColumnAggregateOption> AggregateOptions { get; private set; }

        /// <summary>
        /// Gets or sets the label for the aggregate.
        /// </summary>
        public string Label
        {
            get
            {
                return _label;
            }

            set
            {
                // No equality check; the event is raised even when the value is unchanged.
                _label = value;
                OnPropertyChanged("Label");
            }
        }

        /// <summary>
        /// Gets or sets the aggregate type.
        /// </summary>
        public HtmlDataGridColumnAggregateType AggregateType
        {
            get
            {
                return _aggregateType;
            }

            set
            {
                _aggregateType = value;

                // Any type other than None overwrites the label with that type's default,
                // discarding a custom label. Choosing None keeps the current label.
                if (_aggregateType != HtmlDataGridColumnAggregateType.None)
                {
                    _label = _aggregateType.GetDefaultLabel();
                    OnPropertyChanged("Label");
                }

                // AggregateDisplayName is derived from the type, so both are announced together.
                OnPropertyChanged("AggregateType");
                OnPropertyChanged("AggregateDisplayName");
            }
        }

        /// <summary>
        /// Gets the localized display name of the aggregate type.
        /// </summary>
        public string AggregateDisplayName
        {
            get
            {
                return LocalizationHelpers.GetLocalizedEnumString(_aggregateType, typeof(HtmlDataGridColumnAggregateType));
            }
        }

        /// <summary>
        /// Occurs when a property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Triggers the <see cref="PropertyChanged"/> event.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers, nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
