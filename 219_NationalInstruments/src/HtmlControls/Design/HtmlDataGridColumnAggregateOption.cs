using System;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Data model for displaying a single aggregate option.
    /// </summary>
    public class HtmlDataGridColumnAggregateOption
    {
        private HtmlDataGridColumnAggregateType _aggregateType;
        private string _displayName;

        /// <summary>
        /// A function rather than a snapshot, so IsEnabled reflects the column's list at each read.
        /// </summary>
        private Func<ObservableCollection<HtmlDataGridColumnAggregateDataModel>> _getCurrentAggregates;

        private HtmlDataGridColumnAggregateDataModel _aggregate;

        /// <summary>
        /// Generates a list of all aggregate options for a column.
        /// </summary>
        /// <param name="aggregates">The column aggregates data model.</param>
        /// <param name="aggregate">The aggregate to generate possible options for.</param>
        /// <returns>A collection of all aggregate options.</returns>
        public static Collection<HtmlDataGridColumnAggregateOption> GetAggregateOptions(HtmlDataGridColumnAggregatesDataModel aggregates, HtmlDataGridColumnAggregateDataModel aggregate)
        {
            // One option per aggregate type, in the order AllAggregateTypes gives.
            Collection<HtmlDataGridColumnAggregateOption> options = new Collection<HtmlDataGridColumnAggregateOption>();

            foreach (HtmlDataGridColumnAggregateType type in HtmlDataGridColumnAggregateTypes.AllAggregateTypes)
            {
                // The lambda reads aggregates.Aggregates on every call, so a replaced collection
                // is seen too.
                options.Add(new HtmlDataGridColumnAggregateOption(type, () => aggregates.Aggregates, aggregate));
            }

            return options;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="type">The aggregate type.</param>
        /// <param name="getCurrentAggregates">A function which gets the current list of aggregates.</param>
        /// <param name="aggregate">The aggregate that owns this option.</param>
        public HtmlDataGridColumnAggregateOption(HtmlDataGridColumnAggregateType type, Func<ObservableCollection<HtmlDataGridColumnAggregateDataModel>> getCurrentAggregates, HtmlDataGridColumnAggregateDataModel aggregate)
        {
            _aggregateType = type;
            // Localized once here; the name does not change later for this option.
            _displayName = LocalizationHelpers.GetLocalizedEnumString(_aggregateType, typeof(HtmlDataGridColumnAggregateType));
            _aggregate = aggregate;
            _getCurrentAggregates = getCurrentAggregates;
        }

        /// <summary>
        /// Gets the aggregate type.
        /// </summary>
        public HtmlDataGridColumnAggregateType AggregateType
        {
            get
            {
                return _aggregateType;
            }
        }

        /// <summary>
        /// Gets the display name for this aggregate type.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _displayName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this option is enabled. This depends on the function specified as
        /// getCurrentAggregates in the constructor. If the function returns a collection which contains an
        /// aggregate of this type, this value will be false, otherwise it will be true.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                // The owner's own current type always stays enabled, even though the column
                // contains it. Example: with Sum and Average in the column, the Sum aggregate sees
                // Sum enabled, Average disabled and other types enabled.
                return _aggregate.AggregateType == _aggregateType || _getCurrentAggregates().Any(a => a.AggregateType == _aggregateType) == false;
            }
        }
    }
}
