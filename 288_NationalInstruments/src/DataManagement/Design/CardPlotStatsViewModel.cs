/*
 * Exposes one plot's formatted last value, minimum and maximum as bindable strings, read from a
 * shared observable list of statistics entries. The entry used is the first whose Name equals the
 * plot label given to the constructor. The constructor fills the backing fields directly. Every
 * later change to the list reruns the same lookup through RefreshStats and assigns the properties
 * so that each raises a change notification. When no entry matches, all three show the localized
 * no-value text.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Resources;

namespace NationalInstruments.DataManagement.Design
{
    internal sealed class CardPlotStatsViewModel : ViewModelBase
    {
        private readonly ObservableCollection<StatisticsData> _statisticsData;
        private readonly string _plotLabel;
        private string _lastValue;
        private string _minimum;
        private string _maximum;

        public CardPlotStatsViewModel(ObservableCollection<StatisticsData> statisticsData, string plotLabel)
        {
            _statisticsData = statisticsData;
            _plotLabel = plotLabel;
            // Subscribing before the first lookup means that any change to the list, including
            // changes to entries for other plots, triggers a full refresh.
            _statisticsData.CollectionChanged += StatisticsDataCollectionChanged;
            var firstData = _statisticsData.FirstOrDefault(s => s.Name == _plotLabel);

            if (firstData != null)
            {
                // Fields are set directly here instead of through the properties, because no
                // binding can be listening while the object is still being constructed.
                _lastValue = firstData.LastValueFormatted;
                _minimum = firstData.MinFormatted;
                _maximum = firstData.MaxFormatted;
                return;
            }

            _lastValue = LocalizedStrings.NoValueFloatingPoint;
            _minimum = LocalizedStrings.NoValueFloatingPoint;
            _maximum = LocalizedStrings.NoValueFloatingPoint;
        }

        private void StatisticsDataCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshStats();
        }

        private void RefreshStats()
        {
            // Only the first entry with a matching name is used, and later duplicates are ignored.
            // Changing values inside an existing entry does not raise CollectionChanged, so only
            // changes to the list itself cause a refresh.
            var firstData = _statisticsData.FirstOrDefault(s => s.Name == _plotLabel);

            if (firstData != null)
            {
                LastValue = firstData.LastValueFormatted;
                Minimum = firstData.MinFormatted;
                Maximum = firstData.MaxFormatted;
                return;
            }

            LastValue = LocalizedStrings.NoValueFloatingPoint;
            Minimum = LocalizedStrings.NoValueFloatingPoint;
            Maximum = LocalizedStrings.NoValueFloatingPoint;
        }

        /// <summary>
        /// Each setter raises a notification on every assignment, even when the value is unchanged.
        /// </summary>
        public string LastValue
        {
            get => _lastValue;
            set
            {
                _lastValue = value;
                NotifyPropertyChanged(nameof(LastValue));
            }
        }

        public string Minimum
        {
            get => _minimum;
            set
            {
                _minimum = value;
                NotifyPropertyChanged(nameof(Minimum));
            }
        }

        public string Maximum
        {
            get => _maximum;
            set
            {
                _maximum = value;
                NotifyPropertyChanged(nameof(Maximum));
            }
        }
    }
}
