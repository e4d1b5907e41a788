/*
 * Binds a graph-tools palette (an LVGraphInteractionPalette) to the graph it belongs to.
 * CreateView builds the palette, and setting the "Graph" property later resolves the graph's view
 * model into _graphModel and repeats the same wiring: hooking the palette into the graph's context
 * menu, and binding the palette's visibility and enabled state. Visibility flows both ways.
 * SetProperty("Visible") writes the palette's attached current visibility, the MultiBinding
 * aggregates that with the graph's Visibility, and a listener on the palette's Visibility writes
 * the result back to Model.Visible in a user transaction. Separately, every size change of the
 * bound view is copied into the model's Width and Height.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Class representing the viewmodel for a Plot Tools
    /// </summary>
    public class GraphToolsViewModel : PanelControlViewModel, IRunnableUIViewModel
    {
        /// <summary>
        /// Watches the palette's Visibility property; each call to
        /// InitializePaletteVisibilityBinding replaces it after detaching the previous handler.
        /// </summary>
        private DependencyPropertyListener _visibilityListener;
        /// <summary>
        /// Assigned only when the "Graph" property is set with a non-null value; while it is null,
        /// the context-menu hookup, the aggregate visibility binding and the enabled binding are
        /// all skipped.
        /// </summary>
        private GraphBaseViewModel _graphModel;

        /// <inheritdoc />
        public override bool IsSelectable(PlatformVisual source)
        {
            // The comparison is false when the palette is hidden or collapsed, and also when there
            // is no proxied element, because the null-conditional yields null.
            return ((UIElement)GraphToolsElement)?.Visibility == Visibility.Visible;
        }

        /// <inheritdoc />
        public sealed override bool CanDelete => false;

        /// <inheritdoc />
        public sealed override bool CanCopy => false;

        /// <inheritdoc />
        public sealed override bool Reparentable => false;

        /// <inheritdoc />
        public sealed override bool SnapTo => false;

        /// <inheritdoc/>
        protected sealed override ResourceUri ForegroundUri => new ResourceUri(typeof(GraphToolsViewModel), "Resources/FrontPanel/NeutralGraphTools");

        /// <summary>
        /// Pushes the palette's visibility back into the model whenever the palette's Visibility
        /// dependency property changes.
        /// </summary>
        private void VisibilityListenerOnChanged(object sender, DependencyPropertyListenerChangedEventArgs dependencyPropertyListenerChangedEventArgs)
        {
            // The model or its transaction manager can be gone by the time the view changes, so
            // there is nothing to update.
            if (Model == null || Model.TransactionManager == null)
                return;

            // This reads the palette's effective Visibility, which includes the graph's visibility
            // whenever the aggregate binding is in place.
            bool visible = ((Control)ProxiedElement).Visibility == Visibility.Visible;
            // Skips the transaction when the model already agrees, for example when the change
            // started from SetProperty("Visible") on this model.
            if (Model.Visible == visible)
                return;

            // Records the change as a user transaction, so it is treated like any other edit to
            // the model.
            Model.TransactionManager.TransactTopLevel("toggling legend visibility", TransactionPurpose.User, () => { Model.Visible = visible; });
        }

        private void HookUpPlotLegendToGraphContextMenu(LVGraphInteractionPalette palette)
        {
            // The palette comes from an "as" cast and may be null; without a graph view model
            // there is no context menu to attach to.
            if (_graphModel != null && palette != null)
            {
                _graphModel.HookUpGraphToolsToContextMenu(palette);
            }
        }

        private void InitializePaletteVisibilityBinding(LVGraphInteractionPalette palette)
        {
            if (_graphModel != null)
            {
                // Seeds the attached current visibility from the model first, so the second input
                // of the MultiBinding has a value as soon as the binding is set.
                var defaultVisibility = Model.Visible ? Visibility.Visible : Visibility.Collapsed;

                AttachedPartsManager.SetCurrentVisibility(palette, defaultVisibility);

                var visibilityBindings = new MultiBinding();
                var visibilityBinding = new Binding(NationalInstruments.Core.LocalizationHelpers.NotLocalized("Visibility")) { Source = _graphModel.ProxiedElement };
                var currentVisibilityBinding = new Binding
                                               {
                                                   Path = new PropertyPath(AttachedPartsManager.CurrentVisibilityProperty),
                                                   RelativeSource = RelativeSource.Self
                                               };

                visibilityBindings.Bindings.Add(visibilityBinding);
                visibilityBindings.Bindings.Add(currentVisibilityBinding);
                visibilityBindings.Converter = new NationalInstruments.PanelCommon.SourceModel.AggregateVisibilityConverter();

                // The palette's Visibility becomes the aggregate of the graph element's Visibility
                // and the palette's own current visibility.
                palette.SetBinding(UIElement.VisibilityProperty, visibilityBindings);
            }
            else
            {
                // With no graph yet, the model's value is applied directly, with no binding.
                palette.Visibility = Model.Visible ? Visibility.Visible : Visibility.Collapsed;
            }

            // This method runs once from CreateView and again whenever "Graph" is set; detaching
            // first stops an old listener from still calling VisibilityListenerOnChanged.
            if (_visibilityListener != null)
            {
                _visibilityListener.Changed -= VisibilityListenerOnChanged;
            }
            // Unlike the MultiBinding, the listener observes the effective
            // UIElement.VisibilityProperty rather than the attached current visibility.
            _visibilityListener = new DependencyPropertyListener(palette, UIElement.VisibilityProperty);
            _visibilityListener.Changed += VisibilityListenerOnChanged;

            if (_graphModel != null)
            {
                //One way binding here to propagate the enabled state of the attached graph
                //to the graph tools
                var enabledBinding = new Binding
                                     {
                                         Mode = BindingMode.OneWay,
                                         Path = new PropertyPath(UIElement.IsEnabledProperty),
                                         Source = _graphModel.ProxiedElement
                                     };

                palette.SetBinding(UIElement.IsEnabledProperty, enabledBinding);
            }
        }

        /// <inheritdoc />
        /// <remarks>This needs to be public as it is triggered in code from other designers.</remarks>
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);
            var element = (FrameworkElement)runtimeVisual;
            // After a run, the runtime visual's final visibility is kept as the model's Visible
            // value: Visible maps to true, and Hidden or Collapsed to false.
            Model.Visible = element.Visibility == Visibility.Visible;
        }

        /// <summary>
        /// Returns the typed proxiedElement
        /// </summary>
        protected LVGraphInteractionPalette GraphToolsElement => (LVGraphInteractionPalette)ProxiedElement;

        /// <inheritdoc />
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            base.OnBoundViewChanged(oldView);

            if (oldView != null)
            {
                // Detaches from the previous view so that a discarded view no longer writes its
                // size into the model.
                oldView.AsFrameworkElement.SizeChanged -= OnSizeChanged;
            }

            // View may be null if any legend has been deleted and left his place with a hole, the control
            // will be regenerated as the legends are moved over the place of the 'hole'.
            if (View != null)
            {
                View.AsFrameworkElement.SizeChanged += OnSizeChanged;
            }
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Marked NonUser because the size follows the rendered palette rather than a user
            // edit; the double sizes are narrowed to float.
            TransactionManager.TransactTopLevel("Update graph tools model size", TransactionPurpose.NonUser, () =>
                                                                                                         {
                                                                                                             var model = Model;
                                                                                                             model.Width = (float)e.NewSize.Width;
                                                                                                             model.Height = (float)e.NewSize.Height;
                                                                                                         });
        }

        /// <inheritdoc />
        public sealed override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                // Removes the control-state command from the Behavior group of the configuration
                // pane.
                context.Remove(VisualViewModel.ControlStateCommand);
            }
        }

        /// <inheritdoc/>
        public sealed override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
        {
            context.AddConfigurationHeaderContent(ElementViewModel.IconCommand, null, PanelCommonCommands.HeaderTypeNameCommand);
        }

        /// <inheritdoc />
        public override ViewSizeMode ViewSizeMode => ViewSizeMode.None;

        /// <inheritdoc />
        public sealed override AspectRatioBehavior AspectRatioBehavior => AspectRatioBehavior.Maintain;

        /// <inheritdoc/>
        public GraphToolsViewModel(Element model)
            : base(model)
        {
        }

        /// <inheritdoc />
        public override bool Resizable
        {
            // The user cannot resize the tools; the model size is driven only by OnSizeChanged.
            get { return false; }
        }

        /// <inheritdoc />
        public override bool Moveable
        {
            get { return !GraphToolsModel.Locked; }
        }

        /// <inheritdoc />
        public override bool CanCustomize
        {
            get { return false; }
        }

        /// <summary>
        /// Unchecked cast: the model must be a GraphToolsModel, or Moveable throws.
        /// </summary>
        private GraphToolsModel GraphToolsModel => ((GraphToolsModel)Model);

        private void InitializeView(object toolsPalette)
        {
            //---------------------------
            // setting of graph context menu area
            //---------------------------
            var lbPalette = toolsPalette as LVGraphInteractionPalette;
            // The as-cast yields null for any other type, and both helpers must then cope with a
            // null palette.
            HookUpPlotLegendToGraphContextMenu(lbPalette);

            //---------------------------
            // setting of visibility area
            //---------------------------
            InitializePaletteVisibilityBinding(lbPalette);
        }

        /// <inheritdoc/>
        public override object CreateView()
        {
            // A fresh palette is created on every call; the graph wiring applies only if "Graph"
            // was set before the view was created.
            var toolsPalette = new LVGraphInteractionPalette();

            InitializeView(toolsPalette);

            return toolsPalette;
        }

        /// <inheritdoc/>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            switch (identifier.Name)
            {
                case "Graph":
                {
                    // It could be that this legend is a duplicate of a PlotLegend already having a graphtools, so we need to set
                    // the graph explicitly
                    if (value != null)
                    {
                        // No parent view model is passed. EnsureViewCreated makes sure the graph's
                        // ProxiedElement exists before it is used as a binding source below.
                        _graphModel = (GraphBaseViewModel)EditControl.FindOrCreateViewModelForModel(null, (GraphBaseModel)value);
                        _graphModel.EnsureViewCreated();

                        var lbPalette = ProxiedElement as LVGraphInteractionPalette;
                        HookUpPlotLegendToGraphContextMenu(lbPalette);
                        InitializePaletteVisibilityBinding(lbPalette);

                        // If the graph element is not an IInteractiveGraph, the as-cast assigns
                        // null to the palette's Graph.
                        GraphToolsElement.Graph = _graphModel.ProxiedElement as IInteractiveGraph;
                    }

                    break;
                }
                case "Visible":
                    {
                        var visibility = (bool)value ? Visibility.Visible : Visibility.Collapsed;
                        // Only the attached current visibility is set; the effective Visibility
                        // then follows from the aggregate binding.
                        AttachedPartsManager.SetCurrentVisibility((DependencyObject)ProxiedElement, visibility);
                        break;
                    }
                // Ignored because IsEnabled is driven one way from the graph element.
                case "Enabled":
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }
    }
}
