using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// View model of the frequency graph, which shows the spectrum of the time-domain data and provides its commands.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class FrequencyGraphViewModel : ViewModelBase, IProvideCommandContent, IChainedService, IWeightedService
    {
        /// <summary>
        /// Holds the view that receives the plots and whose visibility gates recomputation.
        /// </summary>
        private readonly FrequencyGraph _view;
        /// <summary>
        /// Written on a background activity and read on the UI thread; the _readyForNextDataUpdate
        /// flag keeps a new run from clearing it while one is in flight.
        /// </summary>
        private readonly List<Point[]> _frequencyData = new();
        private ICompositionHost _host;
        /// <summary>
        /// Only one spectrum calculation may run at a time; requests arriving while it is false are
        /// dropped, not queued.
        /// </summary>
        private bool _readyForNextDataUpdate = true;
        private FrequencyGraphDisplayMode _displayMode;
        /// <summary>
        /// Plot colors cycle through this list, so a sixth signal reuses the first color.
        /// </summary>
        private readonly List<Brush> _colorList = new()
        {
            Brushes.Green,
            Brushes.Blue,
            Brushes.Red,
            Brushes.Orange,
            Brushes.Violet
        };
        private readonly object _plotCollectionLock = new object();

        /// <summary>
        /// Create a new instance of the <see cref="FrequencyGraphViewModel"/> class.
        /// </summary>
        /// <param name="owner">The <see cref="GraphPanelViewModel" /> that is the owner of this instance.</param>
        /// <param name="view">View containing the frequency graph.</param>
        /// <param name="host">Current composition Host.</param>
        public FrequencyGraphViewModel(IGraphPanelViewModel owner, FrequencyGraph view, ICompositionHost host)
        {
            Owner = owner;
            _host = host;
            // The view model subscribes to its owner's events and never unsubscribes, so the owner
            // keeps this instance alive.
            Owner.PropertyChanged += Owner_PropertyChanged;
            Owner.DataChanged += Owner_DataChanged;
            _view = view;
        }

        /// <summary>
        /// New data is only transformed while the panel is in frequency mode, which avoids FFT work
        /// for a hidden view.
        /// </summary>
        private void Owner_DataChanged(object sender, ValueChangedEventArgs<object> e)
        {
            if (Owner.CurrentMode == GraphViewerMode.Frequency)
            {
                UpdateFrequencyData();
            }
        }

        /// <summary>
        /// Gets or sets the graph's <see cref="FrequencyGraphDisplayMode" /> mode.
        /// </summary>
        /// <value>The <see cref="FrequencyGraphDisplayMode" />.</value>
        public FrequencyGraphDisplayMode DisplayMode
        {
            get { return _displayMode; }
            // Assigning the same mode still triggers a full recalculation; there is no equality
            // check.
            set
            {
                _displayMode = value;
                UpdateFrequencyData();
            }
        }

        /// <summary>
        /// <see langword="True"/> if the current channel that this plugin is looking at has the live data flag set on it.
        /// <see langword="False"/> if it is not, or it is not applicable
        /// </summary>
        /// <value>If the current channel is live data.</value>
        public bool LiveData => Owner.LiveData;

        /// <summary>
        /// Falls back to the host found from the view when none was passed in, and caches it once
        /// found.
        /// </summary>
        private ICompositionHost Host
        {
            get
            {
                if (_host == null)
                {
                    _host = _view.GetHost();
                }

                return _host;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="GraphPanelViewModel" /> that is the owner of this instance.
        /// </summary>
        /// <value>The <see cref="GraphPanelViewModel" /> that is the owner of this instance.</value>
        public IGraphPanelViewModel Owner { get; set; }

        private void Owner_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Nothing is recomputed or forwarded until data exists and frequency mode is active,
            // so a LiveData change outside frequency mode is not reported.
            if ((Owner.Data != null) && (Owner.CurrentMode == GraphViewerMode.Frequency))
            {
                // A moved time window or switching into frequency mode changes which samples are
                // transformed.
                if ((e.PropertyName == "ThumbnailRange") || (e.PropertyName == "CurrentMode"))
                {
                    UpdateFrequencyData();
                }

                if (e.PropertyName == "LiveData")
                {
                    NotifyPropertyChanged("LiveData");
                }
            }
        }

        /// <summary>
        /// The time range and signal slices are captured on the calling thread; only the FFT and
        /// decibel conversion run in the background.
        /// </summary>
        private void UpdateFrequencyData()
        {
            var host = Host;
            // A call made while a previous run is still busy is ignored, so the last change before
            // it finishes may not be shown until the next trigger.
            if ((host != null) && (_readyForNextDataUpdate))
            {
                if (_view.Visibility == Visibility.Visible)
                {
                    _readyForNextDataUpdate = false;
                    // Cleared before the background work so the list is rebuilt from scratch for
                    // this time range.
                    _frequencyData.Clear();
                    var axisRange = GraphAxisHelper.GetDataRange(Owner.TimeDomainGraph);
                    var samples = FrequencyHelper.GetSignalsAndDeltaTimesFromData(TimeDomainData, axisRange);

                    AsyncHelpers.IgnoreAwait(host.GetSharedExportedValue<IScheduledActivityManager>().RunActivityAsync(new BasicActivity(ActivityResourceAffinities.None, AsyncTaskPriority.Background, "Calculate frequency", () => true, () =>
                    {
                        if (samples != null)
                        {
                            var signalsData = samples.Item2;
                            var deltaTimes = samples.Item1;
                            if ((deltaTimes != null) && (signalsData != null))
                            {
                                for (int i = 0; i < signalsData.Count; i++)
                                {
                                    // Signals with no samples in the range get no entry, so plot
                                    // indices follow the non-empty signals only.
                                    if (signalsData[i].Length > 0)
                                    {
                                        // Sample rate is the reciprocal of each signal's own dt,
                                        // e.g. dt 0.001 s gives 1000 Hz.
                                        Point[] transformedDataPoints = FrequencyHelper.GetFftPointForm(signalsData[i], 1 / deltaTimes[i]);
                                        if (DisplayMode == FrequencyGraphDisplayMode.AmplitudeDecibels)
                                        {
                                            transformedDataPoints = FrequencyHelper.ConvertToDecibels(transformedDataPoints);
                                        }

                                        _frequencyData.Add(transformedDataPoints);
                                    }
                                }

                                // The axis spans 0 to the highest last-bin frequency across all
                                // spectra; with no spectra it stays 0 to 0.
                                double maxFrequency = 0;
                                foreach (var frequencyData in _frequencyData)
                                {
                                    if ((frequencyData.Length > 0) && (frequencyData[frequencyData.Length - 1].X > maxFrequency))
                                    {
                                        maxFrequency = frequencyData[frequencyData.Length - 1].X;
                                    }
                                }

                                // The range, notifications and plots are updated on the UI thread
                                // because they touch bound properties and WPF controls.
                                host.BeginInvoke(AsyncTaskPriority.RealtimeFast, () =>
                                {
                                    FrequencyRange = Range.Create(0, maxFrequency);
                                    NotifyPropertyChanged("FrequencyRange");
                                    NotifyPropertyChanged("FrequencyData");
                                    UpdateGraphPlots();
                                }, "UpdateFrequencyData");
                            }
                        }

                        // Queued after the UI update at the same priority, so the flag is cleared
                        // again even when samples are null or no data was usable.
                        host.BeginInvoke(AsyncTaskPriority.RealtimeFast, () => { _readyForNextDataUpdate = true; }, "UpdateFrequencyData");
                    })));
                }
            }
        }

        private void UpdateGraphPlots()
        {
            var graph = _view.Frequency;
            lock (_plotCollectionLock)
            {
                // Plots are only rebuilt when more are needed; with fewer signals the existing
                // plots are kept and the surplus remain.
                if (graph.Plots.Count < _frequencyData.Count)
                {
                    var newPlots = new List<Plot>();

                    // Each plot's color is picked by signal index, so a signal keeps its color as
                    // long as its position in the list is unchanged.
                    for (int i = 0; i < _frequencyData.Count; i++)
                    {
                        var newPlotItem = new Plot
                        {
                            Renderer = new BarPlotRenderer()
                            {
                                BarWidth = 1,
                                Stroke = _colorList[i % _colorList.Count],
                                Fill = _colorList[i % _colorList.Count]
                            },
                            HorizontalScale = (ICartesianAxis)graph.Resources["FreqIndexAxis"],
                            VerticalScale = (ICartesianAxis)graph.Resources["FreqPowerAxis"],
                        };
                        newPlots.Add(newPlotItem);
                    }

                    graph.Plots.ReplaceAll(newPlots);
                }

                graph.Refresh();
            }
        }

        /// <summary>
        /// The raw data samples to perform the frequency on.
        /// </summary>
        public object TimeDomainData => Owner.Data;

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>The data.</value>
        public object FrequencyData => _frequencyData;
  
        /// <summary>
        /// Gets the FrequencyRange
        /// </summary>
        /// <value>The range of view to display in the frequency graph</value>
        public Range<double> FrequencyRange { get; private set; }

        /// <summary>
        /// Gets the weight of this service for a given type.
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <returns>
        /// The weight of this service.
        /// </returns>
        public virtual double GetWeight<T>()
        {
            return 0.5;
        }

        /// <summary>
        /// Informs a provider that the receiver has completed provision of a service.
        /// </summary>
        /// <typeparam name="T">The type of service that the receiver provided.</typeparam>
        /// <returns>
        /// A value indicating whether the receiver has handled the service request. If <see langword="true"/> is returned, callers should stop consulting other providers when obtaining service instances of the given type; otherwise, other providers may attempt to provide the service.
        /// </returns>
        public virtual bool GetHandled<T>()
        {
            return false;
        }

        /// <summary>
        /// Gets the editing context for commands.
        /// </summary>
        /// <value>The editing context.</value>
        public virtual string EditingContext => GetType().FullName;

        /// <summary>
        /// Creates the command content.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        public void CreateCommandContent(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(FrequencyGraphCommands.FrequencyGraphGroupCommand))
                {
                    context.Add(FrequencyGraphCommands.FrequencyGraphAxisModeCommand);
                }
            }
        }
    }
}
