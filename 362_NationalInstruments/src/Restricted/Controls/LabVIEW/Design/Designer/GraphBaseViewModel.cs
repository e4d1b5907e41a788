using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using EnumerableHelper = NationalInstruments.EnumerableHelper;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// A base view model for our CartesianGraph and PolarGraph view models.
    /// </summary>
    public abstract class GraphBaseViewModel : PanelControlViewModel, IGraphViewModelWithAxes, IInteractiveTransactionOwner, IConstrainToBento, IPanelLabelOwnerViewModel, IClusterable
    {
        /// <summary>
        /// Gets the command used to display the display the part properties pane.
        /// </summary>
        public static readonly ICommandEx PartsCommand;

        static GraphBaseViewModel()
        {
            PartsCommand = new ShellSelectionRelayCommand()
            {
                LabelTitle = LocalizedStrings.GraphBaseViewModel_PartsCommandName,
                UniqueId = "NI.ControlRibbonCommands:PartsCommand"
            };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphBaseViewModel"/> class.
        /// </summary>
        /// <param name="model">The graph model.</param>
        protected GraphBaseViewModel(Element model)
            : base(model)
        {
        }

        #region ViewModel Helpers

        /// <summary>
        /// Gets a flag that indicates whether a particular update being
        /// dealt with currently was started by the model.  If not (and 
        /// no one is dealing with the update), it is started by the view.
        /// </summary>
        /// <devdoc>
        /// The view model can start processing updates from the model in
        /// its model sync helpers, or from the view itself (through its
        /// event handlers).
        /// Using ScopedFlags allows complex reentrant scenarios to
        /// work without any additional complication.
        /// This flag indicates directly that the model itself has
        /// initiated an update.
        ///
        /// Think of this flag indicating that the model is in control.
        /// The alternative is the view is in control. This distinction
        /// is useful when laying out children, for example. If we would
        /// apply the model in this case we'd get stack overflows or
        /// dupulicate event handlers due to cyclic automatic updates.
        /// </devdoc>
        /// <value> True if a particular update being
        /// dealt with currently was started by the model.  If not (and 
        /// no one is dealing with the update), it is started by the view.</value>
        internal ScopedFlag IsModelUpdate { get; } = new ScopedFlag("Indicates that a particular update being dealt with was initiated by the model");

        /// <summary>
        /// Gets a flag that indicates that the view model is processing
        /// an update from the view.  This can be used to guard against 
        /// re-entrancy issues.
        /// </summary>
        protected ScopedFlag IsViewUpdate { get; } = new ScopedFlag("Indicates the view model is processing an update from the view");

        /// <summary>
        /// Gets a list of the components in the this graph.  These are z-ordered
        /// by their Z-Position, with the back most components are first.
        /// </summary>
        /// <value>A list of the components in the this graph.  These are z-ordered
        /// by their Z-Position, with the back most components are first.</value>
        protected IList<UIComponentViewModel> AllComponents { get; } = new List<UIComponentViewModel>();

        #endregion

        /// <summary>
        /// Gets a the scales of the graph in the order they are in their graph
        /// </summary>
        /// <value>A enumerator of the scales in the Axes below.</value>
        private IEnumerable<object> Scales
        {
            get
            {
                if (GraphBaseElement is LayeredGraph graph)
                {
                    foreach (var scale in graph.AllScales)
                    {
                        yield return scale.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets a the plots of the graph in the order they are in their graph
        /// </summary>
        /// <value>A enumerator of the plots in the graph.</value>
        protected virtual IEnumerable<object> Plots
        {
            get
            {
                if (GraphBaseElement is LayeredGraph graph)
                {
                    foreach (var plot in graph.AllPlots)
                    {
                        yield return plot.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the default plot renderers of the graph.
        /// </summary>
        /// <value>A list of the plot renderers of the graph.</value>
        private IList<PlotRenderer> PlotRenderers => (GraphBaseElement as IRenderableGraph<PlotRenderer>)?.DefaultPlotRenderers;

        /// <summary>
        /// Gets a the cursors of the graph in the order they are in their graph
        /// </summary>
        /// <value>A enumerator of the cursors in the graph.</value>
        private IEnumerable<CursorBase> Cursors
        {
            get
            {
                if (GraphBaseElement is LayeredGraph graph)
                {
                    foreach (var cursor in graph.Children.OfType<CursorBase>())
                    {
                        yield return cursor;
                    }
                }
            }
        }

        /// <inheritdoc />
        public override void BindChildViewsToViewModels()
        {
            if (GraphBaseElement is LayeredGraph && Model != null)
            {
                // An empty component list is taken to mean a first bind, in which case the child
                // view models are resolved from the model and registered. On later binds the list
                // already holds them in registration order.
                var firstTime = AllComponents.Count == 0;

                // Get the view models and views associated with the components.
                // If this is our first time through we need to calculate these from the
                // model / views. If this isn't our first time through (our first time through
                // was from the constructor) we can rely on what we saved back during the constructor
                var scaleViewModels = firstTime ? (IEnumerable<NonVisualUIViewModel>)GetChildViewModels<ScaleBaseModel>() : AllComponents.OfType<ScaleBaseViewModel>();
                var plotViewModels = firstTime ? (IEnumerable<NonVisualUIViewModel>)GetChildViewModels<PlotBaseModel>() : AllComponents.OfType<PlotBaseViewModel>();
                var cursorViewModels = firstTime ? (IEnumerable<NonVisualUIViewModel>)GetChildViewModels<CursorModel>() : AllComponents.OfType<CursorViewModel>();

                // Connect the newly discovered view models to their views
                HookUpChildViews(scaleViewModels, Scales, firstTime);
                HookUpChildViews(plotViewModels, Plots, firstTime);
                HookUpChildViews(cursorViewModels, Cursors, firstTime);

                // Hook up the plot renderers.
                HookupPlotRendererView();
            }
        }

        /// <summary>
        /// Hooks up the plot renderer view.
        /// </summary>
        private void HookupPlotRendererView()
        {
            var plotRendererViewModels = GetChildViewModels<PlotRendererModel>();

            // Don't bother unless there really are PlotRenderers.
            if (PlotRenderers != null && plotRendererViewModels.Any())
            {
                // The graph's default renderers are cleared and then rebuilt from the view models,
                // so each renderer view model ends up with exactly one view.
                PlotRenderers.Clear();
                foreach (var plotRendererViewModel in plotRendererViewModels)
                {
                    var plotRenderer = plotRendererViewModel.CreateView();
                    plotRendererViewModel.RebindView(plotRenderer);
                    AddComponent(plotRendererViewModel);
                }
            }
        }

        private void HookUpChildViews(IEnumerable<NonVisualUIViewModel> childViewModels, IEnumerable<object> childViews, bool needAddComponent)
        {
            // View models and views are paired by position, so the two sequences must have equal
            // counts. A mismatch throws instead of binding a view to the wrong view model.
            if (childViewModels.Count() != childViews.Count())
            {
                throw new InvalidOperationException("Mismatch between child view and view model lists.");
            }

            // The gets us around the problem of iterating over the views as they are being recreated.
            foreach (var childViewModelView in childViewModels.Zip(childViews))
            {
                var childViewModel = childViewModelView.Key;

                // If we don't already have a non externally managed entry, wrap the 
                // child viewmodel in a viewentry
                if (childViewModel.Entry == null || !childViewModel.Entry.IsExternallyManaged)
                {
                    childViewModel.Entry = new ViewEntry(true);
                }

                childViewModel.RebindView(childViewModelView.Value);

                // Children are rebound to their own views before they are registered, so that
                // nested components are bound when AddComponent runs.
                childViewModel.BindChildViewsToViewModels();

                // If we don't already have these components in our list, add them.
                if (needAddComponent)
                {
                    AddComponent(childViewModel);
                }
            }
        }

        /// <summary>
        /// The view is created after construction so this will always be null in the constructor.
        /// After the graph view is bound, either by construction or from deserialization, we will
        /// call this method and find all the children view models which our children model references
        /// and make sure they are bound. The child view models will correctly expect the children views
        /// to exist because BindChildViewsToViewModels is called right after the graph view is available
        /// to us.
        /// </summary>
        private IList<NonVisualUIViewModel> GetChildViewModels<TComponent>() where TComponent : Element
        {
            var graphBaseModel = Model as GraphBaseModel;
            var boundComponents = new List<NonVisualUIViewModel>();
            if (graphBaseModel != null)
            {
                var components = graphBaseModel.Components.OfType<TComponent>();
                foreach (var component in components)
                {
                    // A model without a non-visual view model is skipped, which can leave this
                    // list shorter than the graph's view list and make HookUpChildViews throw.
                    var childViewModel = EditControl.FindOrCreateViewModelForModel(this, component) as NonVisualUIViewModel;
                    {
                        if (childViewModel != null)
                        {
                            boundComponents.Add(childViewModel);
                        }
                    }
                }
            }

            return boundComponents;
        }

        /// <summary>
        /// Gets a value indicating whether this control would like to be auto filled when used inside a cluster.
        /// </summary>
        public bool WantsAutoFill { get { return true; } }

        /// <summary>
        /// Gets or sets a value indicating whether this control being used inside a cluster has been auto
        /// filled, or whether it was placed there manually.
        /// </summary>
        public bool IsAutoFilled { get; set; }

        /// <inheritdoc />
        public override bool Resizable => !IsAutoFilled && base.Resizable;

        /// <summary>
        /// The graph is larger by default than most controls
        /// </summary>
        public override SMSize MinimumSize => new SMSize(100, 75);

        #region Components

        /// <summary>
        /// Gets a bool representing whether data is being set from the runtime.
        /// This may be used later when deciding whether to fire model updaters.
        /// </summary>
        internal bool IsRunTimeUpdate { get; private set; }

        /// <inheritdoc />
        public sealed override void AddComponent(IUIViewModel componentViewModel)
        {
            Debug.Assert(componentViewModel != null);

            // The model flag is set so that handlers reacting to the graph change treat it as
            // model-driven and do not push it back into the model.
            using (IsModelUpdate.SetFlag())
            {
                var c = componentViewModel as IGraphViewModelComponent;

                // Keep component properly on graph.
                if (c != null)
                {
                    c.GraphOwner = this;
                }

                AddComponentToGraph(componentViewModel);

                var uiComponentViewModel = componentViewModel as UIComponentViewModel;
                // This guard keeps AllComponents free of duplicates when the same view model is
                // added again during rebinding.
                if (uiComponentViewModel != null && !AllComponents.Contains(uiComponentViewModel))
                {
                    AllComponents.Add(uiComponentViewModel);
                }
            }
        }

        /// <inheritdoc />
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // NOTE: This only works when all _componentAdded handlers are treated correctly. A list 
            // won't do, since multiple components need to be batched to fix CAR 208271.
            // It would be better to use the AtomicWorkObject, so we don't have this implicit dependency.
            _singleAdd = true;
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            _singleAdd = false;
        }

        /// <summary>
        /// Adds a plot to this graph
        /// </summary>
        /// <typeparam name="TPlot">Type of plot.</typeparam>
        /// <typeparam name="TGraph">Type of graph.</typeparam>
        /// <param name="plotViewModel">View model for plot.</param>
        /// <param name="getPlots">Retrieve plots</param>
        protected void AddPlotCore<TPlot, TGraph>(PlotBaseViewModel plotViewModel, Func<TGraph,NotifyingCollection<TPlot>> getPlots)
            where TPlot : IRenderablePlot
            where TGraph : GraphBase
        {
            plotViewModel.EnsureViewCreated();

            var plot = (TPlot)plotViewModel.ProxiedElement;
            var graph = (TGraph)ProxiedElement;
            var oldGraph = (TGraph)plot.GraphParent;

            // The plot already belongs to this graph, so there is nothing to add.
            if (oldGraph == graph)
            {
                return;
            }

            if (oldGraph != null)
            {
                // This plot's parent needs to be removed
                getPlots(oldGraph).Remove(plot);
                plotViewModel.Entry = null;
                plotViewModel.EnsureViewCreated();
            }

            var runtimePlotCollection = getPlots(graph);

            // NOTE: It is best to use the index of our model. Models are added first, and order them.
            // Using the index of the plot in the graph will not work when we are adding more than one plot.
            var index = GraphModelHelpers.GetChildModelIndex(GraphBaseModel, (PlotBaseModel)plotViewModel.Model);

            // A new batch starts when this plot's model index does not directly follow the
            // previous one, or when no batch is open. Any pending batch is flushed first, so each
            // InsertRange call covers one run of consecutive indices. For example, indices 2, 3, 4
            // form one batch, and a following index of 7 flushes that batch and opens a new one at
            // 7.
            if (_lastPlotAddIndex + 1 != index || !_firstPlotAddIndex.HasValue)
            {
                if (_firstPlotAddIndex.HasValue)
                {
                    AddPlotsBatch(runtimePlotCollection);
                }
                _firstPlotAddIndex = index;

                // If _lastPlotAddIndex == _firstPlotAddIndex we don't know what batch we're going to end up in. It may involve
                // moving plots in the middle, or appending at the end being not consecutive. It will work either way, because
                // the insert operation with _firstPlotAddIndex will correctly handle less plots in the list than _fistPlotAddIndex
                // which will happen in the constrained operation scenario and work out correctly.
            }

            _lastPlotAddIndex = index;
            _plotsToAdd.Add((IPlot)plot);

            // The batch is flushed on a single add or once the last plot of the model has been added.
            if (!_singleAdd && index + 1 != GraphBaseModel.Plots.Count)
            {
                return;
            }

            AddPlotsBatch(runtimePlotCollection);
        }

        private void AddPlotsBatch<TPlot>(NotifyingCollection<TPlot> plots)
        {
            if (_plotsToAdd.Count == 0)
            {
                return;
            }

            // While a user modification complete is pending, the insert is deferred and replayed
            // from UserModificationComplete. Each deferred batch keeps its own plots and start
            // index, so the batches are inserted in turn as they would have been.
            if (IsNeedUserModificationCompletePending && !_userModificationCompleteInProgress)
            {
                var batch = _plotsToAdd.Cast<TPlot>().ToList();
                int start = _firstPlotAddIndex.GetValueOrDefault();
                // QUEUES an action which will be executed when UserModificationComplete is called later.
                _capturedAddPlotsBatch += () => plots.InsertRange(Math.Min(start, plots.Count), batch);
                _plotsToAdd.Clear();
                _firstPlotAddIndex = null;
                return;
            }

            // Deferred batches are inserted first, so a flush that runs directly keeps them.
            var captured = _capturedAddPlotsBatch;
            _capturedAddPlotsBatch = null;
            captured?.Invoke();

            // The start index is clamped to the runtime collection's count so that InsertRange
            // stays in range. For example, a batch that begins at model index 5 on a collection of
            // 3 plots is appended at 3.
            int index = Math.Min(_firstPlotAddIndex.GetValueOrDefault(), plots.Count);
            plots.InsertRange(index, _plotsToAdd.Cast<TPlot>());

            _plotsToAdd.Clear();
            _firstPlotAddIndex = null;
        }

        private int? _firstPlotAddIndex;
        private int _lastPlotAddIndex;
        private bool _singleAdd;

        private readonly List<IPlot> _plotsToAdd = new List<IPlot>();

        private Action _capturedAddPlotsBatch;
        private bool _userModificationCompleteInProgress;

        /// <inheritdoc />
        protected override void UserModificationComplete()
        {
            // This flag makes AddPlotsBatch insert right away instead of capturing itself again
            // while the deferred batch is being replayed.
            _userModificationCompleteInProgress = true;

            base.UserModificationComplete();

            // The replay runs after the base completion so the deferred plots are inserted once
            // the modification has finished.
            var captured = _capturedAddPlotsBatch;
            _capturedAddPlotsBatch = null;
            captured?.Invoke();

            _userModificationCompleteInProgress = false;
        }

        /// <inheritdoc />
        public sealed override void RemoveComponent(IUIViewModel componentViewModel)
        {
            Debug.Assert(componentViewModel != null);

            using (IsModelUpdate.SetFlag())
            {
                // Removing any scale detaches the view model from every axis view, not only from
                // the removed one. Plots and cursors below are handled the same way.
                if (componentViewModel is ScaleBaseViewModel)
                {
                    foreach (var axis in Axes)
                    {
                        NationalInstruments.Core.ViewModelBase.SetViewModel(axis.View, null);
                    }
                }

                var plotViewModelHoster = this as IGraphViewModelWithPlots;
                if (componentViewModel is PlotBaseViewModel && plotViewModelHoster != null)
                {
                    foreach (var plot in plotViewModelHoster.Plots)
                    {
                        NationalInstruments.Core.ViewModelBase.SetViewModel(plot.View, null);
                    }
                }

                var cursorViewModelHoster = this as IGraphViewModelWithCursors;
                if (componentViewModel is CursorViewModel && cursorViewModelHoster != null)
                {
                    foreach (var cursor in ((IGraphViewModelWithCursors)this).Cursors)
                    {
                        NationalInstruments.Core.ViewModelBase.SetViewModel(cursor.View, null);
                    }
                }

                RemoveComponentFromGraph(componentViewModel);
                AllComponents.Remove(componentViewModel as UIComponentViewModel);
            }
        }

        #endregion // Components

        /// <summary>
        /// Gets a enumerator of the control's axes.
        /// </summary>
        /// <value>
        /// A list of the axes.
        /// </value>
        public IEnumerable<ScaleBaseViewModel> Axes
        {
            get
            {
                return AllComponents.OfType<ScaleBaseViewModel>();
            }
        }

        /// <summary>
        /// Rebinds the view model to the new element and forgets the components
        /// collected for the old element.
        /// </summary>
        /// <param name="oldElement">The old element, possibly null when setting the model the first time</param>
        /// <param name="newElement">The new element which may have a new identity.</param>
        protected override void Rebind(Element oldElement, Element newElement)
        {
            base.Rebind(oldElement, newElement);
            // Components belong to the previous element, so they are dropped here. The next
            // BindChildViewsToViewModels call then sees an empty list and rebuilds it as a first
            // bind.
            AllComponents.Clear();
        }

        /// <summary>
        /// Unhooks a component view model which is going to get textscaled by the core.
        /// Our base does not get this event right if we have explicit properties to set the
        /// element on these instead.
        /// </summary>
        /// <typeparam name="TComponentType">The view model type.</typeparam>
        /// <param name="component">The view model instance.</param>
        protected void UnhookComponentFromDesigner<TComponentType>(TComponentType component)
            where TComponentType : NonVisualUIViewModel
        {
            // Unregister the components previous element since we are using explicit properties so
            // the base doesn't do it for us.
            EditControl.RegisterDesignerItem(null, component.Model);

            // Unhook the components view model just in case
            NationalInstruments.Core.ViewModelBase.SetViewModel(component.View, null);
        }

        /// <summary>
        /// Gets the graph base element.
        /// </summary>
        /// <value>
        /// The graph base element.
        /// </value>
        private GraphBase GraphBaseElement => ProxiedElement as GraphBase;

        /// <summary>
        /// Child classes to add the child components to the graph it hosts.
        /// </summary>
        /// <param name="componentViewModel">The component view model.</param>
        protected abstract void AddComponentToGraph(IUIViewModel componentViewModel);

        /// <summary>
        /// Child classes to remove the child components to the graph it hosts.
        /// </summary>
        /// <param name="componentViewModel">The component view model.</param>
        protected abstract void RemoveComponentFromGraph(IUIViewModel componentViewModel);

        /// <summary>
        /// SetProperty is overridden in order to clamp whole number extremes when we load a VI so that we cannot have
        /// "Auto" extremes which are not whole numbers.
        /// </summary>
        /// <param name="identifier">Symbol whose value should be changed.</param>
        /// <param name="value">About colors: This is the color after the foreground has been applied.
        /// This is accomplished for single instance controls using the UICore framework,
        /// where a owner converter applies logic based on the current owner
        /// when the <paramref name="identifier"/> color symbol changes.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            switch (identifier.Name)
            {
                case GraphBaseModel.IsAntiAliasedName:
                    GraphConfiguration.SetIsAntiAliased((LayeredGraph)GraphBaseElement, (bool)value);
                    break;

                case GraphBaseModel.MetadataAlwaysOverridesPlotNamesName:
                    GraphConfiguration.SetMetadataAlwaysOverridesPlotLabels((LayeredGraph)GraphBaseElement, (bool)value);
                    break;

                case nameof(GraphBase.DataSource):
                    var nArray = value as Array;

                    // NOTE: This code should probably be moved into the model. Handling it 
                    // on the model would be more helpful when we want to update model attributes
                    // from the view, since we call this method from our runtime sync code.

                    var nGraph = GraphBaseElement;
                    var cartesianModel = Model as ICartesianGraphModel;

                    // An empty array set on a graph without data whose visible axes all have whole number extremes is ignored.
                    var autoScaled = nGraph.DataSource == null
                                    && nArray?.Length == 0
                                    && HasIntegerExtremes(cartesianModel, SMOrientation.Horizontal, true)
                                    && HasIntegerExtremes(
                                        cartesianModel,
                                        SMOrientation.Vertical,
                                        (nArray.Rank > 1) || nArray.GetValriTor().GetElementType().IsInteger());

                    if (autoScaled)
                    {
                        break;
                    }

                    nGraph.DataSource = value;

                    // On design, auto scale to the new data unless a runtime graph is attached.
                    if (NationalInstruments.Controls.LVRuntimeGraphManager.GetGraph(GraphBaseElement) == null)
                    {
                        _needsAutoScale = true;
                        TryAutoScale(GraphBaseElement);
                    }
                    break;

                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Method which checks if the given range has double bounds with integer values.
        /// Range extremes are stored in model as double.
        /// </summary>
        /// <param name="range">Model range.</param>
        /// <returns>A boolean for the above pattern.</returns>
        private static bool HasIntegerExtremes(Range<double> range)
        {
            // Exact equality with the rounded value means that 3.0 passes and 3.0000001 fails.
            return (range.Minimum == Math.Round(range.Minimum)) && (range.Maximum == Math.Round(range.Maximum));
        }

        /// <summary>
        /// Method which checks if the range of a graph model contains integers on a given orientation.
        /// </summary>
        /// <param name="model">Graph model.</param>
        /// <param name="orientation">Axis orientation.</param>
        /// <param name="isInteger">Indicates whether the data is part of an array of integers.</param>
        /// <returns>A boolean for the above pattern.</returns>
        private static bool HasIntegerExtremes(ICartesianGraphModel model, SMOrientation orientation, bool isInteger)
        {
            // A graph without a cartesian model, or data that is not integer, does not constrain
            // the extremes, so the check passes.
            if (model == null)
            {
                return true;
            }

            if (isInteger == false)
            {
                return true;
            }

            return model.Axes
                .Where(axis => axis.Visibility == SMVisibility.Visible && axis.Orientation == orientation)
                .Where(axis => !(axis.Range is Range<double> range && HasIntegerExtremes(range)))
                .IsEmpty();
        }

        #region Methods

        /// <summary>
        /// Handles common graph setup tasks when a new view is bound by subscribing to events and setting attributes.
        /// </summary>
        /// <param name="graph">The graph whose view was bound.</param>
        protected virtual void InitializeView(GraphBase graph)
        {
            graph.Loaded += GraphOnLoaded;
            graph.IsVisibleChanged += GraphOnIsVisibleChanged;

            GraphContextMenuManager.SetAttachContextMenu(graph, true);
            GraphContextMenuManager.SetCanShowContextMenu(graph, () => PanelContextMenuHelper.CanShowContextMenu(this));
        }

        /// <summary>
        /// Gets the graph base model.
        /// </summary>
        /// <value>
        /// The graph base model.
        /// </value>
        public GraphBaseModel GraphBaseModel => (GraphBaseModel)Model;

        #endregion Methods

        /// <inheritdoc />
        public void CompleteTransaction(bool cancel)
        {
            var tm = TransactionManager;
            if (tm != null
                && tm.InteractiveTransactionOwner == this)
            {
                using (tm.BeginAtomicAction())
                {
                    tm.EndInteractiveTransaction(this, cancel);
                }
            }
        }

        /// <inheritdoc />
        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            return TransactionTransferPolicy.CompleteExisting;
        }

        #region Command Content

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            if (!(this is IntensityGraphViewModel))
            {
                using (context.AddConfigurationPaneContent())
                {
                    using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                    {
                        context.Add(GraphCommands.IsAntiAliasedCommand, CheckBoxFactory.ForConfigurationPane);
                    }

                    using (context.AddGroup(ConfigurationPaneCommands.PlotsGroupCommand))
                    {
                        context.Add(GraphCommands.MetadataAlwaysOverridesPlotLabelsCommand, CheckBoxFactory.ForConfigurationPane);
                    }
                }
            }
        }
        #endregion // Command Content

        /// <inheritdoc />
        /// <remarks>
        /// In the removed method, we want to release this view because the view
        /// model will be cached in ET by EditControl.RegisterDesignerItem
        /// </remarks>
        public override void Removed()
        {
            base.Removed();
            // The view is released because the view model stays cached after removal.
            BoundView = PlatformVisual.NullVisual;
        }

        /// <inheritdoc />
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            var uiOldView = TryGetView<GraphBase>(oldView);
            if (uiOldView != null)
            {
                // Remove the listeners from the previous view.
                uiOldView.Loaded -= GraphOnLoaded;
                uiOldView.IsVisibleChanged -= GraphOnIsVisibleChanged;

                if (_scaleDetectionHandler != null)
                {
                    uiOldView.MouseMove -= _scaleDetectionHandler;
                }
            }

            var uiNewView = TryGetView<GraphBase>(BoundView);
            if (uiNewView != null)
            {
                InitializeView(uiNewView);
            }

            base.OnBoundViewChanged(oldView);
        }

        /// <summary>
        /// Tries to get a view.
        /// </summary>
        /// <typeparam name="TGraph">The type of the graph.</typeparam>
        /// <param name="boundView">The bound view.</param>
        protected static TGraph TryGetView<TGraph>(PlatformVisual boundView) where TGraph : GraphBase
        {
            // The null visual has no children to search, so it maps directly to no graph.
            if (boundView == PlatformVisual.NullVisual)
            {
                return null;
            }

            return VisualTreeWalker.OfType<TGraph>(boundView.Children).FirstOrDefault();
        }

        /// <summary>
        /// Determines whether the specified adjuster allows autoscale on run finished.
        /// </summary>
        /// <param name="adjuster">The adjuster.</param>
        /// <returns><see langword="true" /> if [is auto scale adjuster] [the specified adjuster]; otherwise, <see langword="false" />.</returns>
        protected static bool AllowAutoScaleOnRunFinished(RangeAdjuster adjuster)
        {
            // Only adjusters that fit the range freely are allowed. None and both grow modes keep
            // their range after a run.
            return adjuster != RangeAdjuster.None && adjuster != RangeAdjuster.GrowExactly && adjuster != RangeAdjuster.GrowLoosely;
        }

        /// <summary>
        /// Hooks up the plot legend to context menu.
        /// </summary>
        /// <param name="legend">The legend.</param>
        internal void HookUpPlotLegendToContextMenu(Legend legend)
        {
            this.EnsureViewCreated();

            GraphContextMenuManager.SetPlotLegend(GraphBaseElement, legend);
        }

        /// <summary>
        /// Hooks up the scale legend to context menu.
        /// </summary>
        /// <param name="scaleLegend">The scale legend.</param>
        internal void HookUpScaleLegendToContextMenu(ScaleLegend scaleLegend)
        {
            this.EnsureViewCreated();

            GraphContextMenuManager.SetScaleLegend(GraphBaseElement, scaleLegend);
        }

        /// <summary>
        /// Hook up an event handler that looks at mouse movements to see if it intersects the graph scales.
        /// </summary>
        /// <param name="scaleDetector">The event handler</param>
        internal void HookUpGraphMouseMoveForScaleDetection(MouseEventHandler scaleDetector)
        {
            this.EnsureViewCreated();

            _scaleDetectionHandler = scaleDetector;
            GraphBaseElement.MouseMove += _scaleDetectionHandler;
        }

        /// <summary>
        /// Hooks up the cursor legend to context menu.
        /// </summary>
        /// <param name="cursorLegend">The legend.</param>
        internal void HookUpCursorLegendToContextMenu(CursorLegend cursorLegend)
        {
            this.EnsureViewCreated();

            GraphContextMenuManager.SetCursorLegend(GraphBaseElement, cursorLegend);
        }

        /// <summary>
        /// Hooks up graph tools to context menu.
        /// </summary>
        /// <param name="palette">The palette.</param>
        internal void HookUpGraphToolsToContextMenu(LVGraphInteractionPalette palette)
        {
            this.EnsureViewCreated();

            GraphContextMenuManager.SetGraphTools(GraphBaseElement, palette);
        }

        /// <inheritdoc />
        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);

            if (kind.HasFlag(InteractiveOperationKind.Move)
                && !kind.HasFlag(InteractiveOperationKind.KeyboardMove))
            {
                // Raise the parent of any plot we'll be moving to be above all other parents,
                // so the plots are not hidden by any other UI components during the move.
                var elements = GraphBaseModel.FollowerControls;
                IList<UIElement> parentVisuals = new List<UIElement>();
                foreach (var fc in elements)
                {
                    var uiFollower = EditControl.TryGetViewModelForModel(fc.Model) as VisualViewModel;
                    if (uiFollower?.ProxiedElement != null)
                    {
                        var parent = VisualTreeWalker.GetParent((DependencyObject)uiFollower.ProxiedElement).AsUIElement;
                        if (parent != null)
                        {
                            parentVisuals.Add(parent);
                            Panel.SetZIndex(parent, Panel.GetZIndex(parent) + 2);
                        }
                    }
                }

                // NOTE: The following NeedUserModificationComplete must be placed after the loop above,
                // because the above loop is calling GetParent(), which is doing a SyncToProxy.  That
                // SyncToProxy could end up creating a data source connection (due to a deferred 
                // sync to proxied data source call) leaving the Model-View-ViewModel synchronization
                // frozen for the duration of the data source synchronization call.
                NeedUserModificationComplete();

                // Only one move may be open at a time. A second Begin without an End would
                // overwrite the action and lose the first z-order restore.
                Log.Assert(57063696, _movePartsAction == null, "_movePartsAction should be null before new assignment");
                _movePartsAction = new DisposeAction(() =>
                    {
                        foreach (var element in parentVisuals)
                        {
                            Panel.SetZIndex(element, Panel.GetZIndex(element) - 2);
                        }
                    });
            }
        }

        /// <inheritdoc />
        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);

            if (kind.HasFlag(InteractiveOperationKind.Move)
                && !kind.HasFlag(InteractiveOperationKind.KeyboardMove)
                && _movePartsAction != null)
            {
                // Reset the original plot stacking order.
                _movePartsAction.Dispose();
                _movePartsAction = null;
            }
        }

        /// <summary>
        /// Tries to call autoscale on the graph once it is loaded.
        /// </summary>
        /// <param name="sender">The graph.</param>
        /// <param name="routedEventArgs">The event arguments.</param>
        private void GraphOnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            TryAutoScale((GraphBase)sender);
        }

        private void GraphOnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // The scale is deferred until the element and model still exist, since a visibility
            // change can arrive while the view model is being torn down.
            PlatformDispatcher.Current.BeginInvoke(
                                  () => ProxiedElement != null && Model != null,
                                  () => TryAutoScale((GraphBase)sender),
                                  "GraphOnIsVisibleChanged");
        }

        /// <summary>Transfers properties from a runtime instance to this design-time instance.
        /// This is automatically called when loading a VI in Run Mode.</summary>
        /// <param name="runtimeVisual">An optional runtime instance that this design-time instance was created from.
        /// This allows properties to be automatically transferred from the runtime instance.</param>
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);

            var graph = (LayeredGraph)(FrameworkElement)runtimeVisual;

            // An auto scale after the run is wanted only when the runtime graph saw no manual
            // scale change. A null result counts as no auto scale.
            _needsAutoScale = LVRuntimeGraphManager.GetHadManualScaleUpdate(graph) == false;

            UpdateAxesOnRunFinished(graph, _needsAutoScale);
            UpdatePlotsOnRunFinished(graph);

            // The design graph is marked as attached and is given the runtime's manual-scale flag,
            // so that the final TryAutoScale follows the runtime branch.
            NationalInstruments.Controls.LVRuntimeGraphManager.SetGraph(GraphBaseElement, GraphBaseElement);
            NationalInstruments.Controls.LVRuntimeGraphManager.SetHadManualScaleUpdate(GraphBaseElement, NationalInstruments.Controls.LVRuntimeGraphManager.GetHadManualScaleUpdate(graph));

            if (this.Model is ICursorGraphModel cursorGraph)
            {
                UpdateCursorsOnRunFinished(graph, cursorGraph.Cursors);
            }

            TryAutoScale(GraphBaseElement);
        }

        #region Axes

        private bool _needsAutoScale;
        private IDisposable _movePartsAction;

        /// <summary>
        /// Updates the axes on run finished.
        /// </summary>
        /// <param name="runtimeGraph">The runtime graph.</param>
        /// <param name="needsAutoScale">if set to <see langword="true"/> [needs automatic scale].</param>
        protected abstract void UpdateAxesOnRunFinished(LayeredGraph runtimeGraph, bool needsAutoScale);

        #endregion Axes

        #region Plots

        /// <summary>
        /// Updates the plots on run finished.
        /// </summary>
        /// <param name="runtimeGraph">The runtime graph.</param>
        private void UpdatePlotsOnRunFinished(LayeredGraph runtimeGraph)
        {
            // We need user modification complete to batch replacing all plots.
            NeedUserModificationComplete();

            // We need to add models but the view model already created the plot views
            if (runtimeGraph.AllPlots.Count > 1)
            {
                for (int plotIndex = GraphBaseModel.Plots.Count; plotIndex < runtimeGraph.AllPlots.Count; plotIndex++)
                {
                    var newPlotModel = CreateNewPlotModelOnRunFinished(runtimeGraph.AllPlots[plotIndex]);
                    if (newPlotModel != null)
                    {
                        GraphBaseModel.Plots.Add(newPlotModel);
                    }
                }
            }

            int taskCount = Math.Min(runtimeGraph.AllPlots.Count, GraphBaseModel.Plots.Count);
            for (int plotIndex = 0; plotIndex < taskCount; plotIndex++)
            {
                var plot = runtimeGraph.AllPlots[plotIndex].UnwrapTo<IPlot>();
                var plotModel = GraphBaseModel.Plots[plotIndex];

                var plotLabelValue = RunnableUIViewModelHelper.GetValueToRestoreToModelFromVisual(PlatformVisual.CastToVisual(plot), plotModel, UIComponentModel.LabelSymbol, plot.Label, plotModel.Label);
                plotModel.Label = plotLabelValue?.ToString();
                plotModel.Visibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility(plot.Visibility);

                UpdatePlotModelOnRunFinished(plotModel, plot);
            }
        }

        /// <summary>
        /// Updates the model on run finished.
        /// </summary>
        /// <param name="runtimePlot">The runtime plot.</param>
        /// <returns>The plot base model.</returns>
        protected abstract PlotBaseModel CreateNewPlotModelOnRunFinished(IPlotObserver runtimePlot);

        /// <summary>
        /// Updates the plot model on run finished.
        /// </summary>
        /// <param name="plotBaseModel">The plot base model.</param>
        /// <param name="runtimePlot">The runtime plot.</param>
        protected abstract void UpdatePlotModelOnRunFinished(PlotBaseModel plotBaseModel, IPlot runtimePlot);

        #endregion Plots

        #region Cursors

        /// <summary>
        /// Updates the cursors on run finished.
        /// </summary>
        /// <param name="runtimeGraph">The runtime graph.</param>
        /// <param name="cursors">The cursors.</param>
        private void UpdateCursorsOnRunFinished(ISupportChildren runtimeGraph, IList<CursorModel> cursors)
        {
            // Every cursor takes the first existing cursor's foreground. With no cursors, the
            // symbol's default brush is used.
            var graphForeground = cursors.Count > 0 ? cursors[0].Foreground : CursorModel.ForegroundSymbol.DefaultMetadata.DefaultValue as SMSolidColorBrush;
            var cursorList = runtimeGraph.Children.OfType<LVMultiPlotCursor>().ToList();

            // The cursor models are grown or trimmed from the end until their count matches the
            // runtime cursors, and then updated pairwise by index. A null result from creation
            // leaves the model list short.
            if (cursors.Count < cursorList.Count)
            {
                for (int cursorIndex = cursors.Count; cursorIndex < cursorList.Count; cursorIndex++)
                {
                    var newCursorModel = CreateNewCursorModelOnRunFinished();
                    if (newCursorModel != null)
                    {
                        cursors.Add(newCursorModel);
                    }
                }
            }
            else if (cursorList.Count < cursors.Count)
            {
                for (int cursorIndex = cursors.Count - 1; cursorIndex >= cursorList.Count; cursorIndex--)
                {
                    cursors.RemoveAt(cursorIndex);
                }
            }

            var taskCount = Math.Min(cursorList.Count, cursors.Count);
            for (int cursorIndex = 0; cursorIndex < taskCount; cursorIndex++)
            {
                var cursor = cursorList[cursorIndex];
                var cursorModel = cursors[cursorIndex];

                UpdateCursorModelOnRunFinished(cursorModel, cursor, graphForeground);
            }
        }

        /// <summary>
        /// Creates a <see cref="CursorModel"/> to be used in the run finished method.
        /// </summary>
        /// <returns>The new cursor.</returns>
        private CursorModel CreateNewCursorModelOnRunFinished()
        {
            var model = GraphBaseModel;
            var newCursorModel = CursorModel.Create(new ElementCreateInfo(model.Host));
            newCursorModel.ContentFont = model.Font;
            newCursorModel.LabelFont = model.Font;

            return newCursorModel;
        }

        private void UpdateCursorModelOnRunFinished(CursorModel newCursor, LVMultiPlotCursor cursor, SMSolidColorBrush cursorForeground)
        {
            if (cursorForeground != null)
            {
                newCursor.Foreground = cursorForeground;
            }

            if (cursor.CrosshairBrush != null)
            {
                newCursor.CrosshairColor = SMBrush.FromBrush(cursor.CrosshairBrush) as SMSolidColorBrush;
            }

            // A target colour is used only when the runtime cursor has a target brush. In that
            // case it copies the crosshair colour, and otherwise it is transparent.
            newCursor.Fill = cursor.TargetBrush != null;
            newCursor.TargetColor = newCursor.Fill
                                        ? newCursor.CrosshairColor
                                        : new SMSolidColorBrush(SMColors.Transparent);

            var cursorLabelValue = RunnableUIViewModelHelper.GetValueToRestoreToModelFromVisual(PlatformVisual.CastToVisual(cursor), newCursor, UIComponentModel.LabelSymbol, cursor.Label, newCursor.Label);
            newCursor.Label = cursorLabelValue as string;

            newCursor.SnapToData = cursor.SnapToData;
            newCursor.SnapToWatchedPlotsOnly = cursor.SnapToWatchedPlotsOnly;
            newCursor.Value = CursorValueConverter.ListToString(cursor.Value);
            newCursor.Visibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility(cursor.Visibility);
            newCursor.LabelVisibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility(cursor.LabelVisibility);
            newCursor.ValueVisibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility(cursor.ValueVisibility);

            newCursor.HorizontalCrosshairLength = cursor.HorizontalCrosshairLength;
            newCursor.VerticalCrosshairLength = cursor.VerticalCrosshairLength;
            newCursor.TargetShape = cursor.TargetShape;

            var graphModel = GraphBaseModel;
            var allowablePlots = new List<PlotBaseModel>();

            if (cursor.WatchedPlots != null)
            {
                foreach (var plot in cursor.WatchedPlots)
                {
                    // Watched plots are mapped by plot index into the model's plots. An index
                    // beyond the model's plot count throws.
                    var index = plot.Index;
                    var model = graphModel.Plots.ElementAt(index);
                    allowablePlots.Add(model);
                }
            }

            newCursor.AllowablePlots = allowablePlots.ToArray();

            newCursor.HorizontalScale = FindMatchingAxisModel(cursor.Axis);
            newCursor.VerticalScale = FindMatchingAxisModel(cursor.VerticalScale);
        }

        /// <summary>
        /// Finds the matching axis model.
        /// </summary>
        /// <param name="matchingScale">The matching scale.</param>
        /// <returns>The matching cartesian axis model used to serialize the cursor.</returns>
        private CartesianAxisModel FindMatchingAxisModel(IScale matchingScale)
        {
            //// The cursor can have a null axis if the first axis is not made visible
            //// within the host editor.
            if (matchingScale == null)
            {
                return null;
            }

            // Searching is done by comparing labels mostly, because that's all we can really
            // apply. Any other more complex matching criteria just isn't robust enough.
            var matchingViewModelScale = Axes.FirstOrDefault(
                                                viewModel =>
                                                    ((Scale)viewModel.ProxiedElement).Label.Equals(matchingScale.Label));

            var cartesianViewModelScale = matchingViewModelScale?.Model as CartesianAxisModel;
            return cartesianViewModelScale;
        }

        /// <summary>
        /// Sets the axis adjuster to none.
        /// </summary>
        /// <param name="axisViewModel">The axis view model.</param>
        protected virtual void SetAxisAdjusterToNone(UIComponentViewModel axisViewModel)
        {
            // do nothing
        }

        /// <summary>
        /// Sets the axis adjuster to model setting.
        /// </summary>
        /// <param name="axisViewModel">The axis view model.</param>
        protected virtual void SetAxisAdjusterToModelSetting(UIComponentViewModel axisViewModel)
        {
            // do nothing
        }

        /// <summary>
        /// Adjusts a axis in case the Intensity graph or polar graph needs to updated their
        /// auto scaling.
        /// </summary>
        /// <param name="axisViewModel">The axis view model.</param>
        protected void AutoAdjustAxis(UIComponentViewModel axisViewModel)
        {
            // Each request increments the counter, and AdjustAxes skips every dispatch except the
            // last one. As a result, several requests in a row produce one adjustment over all the
            // queued axes.
            _dispatchCalls++;
            _axesToRefresh.Add(axisViewModel);

            PlatformDispatcher.Current.BeginInvoke(
                                  () => ProxiedElement != null && Model != null,
                                  AdjustAxes,
                                  "AutoAdjustAxis");
        }      

        /// <summary>
        /// Determines whether the specified graph if in a state that can be auto scaled; otherwise
        ///  it records the fact that the auto scale needs to happen and stores the graph for later update.
        /// </summary>
        /// <param name="graph">The graph to be auto scaled.</param>
        private void TryAutoScale(GraphBase graph)
        {
            // Scaling proceeds when it was requested, or when a runtime graph is attached that had
            // no manual scale update.
            if (_needsAutoScale
                || (LVRuntimeGraphManager.GetGraph(graph) != null
                    && LVRuntimeGraphManager.GetHadManualScaleUpdate(graph) != true))
            {
                // NOTE: The isMeasureValid check is necessary because on design, the graph
                // may get attached to context before a measure has been done. As a result, the
                // scale ranges are all (0-1) before measure has been completed - preventing us
                // from getting useable range values.  This check makes sure the graph at least
                // had a chance to have run a measure operation before we check the scales.
                //               
                // Also, we need to do this check to make sure that no matter which order in which the        
                // visibility changed event and load event occur (they can either happen before or after
                // the graph is attached to the context), a graph with scales will really perform an auto
                // scaling operation.
                //               
                // NOTE: The graph may not be visible - in the case where it's inside a tab control - in this
                // case the scales will always be (0-1), so check for that here.
                if (graph.IsMeasureValid && Axes.Any())
                {
                    // Once the adjustment is queued, the request and the runtime attachment are
                    // cleared, so later Loaded and visibility events do not scale again.
                    Axes.SafeForEach(AutoAdjustAxis);
                    _needsAutoScale = false;
                    NationalInstruments.Controls.LVRuntimeGraphManager.SetGraph(graph, null);
                }
                else
                {
                    // Request that the next time this is attached that we auto-scale again.
                    _needsAutoScale = true;
                }
            }
        }
        #endregion Cursors

        #region Multi axis

        /// <summary>
        /// The axis that were stored for shared edits / multiaxis.
        /// This allow us to batch updates.
        /// </summary>
        private readonly IList<UIComponentViewModel> _axesToRefresh = new List<UIComponentViewModel>();

        /// <summary>
        /// Open up axis editing to update multi axis / linked range changes.
        /// </summary>
        private void AdjustAxes()
        {
            _dispatchCalls--;

            // Only the last pending dispatch does the work. The earlier ones just decrement the
            // counter.
            if (_dispatchCalls != 0)
            {
                return;
            }

            try
            {
                foreach (var axisViewModel in _axesToRefresh)
                {
                    SetAxisAdjusterToModelSetting(axisViewModel);
                }

                // The runtime flag marks the zoom changes below as originating from the runtime
                // for the duration of the adjustment.
                IsRunTimeUpdate = true;
                var graph = (IInteractiveGraph)GraphBaseElement;

                // Scales of a cartesian graph with a horizontal orientation.
                var allObserversY = graph.AllScales.Where(s => { var c = s as CartesianScaleObserver; return c is { ActualOrientation: Orientation.Horizontal }; }).ToList();

                if (graph != null)
                {
                    if (allObserversY.Any())
                    {
                        var allObserversX = graph.AllScales.Where(s => { var c = s as CartesianScaleObserver; return c is { ActualOrientation: Orientation.Vertical }; });

                        // First adjust the horizontal scales, then the vertical ones.
                        foreach (var scaleObserver in allObserversY)
                        {
                            var adjuster = ((ICartesianAxis)scaleObserver.Value).Adjuster;
                            if (AllowAutoScaleOnRunFinished(adjuster))
                            {
                                graph.ZoomToFit((IScale)scaleObserver, adjuster);
                            }
                        }

                        foreach (var scaleObserver in allObserversX)
                        {
                            var adjuster = ((ICartesianAxis)scaleObserver.Value).Adjuster;
                            if (AllowAutoScaleOnRunFinished(adjuster))
                            {
                                graph.ZoomToFit((IScale)scaleObserver, adjuster);
                            }
                        }
                    }

                    if (GraphBaseElement is PolarGraph)
                    {
                        var allObservers = graph.AllScales.Where(s => s.Value is PolarRadiusAxis);
                        foreach (var scaleObserver in allObservers)
                        {
                            var adjuster = ((PolarRadiusAxis)scaleObserver.Value).Adjuster;
                            if (AllowAutoScaleOnRunFinished(adjuster))
                            {
                                graph.ZoomToFit((IScale)scaleObserver, adjuster);
                            }
                        }
                    }
                    else if (GraphBaseElement is IntensityGraph)
                    {
                        // In the case of intensity graphs handle the colorscale links as well.
                        var allObservers = graph.AllScales.Where(s => s.Value is ColorScaleBase);
                        foreach (var scaleObserver in allObservers)
                        {
                            var adjuster = ((ColorScaleBase)scaleObserver.Value).Adjuster;
                            if (AllowAutoScaleOnRunFinished(adjuster))
                            {
                                graph.ZoomToFit((IScale)scaleObserver, adjuster);
                            }
                        }
                    }
                }
            }
            finally
            {
                // The cleanup runs even when zooming throws. It empties the queue, sets every axis
                // adjuster back to none and clears the runtime flag.
                _axesToRefresh.Clear();
                foreach (var axisViewModel in Axes)
                {
                    SetAxisAdjusterToNone(axisViewModel);
                }

                IsRunTimeUpdate = false;
            }
        }

        /// <summary>
        /// Number of calls in flight for async multiaxis bug fix.
        /// </summary>
        private int _dispatchCalls;

        #endregion Multi axis

        #region IPanelLabelOwnerViewModel

        /// <inheritdoc />
        public void ConnectLabelToOwnerViewModel(UIElement label)
        {
            if (GraphBaseElement != null)
            {
                GraphContextMenuManager.SetLabel(GraphBaseElement, label);
            }
        }

        #endregion IPanelLabelOwnerViewModel

        private MouseEventHandler _scaleDetectionHandler;

        #region IClusterable

        /// <summary>
        /// Gets a value indicating whether this control can be placed within a cluster.
        /// </summary>
        public bool IsClusterable
        {
            get { return false; }
        }

        #endregion
    }
}
