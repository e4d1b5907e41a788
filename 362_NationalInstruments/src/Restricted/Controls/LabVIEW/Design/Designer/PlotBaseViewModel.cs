using System;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// The view model for the PlotBase control
    /// </summary>
    public abstract class PlotBaseViewModel : UIComponentViewModel
    {
        /// <summary>
        /// Watches Legend.Selected on the plot view, so selection made in the legend can reach the
        /// editor selection.
        /// </summary>
        private DependencyPropertyListener _selectedListener;
        /// <summary>
        /// True while the view model itself is writing Legend.Selected. OnSelectedPlotChanged then
        /// ignores that change, so it does not go back to the selection tool and loop.
        /// </summary>
        private bool _updatingSelected = false;

        private PlotBase PlotBaseElement
        {
            get { return (PlotBase)ProxiedElement; }
        }

        /// <summary>
        /// The plot monitor that will synchronize model and view
        /// </summary>
        internal IViewMonitor PlotMonitor { get; private set; }

        #region ViewModel

        /// <summary>
        /// ConfigurationPane Header is used to add Icon and InstanceName/TypeName 
        /// content to the Config Pane in a standard order.
        /// </summary>
        /// <param name="context">CommandItem container</param>
        public override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
        {
            context.AddConfigurationHeaderContent(
                ElementViewModel.IconCommand,
                PanelCommonCommands.HeaderInstanceNameCommand,
                PanelCommonCommands.HeaderTypeNameCommand);
        }

        /// <summary>
        /// Called when the model object has been removed from the model.
        /// </summary>
        public override void Removed()
        {
            base.Removed();
            if (PlotMonitor != null)
            {
                // Stops the monitor from writing view changes to a model that has been removed.
                PlotMonitor.DisableViewNotifications = true;
            }
            if (_selectedListener != null)
            {
                // The listener is detached and dropped on removal, so later legend changes no
                // longer reach the selection tool.
                _selectedListener.Changed -= OnSelectedPlotChanged;
                _selectedListener = null;
            }
        }

        /// <summary>
        /// Construct the View commands
        /// </summary>
        /// <param name="context">CommandItem container</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    context.Add(GraphPlotCommands.SetPlotVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
                }
            }
        }

        /// <summary>
        /// Returns whether the element can be selected or not.
        /// </summary>
        /// <param name="mode">Whether a soft or hard select happened.</param>
        /// <param name="source">The source of the select event.</param>
        /// <param name="elementSelection">Optionally, the object that should be selected.</param>
        /// <param name="position">The position of the click</param>
        /// <returns>True if the select succeeded</returns>
        public override bool Select(DesignerSelectionMode mode, PlatformVisual source, 
            ElementSelection elementSelection, UIPosition position)
        {
            // Only hard selection is shown as selected in the legend. A soft select still returns
            // true but leaves the legend unchanged.
            if (mode == DesignerSelectionMode.HardSelect)
            {
                UpdateSelected(true);
            }
            return true;
        }

        /// <summary>
        /// When a selection is being removed
        /// </summary>
        /// <param name="wasHardSelected">Was this the one that was actually directly clicked on</param>
        /// <param name="deselectSoftSelectionOnly">If it's hard selected but should be only soft selected</param>
        public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
        {
            // Only a hard deselect clears the legend selection, matching Select.
            if (wasHardSelected)
            {
                UpdateSelected(false);
            }
        }

        #endregion ViewModel

        #region View

        /// <summary>
        /// Model element updated the internal selection model when the plot changed.
        /// Synchronize the view to match
        /// </summary>
        /// <param name="selected"><c>true</c> if the plot has been hard selected</param>
        private void UpdateSelected(bool selected)
        {
            _updatingSelected = true;
            // The guard flag must surround this call, because setting Legend.Selected raises
            // OnSelectedPlotChanged.
            Legend.SetSelected(PlotBaseElement, selected);
            _updatingSelected = false;
        }

        /// <summary>
        /// Change the plot selection when requested by user
        /// </summary>
        /// <param name="s">Selection listener</param>
        /// <param name="e">Indicates the dependency property requested a selection change</param>
        private void OnSelectedPlotChanged(object s, DependencyPropertyListenerChangedEventArgs e)
        {
            if (_updatingSelected)
            {
                return;
            }
            var selectionTool = SelectionToolViewModel.GetSelectionTool(this);
            if ((bool) e.NewValue)
            {
                // A legend selection adds the plot's model to the editor selection.
                selectionTool.SelectItem(this, false);
            }
            else
            {
                selectionTool.DeselectItem(this);
            }
        }

        /// <summary>
        /// Initializes a new <see cref="PlotBaseViewModel"/>
        /// </summary>
        /// <param name="model">The underlying model</param>
        protected PlotBaseViewModel(Element model)
            : base(model)
        {
        }

        /// <summary>
        /// Called internally to create the view
        /// </summary>
        /// <returns>The view</returns>
        public override object CreateView()
        {
            var plot = CreatePlotView();
            InitializeView(plot);
            return plot;
        }

        /// <summary>
        /// Create the plot monitor
        /// </summary>
        /// <param name="plot">The plot view</param>
        /// <returns>The plot monitor</returns>
        protected virtual object CreatePlotMonitor(PlotBase plot)
        {
            return new PlotBaseViewMonitor<PlotBase, PlotBaseModel>(this, plot);
        }

        /// <summary>
        /// Creates the plot.
        /// </summary>
        /// <returns>The plot class</returns>
        protected abstract PlotBase CreatePlotView();

        /// <summary>
        /// Initialize the platform-independent aspects of the view
        /// </summary>
        /// <param name="view">The platform-specific view object</param>
        protected override void InitializeView(object view)
        {
            var plot = (PlotBase)view;
            // The monitor is created before the platform setup and the base initialization. This
            // way it exists before any dynamic properties are applied through SetProperty.
            PlotMonitor = (IViewMonitor)CreatePlotMonitor(plot);
            PlatformInitializeView(plot);
            base.InitializeView(view);
        }

        /// <summary>
        /// Initialize the platform-specific aspects of the view
        /// </summary>
        /// <param name="plot">The view itself</param>
        private void PlatformInitializeView(PlotBase plot)
        {
            _selectedListener = new DependencyPropertyListener(plot, Legend.SelectedProperty);
            _selectedListener.Changed += OnSelectedPlotChanged;
        }

        /// <summary>
        /// Apply the dynamic property value to the view
        /// </summary>
        /// <param name="identifier">Property to set</param>
        /// <param name="value">Value to set it to</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            if (PlotMonitor != null)
            {
                // View notifications are turned off while model values are pushed into the view.
                // Otherwise the monitor would write the same values straight back to the model.
                // They are turned on again at the end. An exception in between would leave them
                // off.
                PlotMonitor.DisableViewNotifications = true;
            }

            switch (identifier.Name)
            {
                // Diagram
                case "Label":
                    string label = value as string;
                    // A non-string value sets the label to null.
                    PlotBaseElement.Label = label;
                    break;

                case "Visibility":
                    PlotBaseElement.Visibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility((SMVisibility)value);
                    break;
                
                default:
                    base.SetProperty(identifier, value);
                    break;
            }

            if (PlotMonitor != null)
            {
                PlotMonitor.DisableViewNotifications = false;
            }
        }

        /// <summary>
        /// Plots apply no label font to the view.
        /// </summary>
        public override void SetLabelFontToView()
        {
        }

        /// <summary>
        /// Plots apply no content font to the view.
        /// </summary>
        public override void SetContentFontToView()
        {
        }
        #endregion View

        #region ViewMonitor

        /// <summary>
        /// Monitors the state of platform-independent aspects of <see cref="PlotBase"/> and updates the model as needed.
        /// </summary>
        /// <typeparam name="TView">The platform's View class.</typeparam>
        /// <typeparam name="TModel">The platform's Graph Model class.</typeparam>
        protected class PlotBaseViewMonitor<TView, TModel> : GraphComponentViewMonitor<TView, TModel>
            where TView : PlotBase
            where TModel : PlotBaseModel
        {
            /// <summary>
            /// Monitored label of the plot.
            /// </summary>
            public static readonly DependencyProperty LabelProperty =
                DependencyProperty.Register("Label", typeof (object),
                    typeof (PlotBaseViewMonitor<TView, TModel>),
                    new PropertyMetadata(OnPropertyChanged));

            /// <summary>
            /// Monitored visibility of the plot.
            /// </summary>
            public static readonly DependencyProperty VisibilityProperty =
                DependencyProperty.Register("Visibility", typeof (object),
                    typeof (PlotBaseViewMonitor<TView, TModel>),
                    new PropertyMetadata(OnPropertyChanged));

            /// <summary>
            /// Initializes a new plot monitor.
            /// </summary>
            /// <param name="owner">The owning view model</param>
            /// <param name="plot">The plot view</param>
            /// <param name="properties">Additional properties to monitor</param>
            public PlotBaseViewMonitor(PlotBaseViewModel owner, TView plot, params DependencyProperty[] properties)
                : base(owner, plot, AddBaseProperties(properties, LabelProperty, VisibilityProperty))
            {
            }

            /// <summary>
            /// Returns the derived properties followed by the base ones. For example, 2 derived
            /// plus 2 base gives 4, with the base ones at indices 2 and 3. When no derived
            /// properties are passed, the base array is returned as is. Array.Resize copies the
            /// array, so the caller's array is not changed.
            /// </summary>
            private static DependencyProperty[] AddBaseProperties(DependencyProperty[] derivedProperties,
                params DependencyProperty[] baseProperties)
            {
                var derivedLength = derivedProperties.Length;
                if (derivedLength == 0)
                {
                    return baseProperties;
                }
                Array.Resize(ref derivedProperties, derivedLength + baseProperties.Length);
                Array.Copy(baseProperties, 0, derivedProperties, derivedLength, baseProperties.Length);
                return derivedProperties;
            }

            /// <summary>
            /// <inheritdoc />
            /// </summary>
            protected sealed override TModel GetModel(ElementViewModel owner,
                TView view)
            {
                // Returns null when the owner's model is not a TModel.
                return ((PlotBaseViewModel)owner).Model as TModel;
            }

            /// <summary>
            /// Applies a monitored view value to the model.
            /// </summary>
            /// <param name="model">The model to update</param>
            /// <param name="propertyName">Name of the changed property</param>
            /// <param name="value">The new value</param>
            protected override void SetProperty(TModel model, string propertyName, object value)
            {
                switch (propertyName)
                {
                    case "Label":
                        // A non-string label is stored as null.
                        model.Label = value as string;
                        break;

                    case "Visibility":
                        // WPF Visibility is converted back to the model's SMVisibility, the
                        // reverse of the conversion in the view model's SetProperty.
                        model.Visibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility((Visibility)value);
                        break;
                }
            }
        }
        #endregion ViewMonitor
    }
}
