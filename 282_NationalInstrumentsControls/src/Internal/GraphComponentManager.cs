// Written new: declared nowhere in the tree; the cartesian, polar, Smith, intensity and writable component managers derive
// from it (their overrides and base calls show its shape) and the graphs call the public members below.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Keeps a graph's plots and scales and their observers: one plot observer for each plot of the graph's collection
    /// and for each plot created for data beyond it (<see cref="AllPlots"/>), and one scale observer for each axis, each
    /// default axis and each scale the plots' data maps to (<see cref="AllScales"/>). Changes of the observed components
    /// are classified and reported to the graph.
    /// </summary>
    internal abstract class GraphComponentManager<TPlot, TScale> : ComponentCollectionSynchronizer<TPlot, IPlotObserver>.IOwner
        where TPlot : class, IPlot
        where TScale : class, IScale
    {
        private readonly NotifyingCollection<IPlotObserver> _plotObservers = new NotifyingCollection<IPlotObserver>();
        private readonly NotifyingCollection<IScaleObserver> _scaleObservers = new NotifyingCollection<IScaleObserver>();
        private readonly ComponentCollectionSynchronizer<TPlot, IPlotObserver> _plotSynchronizer;
        private readonly Dictionary<Orientation, IScaleObserver> _defaultScaleObservers = new Dictionary<Orientation, IScaleObserver>();
        private readonly Dictionary<int, IList<IScale>> _savedPlotScales = new Dictionary<int, IList<IScale>>();
        private readonly Dictionary<int, IList<IScale>> _dataScales = new Dictionary<int, IList<IScale>>();
        private PlotObserverBase<TPlot> _defaultPlotObserver;
        private int _requiredCount;

        protected GraphComponentManager(string logCategory, IGraphComponentManagerTarget parent, NotifyingCollection<TPlot> plots, NotifyingCollection<TScale> axes, bool registerAxes)
        {
            LogCategory = logCategory;
            Parent = parent;
            Plots = plots;
            Axes = axes;
            AllPlots = new PlotObserverCollection(_plotObservers);
            AllScales = new ScaleObserverCollection(_scaleObservers);

            // Children are registered with the graph before their observers are made, so an observer sees its
            // plot's parent and index.
            plots.CollectionChanging += OnChildrenChanging;
            if (registerAxes)
            {
                axes.CollectionChanging += OnChildrenChanging;
            }

            axes.CollectionChanging += OnAxesChanging;
            _plotSynchronizer = new ComponentCollectionSynchronizer<TPlot, IPlotObserver>(this, plots, _plotObservers);
        }

        public string LogCategory { get; }

        public IGraphComponentManagerTarget Parent { get; }

        public NotifyingCollection<TPlot> Plots { get; }

        public NotifyingCollection<TScale> Axes { get; }

        public PlotObserverCollection AllPlots { get; }

        public ScaleObserverCollection AllScales { get; }

        /// <summary>
        /// Gets the observer of the graph's first plot, which stands for the plot that data without a plot of its own uses.
        /// </summary>
        public IPlotObserver DefaultPlotObserver
        {
            get
            {
                if (_defaultPlotObserver == null)
                {
                    EnsurePlotObservers();
                    _defaultPlotObserver = CreateDefaultPlotObserver(AllPlots);
                    _defaultPlotObserver.Change += OnPlotObserverChange;
                }

                return _defaultPlotObserver;
            }
        }

        public event EventHandler SupportedInteractionsChanged;

        public void RaiseSupportedInteractionsChanged(EventArgs e)
        {
            SupportedInteractionsChanged?.Invoke(Parent, e);
        }

        /// <summary>
        /// Creates the default axes of the graph, one for each orientation.
        /// </summary>
        public void InitializeDefaultScales()
        {
            GetDefaultScaleObserver(Orientation.Horizontal);
            GetDefaultScaleObserver(Orientation.Vertical);
        }

        /// <summary>
        /// Gets the observer of the default axis for an orientation: the first axis of the graph's collection with that
        /// orientation, or else an axis created for it.
        /// </summary>
        public IScaleObserver GetDefaultScaleObserver(Orientation orientation)
        {
            IScaleObserver observer;
            if (_defaultScaleObservers.TryGetValue(orientation, out observer) && AllScales.Contains(observer))
            {
                return observer;
            }

            foreach (var axis in Axes)
            {
                var axisObserver = GetOrCreateScaleObserver(axis);
                if (GetScaleOrientation(axisObserver) == orientation)
                {
                    return axisObserver;
                }
            }

            if (observer == null)
            {
                observer = CreateScaleObserver(CreateAxis(orientation));
                _defaultScaleObservers[orientation] = observer;
            }

            AddScaleObserver(observer);
            return observer;
        }

        /// <summary>
        /// Gets the observer of a scale, creating and adding one for a scale that has none.
        /// </summary>
        public IScaleObserver GetOrCreateScaleObserver(IScale scale)
        {
            if (scale == null)
            {
                return null;
            }

            var index = AllScales.IndexOf(scale);
            if (index >= 0)
            {
                return AllScales[index];
            }

            var observer = CreateScaleObserver(scale.UnwrapObserver());
            AddScaleObserver(observer);
            return observer;
        }

        /// <summary>
        /// Makes sure a plot exists for each data index, creating plots beyond the graph's collection as needed.
        /// </summary>
        public void VerifyOrCreatePlots(IEnumerable<int> plotIndices)
        {
            var required = plotIndices.DefaultIfEmpty(-1).Max() + 1;
            if (required > _requiredCount || _plotObservers.Count == 0)
            {
                _requiredCount = Math.Max(_requiredCount, required);
                _plotSynchronizer.Refresh();
            }
        }

        /// <summary>
        /// Gets the plot at an index of <see cref="AllPlots"/>.
        /// </summary>
        public TPlot GetPlot(int index)
        {
            return AllPlots[index].UnwrapTo<TPlot>();
        }

        /// <summary>
        /// Saves the scales that the data of a plot maps to, applied by the next <see cref="UpdatePlotScales()"/>.
        /// </summary>
        public void SavePlotScaleUpdate(int plotIndex, IList<IScale> scales)
        {
            _savedPlotScales[plotIndex] = scales;
        }

        /// <summary>
        /// Sets the scales of one plot at once.
        /// </summary>
        public void UpdatePlotScales(int plotIndex, IList<IScale> scales)
        {
            SavePlotScaleUpdate(plotIndex, scales);
            UpdatePlotScales();
        }

        /// <summary>
        /// Applies the saved scale updates: each plot observer gets the observers of its scales, and scales that no plot,
        /// axis or default uses any more are dropped from <see cref="AllScales"/>.
        /// </summary>
        public void UpdatePlotScales()
        {
            if (_savedPlotScales.Count == 0)
            {
                return;
            }

            foreach (var kvp in _savedPlotScales)
            {
                _dataScales[kvp.Key] = kvp.Value;
                if (kvp.Key < 0 || kvp.Key >= _plotObservers.Count)
                {
                    continue;
                }

                var plotObserver = _plotObservers[kvp.Key] as PlotObserverBase<TPlot>;
                if (plotObserver != null)
                {
                    var scaleObservers = (kvp.Value ?? new IScale[0]).Select(GetOrCreateScaleObserver).Where(o => o != null).ToArray();
                    UpdatePlotScales(plotObserver, scaleObservers);
                }
            }

            _savedPlotScales.Clear();
            RemoveUnusedScales();
        }

        #region Overridables

        protected abstract TPlot CreatePlot();

        protected abstract TScale CreateAxis(Orientation orientation);

        protected abstract Orientation? GetScaleOrientation(IScaleObserver scaleObserver);

        protected abstract PlotObserverBase<TPlot> CreateDefaultPlotObserver(PlotObserverCollection allPlots);

        protected abstract void UpdatePlotObserver(TPlot plot, ref PlotObserverBase<TPlot> plotObserver);

        protected abstract void UpdateScaleObserver(IScale scale, ref IScaleObserver scaleObserver, out IScale oldScale);

        protected abstract void UpdatePlotScales(PlotObserverBase<TPlot> plotObserver, IScaleObserver[] scaleObservers);

        protected abstract IEnumerable<IScale> GetReferencedScales(PlotObserverBase<TPlot> plotObserver);

        /// <summary>
        /// Classifies a change of a plot: its look changes the picture, its scales and its index change the data.
        /// </summary>
        protected virtual ChangeKinds GetPlotChangeKind(PlotObserverBase<TPlot> plotObserver, ObservedChangeEventArgs e)
        {
            switch (e.MemberName)
            {
                case "Visibility":
                    return ChangeKinds.VisualAndData;
                case "ActualRenderer":
                case "ZIndex":
                case "Label":
                    return ChangeKinds.Visual;
                case "Index":
                case "Scales":
                case "Plot":
                case "HorizontalScale":
                case "VerticalScale":
                case "ActualPlot":
                    return ChangeKinds.Data;
                default:
                    return ChangeKinds.None;
            }
        }

        /// <summary>
        /// Classifies a change of a scale: a new range or mapping changes the data, a new adjuster asks for the data to be
        /// fitted again, and the scale's look and place change the picture and the layout.
        /// </summary>
        protected virtual ChangeKinds GetScaleChangeKind(IScaleObserver scaleObserver, ObservedChangeEventArgs e)
        {
            if (e.Source == ObservedChangeSource.Event)
            {
                return DataMapperChangedEventArgs.DataMapperSource.OrdinalEqual(e.MemberName) ? ChangeKinds.Data : ChangeKinds.Visual;
            }

            switch (e.MemberName)
            {
                case "Adjuster":
                    return ChangeKinds.Data | ChangeKinds.AdjustForData;
                case "Visibility":
                    return ChangeKinds.Visual;
                case "Location":
                    return ChangeKinds.Layout;
                case "Scale":
                    return ChangeKinds.VisualAndData;
                default:
                    return ChangeKinds.None;
            }
        }

        #endregion

        #region IOwner

        bool ComponentCollectionSynchronizer<TPlot, IPlotObserver>.IOwner.DefaultItemRequired => true;

        int ComponentCollectionSynchronizer<TPlot, IPlotObserver>.IOwner.RequiredCount => _requiredCount;

        IPlotObserver ComponentCollectionSynchronizer<TPlot, IPlotObserver>.IOwner.CreateProxyItem(TPlot component)
        {
            return CreatePlotObserver(component);
        }

        IPlotObserver ComponentCollectionSynchronizer<TPlot, IPlotObserver>.IOwner.CreateProxyItem(int proxyIndex)
        {
            // A plot for data beyond the graph's collection belongs to the graph without standing in its collection.
            var plot = CreatePlot();
            var child = plot as IGraphChild;
            if (child != null)
            {
                child.RegisterParent(Parent);
            }

            var observer = CreatePlotObserver(plot);
            if (child != null)
            {
                // The new observer is not in AllPlots yet, so the plot takes the index it is given.
                child.Initialize(proxyIndex);
            }

            return observer;
        }

        void ComponentCollectionSynchronizer<TPlot, IPlotObserver>.IOwner.OnProxyCollectionUpdated(NotifyCollectionChangingEventArgs componentCollectionEventArgs)
        {
            componentCollectionEventArgs.AddChangeCompleteCallback(() =>
            {
                for (int i = 0; i < _plotObservers.Count; i++)
                {
                    IList<IScale> scales;
                    if (_dataScales.TryGetValue(i, out scales) && !_savedPlotScales.ContainsKey(i))
                    {
                        _savedPlotScales[i] = scales;
                    }
                }

                UpdatePlotScales();
                Parent.InvalidatePipeline(Parent.BeginInvalidatePipeline());
            });
        }

        #endregion

        #region Implementation

        private void EnsurePlotObservers()
        {
            if (_plotObservers.Count == 0)
            {
                _plotSynchronizer.Refresh();
            }
        }

        private IPlotObserver CreatePlotObserver(TPlot plot)
        {
            PlotObserverBase<TPlot> observer = null;
            UpdatePlotObserver(plot, ref observer);
            observer.Change += OnPlotObserverChange;
            return observer;
        }

        private IScaleObserver CreateScaleObserver(IScale scale)
        {
            IScaleObserver observer = null;
            IScale oldScale;
            UpdateScaleObserver(scale, ref observer, out oldScale);
            return observer;
        }

        private void AddScaleObserver(IScaleObserver observer)
        {
            if (AllScales.Contains(observer))
            {
                return;
            }

            var componentObserver = observer as IGraphComponentObserver;
            if (componentObserver != null)
            {
                componentObserver.Change += OnScaleObserverChange;
            }

            _scaleObservers.Add(observer);
            Parent.OnScaleVisualChange(observer, true);
        }

        private void RemoveUnusedScales()
        {
            var used = new HashSet<IScale>();
            foreach (var axis in Axes)
            {
                used.Add(axis);
            }

            foreach (var observer in _defaultScaleObservers.Values)
            {
                used.Add(observer.UnwrapObserver());
            }

            foreach (var plotObserver in _plotObservers)
            {
                foreach (var scale in plotObserver.Scales)
                {
                    used.Add(scale.UnwrapObserver());
                }

                var typedObserver = plotObserver as PlotObserverBase<TPlot>;
                if (typedObserver != null)
                {
                    foreach (var scale in GetReferencedScales(typedObserver))
                    {
                        used.Add(scale.UnwrapObserver());
                    }
                }
            }

            for (int i = _scaleObservers.Count - 1; i >= 0; i--)
            {
                var observer = _scaleObservers[i];
                if (!used.Contains(observer.UnwrapObserver()))
                {
                    RemoveScaleObserverAt(i);
                }
            }
        }

        private void RemoveScaleObserverAt(int index)
        {
            var observer = _scaleObservers[index];
            var componentObserver = observer as IGraphComponentObserver;
            if (componentObserver != null)
            {
                componentObserver.Change -= OnScaleObserverChange;
            }

            _scaleObservers.RemoveAt(index);
            Parent.OnScaleVisualChange(observer, false);
        }

        private void OnChildrenChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            GraphBase.OnGraphChildrenCollectionChanging(Parent, sender, e);
        }

        private void OnAxesChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            e.AddChangeCompleteCallback(() =>
            {
                foreach (var axis in Axes)
                {
                    GetOrCreateScaleObserver(axis);
                }

                RemoveUnusedScales();
                Parent.InvalidatePipeline(Parent.BeginInvalidatePipeline());
            });
        }

        private void OnPlotObserverChange(object sender, ObservedChangeEventArgs e)
        {
            var plotObserver = sender as PlotObserverBase<TPlot>;
            if (plotObserver == null)
            {
                return;
            }

            var change = GetPlotChangeKind(plotObserver, e);
            var index = plotObserver.Index;
            if (change.HasFlag(ChangeKinds.Data))
            {
                if (e.MemberName == "HorizontalScale" || e.MemberName == "VerticalScale")
                {
                    // A plot that names other scales has its data mapped again from the start.
                    Parent.InvalidatePipeline(Parent.BeginInvalidatePipeline());
                }
                else if (index >= 0)
                {
                    Parent.InvalidatePlots(IndexSet.Create(new[] { index }));
                }
            }
            else if (change.HasFlag(ChangeKinds.Visual) && index >= 0)
            {
                Parent.OnPlotVisualChange(index);
            }
        }

        private void OnScaleObserverChange(object sender, ObservedChangeEventArgs e)
        {
            var scaleObserver = sender as IScaleObserver;
            if (scaleObserver == null)
            {
                return;
            }

            var change = GetScaleChangeKind(scaleObserver, e);
            if ((change & (ChangeKinds.Data | ChangeKinds.Layout | ChangeKinds.AdjustForData)) != 0)
            {
                Parent.OnScaleDataChange(scaleObserver, e, change);
            }
            else if (change.HasFlag(ChangeKinds.Visual))
            {
                Parent.InvalidateVisuals(IndexSet.All, false);
            }
        }

        #endregion
    }
}
