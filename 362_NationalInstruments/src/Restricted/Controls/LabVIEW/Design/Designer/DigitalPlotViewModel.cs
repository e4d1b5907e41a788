/*
 * Designer view model for a digital plot that owns two kinds of child view models. Renderer view
 * models are wired to its DigitalPlot. Signal plot view models have their DigitalSignalPlot views
 * kept in step with the plot's SignalPlots collection, following model order. AddComponent and
 * ComponentRemoved update the _signalComponents list and that view collection together, and
 * BindChildViewsToViewModels pairs the two one to one after a rebind. A nested view monitor
 * watches IsExpanded and the two renderer properties on the view and writes changes back into
 * DigitalPlotModel, comparing renderers by keys built from their settings.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Controls.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// View Model for DigitalPlot
    /// </summary>
    public class DigitalPlotViewModel : PlotBaseViewModel, IGraphViewModelComponent
    {
        /// <summary>
        /// Constructor for DigitalPlotViewModel.
        /// </summary>
        /// <param name="model">Plot Model.</param>
        public DigitalPlotViewModel(Element model)
            : base(model)
        {
        }

        /// <summary>
        /// Plot model
        /// </summary>
        public DigitalPlotModel PlotModel
        {
            get
            {
                return (DigitalPlotModel)Model;
            }
        }

        /// <summary>
        /// Plot view
        /// </summary>
        public DigitalPlot PlotElement
        {
            get { return (DigitalPlot)ProxiedElement; }
        }

        #region Component View Models

        /// <summary>
        /// Signal child view models in the order they were added; AddComponent keeps this list free
        /// of duplicates, and ComponentRemoved removes entries.
        /// </summary>
        private readonly IList<DigitalSignalPlotViewModel> _signalComponents = new List<DigitalSignalPlotViewModel>();

        /// <summary>
        /// Gets list of signal view model children
        /// </summary>
        public IList<DigitalSignalPlotViewModel> SignalComponents
        {
            get { return _signalComponents; }
        }

        /// <summary>
        /// Overrides default show standard selection adorner property and returns false.
        /// </summary>
        public override bool ShowStandardSelectionAdorner
        {
            get
            {
                return false;
            }
        }

        #endregion

        /// <inheritdoc />
        protected override PlotBase CreatePlotView()
        {
            return new DigitalPlot();
        }

        /// <inheritdoc />
        protected override object CreatePlotMonitor(PlotBase plot) => new DigitalPlotViewMonitor(this, (DigitalPlot)plot);

        /// <inheritdoc />
        public override void AddComponent(IUIViewModel componentViewModel)
        {
            base.AddComponent(componentViewModel);
            if (componentViewModel is DigitalPlotRendererViewModel renderer)
            {
                // Owner must be assigned before Plot, because the Plot setter reads
                // Owner.PlotMonitor.
                renderer.Owner = this;
                renderer.EnsureViewCreated();
                // If the plot view does not exist yet, the renderer is given no plot here and
                // installs nothing.
                if (PlotElement != null)
                {
                    // Applies the content font to the current group renderer's formatter, then
                    // hands the plot to the renderer view model, which puts its element into the
                    // group or signal slot.
                    SetContentFontToView();
                    renderer.Plot = PlotElement;
                }
            }
            else if (componentViewModel is DigitalSignalPlotViewModel signal)
            {
                // The signal inherits this plot's graph owner; the cast assumes that owner is a
                // DigitalGraphViewModel, and it must be non-null because IsModelUpdate is read
                // from it next.
                var graphOwner = (DigitalGraphViewModel)((IGraphViewModelComponent)this).GraphOwner;
                ((IGraphViewModelComponent)signal).GraphOwner = graphOwner;
                // The graph owner's IsModelUpdate flag is held for the whole block and released
                // when the scope returned by TrySetFlag is disposed.
                using (graphOwner.IsModelUpdate.TrySetFlag())
                {
                    // Adding the same signal again does not duplicate it in the list.
                    if (!SignalComponents.Contains(signal))
                    {
                        _signalComponents.Add(signal);
                    }

                    signal.EnsureViewCreated();
                    IChildPlot childPlot = signal.PlotElement;

                    // Insertion happens only when the view is not already in SignalPlots, so a
                    // repeated AddComponent leaves the view collection unchanged.
                    if (!this.PlotElement.SignalPlots.Contains(childPlot))
                    {
                        // The view is placed at the position GraphModelHelpers reports for the
                        // signal model within PlotModel, so view order follows model order.
                        int index = GraphModelHelpers.GetChildModelIndex(PlotModel, signal.PlotModel);

                        //have to delete and recreate view since graphparent cannot be set to null, so cannot remove from collection
                        if (childPlot.GraphParent != null)
                        {
                            // Clearing Entry and recreating the view yields a fresh
                            // DigitalSignalPlot with no graph parent, which can then be inserted
                            // here.
                            signal.Entry = null;
                            signal.EnsureViewCreated();
                        }
                        // Reads signal.PlotElement again rather than childPlot, because the view
                        // may have just been recreated.
                        this.PlotElement.SignalPlots.Insert(index, signal.PlotElement);
                    }
                }
            }
        }

        /// <inheritdoc />
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);
            // A removed renderer clears whichever DigitalPlot property matches its IsGroup,
            // returning that slot to its default value.
            if (oldComponent is DigitalPlotRendererModel renderer && PlotElement != null)
            {
                var property = renderer.IsGroup ? DigitalPlot.GroupRendererProperty : DigitalPlot.SignalRendererProperty;
                PlotElement.ClearValue(property);
            }

            // Only signals removed directly from this plot's own element are handled here; other
            // removals go only to the base.
            if (oldComponent is DigitalSignalPlotModel && owner == Element)
            {
                // Looks up the matching view model through the edit control, then removes it from
                // both the list and the SignalPlots view collection.
                var viewModel = EditControl.FindOrCreateViewModelForModel(ParentViewModel as ViewElementParentViewModel, oldComponent) as
                    DigitalSignalPlotViewModel;
                if (viewModel != null)
                {
                    _signalComponents.Remove(viewModel);
                    if (viewModel.PlotElement != null)
                    {
                        PlotElement.SignalPlots.Remove(viewModel.PlotElement);
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            string propertyName = identifier.Name;
            switch (propertyName)
            {
                case "DisplayMode":
                    // The value is cast directly, so it must be a DigitalPlotDisplayMode;
                    // PlotElement must exist when this runs.
                    PlotElement.DisplayMode = (DigitalPlotDisplayMode)value;
                    break;
                case "IsExpanded":
                    PlotElement.IsExpanded = (bool)value;
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <inheritdoc />
        public override void BindChildViewsToViewModels()
        {
            base.BindChildViewsToViewModels();

            IList<DigitalSignalPlotViewModel> viewModels = new List<DigitalSignalPlotViewModel>();
            bool createChildren = false;

            // With no signal view models yet, they are collected from the model's Signals, and
            // createChildren marks that each must be registered through AddComponent after
            // binding.
            if (SignalComponents.Count == 0)
            {
                //if there are no view models backing the child models, create them from the model
                if (PlotModel != null)
                {
                    createChildren = true;
                    foreach (DigitalSignalPlotModel child in PlotModel.Signals)
                    {
                        var viewModel = EditControl.FindOrCreateViewModelForModel(ParentViewModel as ViewElementParentViewModel, child)
                            as DigitalSignalPlotViewModel;
                        if (viewModel != null && !viewModels.Contains(viewModel))
                        {
                            viewModels.Add(viewModel);
                        }
                    }
                }
            }
            else
            {
                // Otherwise the existing list itself is used (same instance) and no AddComponent
                // calls are made.
                viewModels = SignalComponents;
            }

            if (PlotElement != null)
            {
                DigitalSignalPlotCollection childControls = PlotElement.SignalPlots;

                // Views and view models must correspond one to one. For example, three signal view
                // models against two SignalPlots views throws here before any binding happens.
                if (viewModels.Count != childControls.Count())
                {
                    throw new InvalidOperationException("Mismatch between child view and view model lists.");
                }

                // Pairs by position, so the i-th view model (Key) is bound to the i-th view
                // (Value).
                foreach (var child in viewModels.Zip(childControls))
                {
                    UIComponentViewModel childViewModel = child.Key;
                    // Externally managed entries are kept; any other child gets a new ViewEntry
                    // before it is rebound to the existing view.
                    if (childViewModel.Entry == null || !childViewModel.Entry.IsExternallyManaged)
                    {
                        var newViewEntry = new ViewEntry(true);
                        childViewModel.Entry = newViewEntry;
                    }
                    childViewModel.RebindView(child.Value);
                    childViewModel.BindChildViewsToViewModels();
                    if (createChildren)
                    {
                        // AddComponent then appends the child to _signalComponents; its view
                        // insertion step is skipped when SignalPlots already contains the bound
                        // view.
                        AddComponent(childViewModel);
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return new ViewModelIconData(this) { ImageUri = new ResourceUri(typeof(DigitalPlotViewModel),
                    "Resources/FrontPanel/NeutralDigitalPlot") };
            }
        }

        /// <summary>
        /// Assigned by the parent graph; AddComponent copies it onto each signal child.
        /// </summary>
        GraphBaseViewModel IGraphViewModelComponent.GraphOwner { get; set; }

        IViewMonitor IGraphViewModelComponent.ViewMonitor => PlotMonitor;

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Builds the configuration pane in three groups. Visual style holds line options and a
            // content font editor, layout holds display mode and transition location choices, and
            // format holds a radix combo box with five entries.
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    GraphPlotCommands.AddLineOptionsContent(context, true);

                    using (context.AddGroup(ContentFontSettingCommand.ContentFontSubgroupCommand))
                    {
                        FontEditorHelpers.AddFontEditor(context,
                            ContentFontSettingCommand.UIComponentModelContentFontFamilyCommand,
                            ContentFontSettingCommand.UIComponentModelContentFontSizeCommand,
                            ContentFontSettingCommand.UIComponentModelContentFontStyleCommand);
                    }
                }

                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    context.Add(GraphPlotCommands.SetDigitalPlotDisplayModeCommandInstance, ChoiceRadioGroupFactory.ForConfigurationPane);
                    context.Add(GraphPlotCommands.SetDigitalTransitionLocationCommandInstance, ChoiceRadioGroupFactory.ForConfigurationPane);
                }

                using (context.AddGroup(ConfigurationPaneCommands.FormatGroupCommand))
                {
                    using (context.AddGroup(GraphPlotCommands.SetDigitalRadixBaseCommand,
                        ComboBoxLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(GraphPlotCommands.SetDigitalRadixBaseNoneCommand);
                        context.Add(GraphPlotCommands.SetDigitalRadixBaseDecimalCommand);
                        context.Add(GraphPlotCommands.SetDigitalRadixBaseHexadecimalCommand);
                        context.Add(GraphPlotCommands.SetDigitalRadixBaseOctalCommand);
                        context.Add(GraphPlotCommands.SetDigitalRadixBaseBinaryCommand);
                    }
                }
            }
        }

        #region Fonts

        /// <inheritdoc />
        public override void SetLabelFontToView()
        {
            // No Labels
        }

        private ValueFormatter ValuePresenterWithFont
        {
            get
            {
                // Only the group renderer's formatter carries the content font; the result is null
                // when the group renderer is not a DigitalPlotRenderer.
                if (!(PlotElement.GroupRenderer is DigitalPlotRenderer renderer))
                {
                    return null;
                }
                // The cast assumes the presenter is a ValueFormatter or null; any other presenter
                // type throws.
                return (ValueFormatter)renderer.ValuePresenter;
            }
        }

        /// <inheritdoc />
        public override void SetContentFontToView()
        {
            // Pushes the model's content font onto the group renderer's value formatter found
            // above.
            SetFontToValueFormatter(ValuePresenterWithFont, PlotModel.ContentFont);
        }

        #endregion

        /// <summary>
        /// Watches three extra view properties through its own dependency properties. Both sides
        /// are converted to comparable values before a view change is written into the model.
        /// </summary>
        private sealed class DigitalPlotViewMonitor :
            PlotBaseViewMonitor<DigitalPlot, DigitalPlotModel>
        {
            private const string GroupRendererName = "GroupRenderer";
            private const string SignalRendererName = "SignalRenderer";

            /// <summary>
            /// The array lists the additional view properties to monitor, passed to the base along
            /// with the owner and the plot.
            /// </summary>
            public DigitalPlotViewMonitor(DigitalPlotViewModel owner, DigitalPlot plot)
                : base(owner, plot, new[]
                    {
                        IsExpandedProperty,
                        GroupRendererProperty,
                        SignalRendererProperty
                    })
            {
                // No Op
            }

            /// <summary>
            /// Registered with type object so any view value can be held; each name must match the
            /// strings used in GetModelValue and SetProperty.
            /// </summary>
            public static readonly DependencyProperty IsExpandedProperty =
                DependencyProperty.Register(
                    "IsExpanded",
                    typeof(object),
                    typeof(DigitalPlotViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            public static readonly DependencyProperty GroupRendererProperty =
                DependencyProperty.Register(
                    GroupRendererName,
                    typeof(object),
                    typeof(DigitalPlotViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            public static readonly DependencyProperty SignalRendererProperty =
                DependencyProperty.Register(
                    SignalRendererName,
                    typeof(object),
                    typeof(DigitalPlotViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            /// <inheritdoc />
            protected override object GetModelValue(DigitalPlotModel model, string propertyName)
            {
                // Renderer models are reduced to a comparison key, so model and view are compared
                // by settings rather than by reference.
                switch (propertyName)
                {
                    case (GroupRendererName):
                        return model.GroupRenderer.GetKeyForCompare();

                    case (SignalRendererName):
                        return model.SignalRenderer.GetKeyForCompare();

                    default:
                        return base.GetModelValue(model, propertyName);
                }
            }

            /// <inheritdoc />
            protected override object GetConvertedViewValue(object viewValue)
            {
                // A view renderer is turned into a throwaway DigitalPlotRendererModel(false),
                // updated from it, and keyed, so both sides produce keys the same way.
                if (viewValue is DigitalPlotRenderer renderer)
                {
                    var keyModel = new DigitalPlotRendererModel(false);
                    keyModel.UpdateFromRenderer(renderer);
                    return keyModel.GetKeyForCompare();
                }
                return base.GetConvertedViewValue(viewValue);
            }

            /// <inheritdoc />
            protected override void SetProperty(DigitalPlotModel model, string propertyName, object value)
            {
                switch (propertyName)
                {
                    case "IsExpanded":
                        model.IsExpanded = (bool)value;
                        break;

                    case GroupRendererName:
                        // The model's existing renderer is updated in place from the view renderer
                        // rather than replaced.
                        model.GroupRenderer.UpdateFromRenderer((DigitalPlotRenderer)value);
                        break;

                    case SignalRendererName:
                        model.SignalRenderer.UpdateFromRenderer((DigitalPlotRenderer)value);
                        break;

                    default:
                        base.SetProperty(model, propertyName, value);
                        break;
                }
            }
        }
    }
}
