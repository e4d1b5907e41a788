using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts the plots of a digital graph (its AllPlots) into the items of a plot legend: each digital plot followed by
    /// its signal plots, so a signal's row stands under the plot whose colours it takes. The items are the plots themselves
    /// (not their observers), which the legend's commands act on; the list follows changes to the plots and their signals.
    /// </summary>
    public sealed class DigitalPlotsForLegendConverter : IValueConverter
    {
        /// <summary>Returns the legend items of the plots in <paramref name="value"/>, or the value itself when it is no collection.</summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is IEnumerable plots ? new DigitalPlotLegendItems(plots) : value;
        }

        /// <summary>Not supported: the legend only reads its items.</summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The digital plots with their signal plots, listed anew (and reported as a reset) whenever the plots or the
        /// signals of one of them change.
        /// </summary>
        internal sealed class DigitalPlotLegendItems : IEnumerable, INotifyCollectionChanged
        {
            private readonly IEnumerable _plots;
            private readonly List<INotifyCollectionChanged> _watchedSignals = new List<INotifyCollectionChanged>();

            public DigitalPlotLegendItems(IEnumerable plots)
            {
                _plots = plots;
                if (plots is INotifyCollectionChanged notifyingPlots)
                {
                    notifyingPlots.CollectionChanged += OnCollectionChanged;
                }

                WatchSignals();
            }

            public event NotifyCollectionChangedEventHandler CollectionChanged;

            public IEnumerator GetEnumerator()
            {
                foreach (object item in _plots)
                {
                    object plot = item.UnwrapTo<PlotBase>() ?? item;
                    yield return plot;
                    if (plot is DigitalPlot digitalPlot)
                    {
                        foreach (object signal in digitalPlot.AllSignalPlots)
                        {
                            yield return signal.UnwrapTo<DigitalSignalPlot>() ?? signal;
                        }
                    }
                }
            }

            private void WatchSignals()
            {
                foreach (INotifyCollectionChanged signals in _watchedSignals)
                {
                    signals.CollectionChanged -= OnCollectionChanged;
                }

                _watchedSignals.Clear();
                foreach (object item in _plots)
                {
                    DigitalPlot digitalPlot = item.UnwrapTo<DigitalPlot>();
                    if (digitalPlot != null)
                    {
                        digitalPlot.AllSignalPlots.CollectionChanged += OnCollectionChanged;
                        _watchedSignals.Add(digitalPlot.AllSignalPlots);
                    }
                }
            }

            private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                // A plot added or removed brings its signals in or out of the watch.
                if (ReferenceEquals(sender, _plots))
                {
                    WatchSignals();
                }

                CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }
    }
}
