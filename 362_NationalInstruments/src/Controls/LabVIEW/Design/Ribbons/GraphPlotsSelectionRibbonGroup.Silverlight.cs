/*
 * Provides the ribbon combo box for choosing which plot of a graph is selected. The combo box's
 * items and selection are bound in code to the Collection and SelectedItem properties of the view
 * model held in DataContext, with the selection bound two-way. When the view model is replaced,
 * the bindings are rebuilt, and weak listeners move from the old model to the new one. Later
 * Collection or SelectedItem changes on the model rebuild the bindings again. Opening the
 * drop-down moves keyboard focus to the combo box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.LabVIEW.Design.ShellControls.Ribbon;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.Controls.LabVIEW.Design.Ribbons.Model;

using NationalInstruments.Controls.LabVIEW.Design.Ribbons.PlotSelection;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Interaction logic for GraphPlotsSelectionRibbonGroup.xaml
    /// </summary>
    public partial class GraphPlotsSelectionRibbonGroup
        : RibbonGroup, System.Windows.IWeakEventListener
    {
        #region Dependency Properties

        /// <summary>
        /// Identifies the 'GraphPlotsViewModel' dependency property.
        /// </summary>
        public static readonly DependencyProperty GraphPlotsViewModelProperty =
            DependencyProperty.Register("GraphPlotsViewModel", typeof(GraphPlotsViewModel), typeof(GraphPlotsSelectionRibbonGroup),
            new PropertyMetadata(OnGraphCursorViewModelChanged));
        #endregion

        /// <summary>
        /// Initializes a new instance of the GraphPlotsSelectionRibbonGroup class.
        /// </summary>
        public GraphPlotsSelectionRibbonGroup(GraphPlotsViewModel graphPlotsVM )
        {
            // InitializeComponent must run before the view model is set, because the change
            // callback calls SetupBindings, which uses _PlotsList.
            InitializeComponent();
            _PlotsList.DropDownOpened += new EventHandler(_PlotsList_DropDownOpened);
            this.GraphPlotsViewModel = graphPlotsVM;
        }

        private void SetupBindings()
        {
            // Existing bindings are cleared first, with the selection before the items, so
            // rebuilding never stacks bindings and a selection reset does not reach the old model
            // through the two-way binding.
            _PlotsList.ClearValue(ComboBox.SelectedItemProperty);
            _PlotsList.ClearValue(ItemsControl.ItemsSourceProperty);
            var itemsListBinding = new Binding();
            // Both bindings take their source from DataContext as it is when they are built, so
            // DataContext must already hold the new view model.
            itemsListBinding.Source = this.DataContext;
            itemsListBinding.Path = new PropertyPath("Collection");
            _PlotsList.SetBinding(ItemsControl.ItemsSourceProperty, itemsListBinding);

            var selectedItemBinding = new Binding();
            selectedItemBinding.Source = this.DataContext;
            selectedItemBinding.Path = new PropertyPath("SelectedItem");
            // Two-way mode writes the user's choice back into the view model's SelectedItem.
            selectedItemBinding.Mode = BindingMode.TwoWay;
            _PlotsList.SetBinding(ComboBox.SelectedItemProperty, selectedItemBinding);
        }

        private void _PlotsList_DropDownOpened(object sender, EventArgs e)
        {
            _PlotsList.Focus();
        }

        /// <summary>
        /// Gets and sets the 'GraphPlotsViewModel' dependency property.
        /// </summary>
        public GraphPlotsViewModel GraphPlotsViewModel
        {
            get { return (GraphPlotsViewModel)GetValue(GraphPlotsViewModelProperty); }
            set { SetValue(GraphPlotsViewModelProperty, value); }
        }

        private static void OnGraphCursorViewModelChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            GraphPlotsSelectionRibbonGroup tools = sender as GraphPlotsSelectionRibbonGroup;
            if (tools != null)
            {
                // DataContext is assigned before SetupBindings because the bindings read it as
                // their source.
                tools.DataContext = args.NewValue;
                tools.SetupBindings();

                // The old model's listeners are removed before the new model's are added, so
                // events from a replaced model no longer rebuild this group's bindings.
                GraphPlotsViewModel oldModel = args.OldValue as GraphPlotsViewModel;
                if (oldModel != null)
                {
                    PropertyChangedEventManager.RemoveListener(oldModel,
                            tools, "Collection");
                    PropertyChangedEventManager.RemoveListener(oldModel,
                            tools, "SelectedItem");
                }

                PropertyChangedEventManager.AddListener(tools.GraphPlotsViewModel,
                        tools, "Collection");
                PropertyChangedEventManager.AddListener(tools.GraphPlotsViewModel,
                        tools, "SelectedItem");
            }
        }

        public bool ReceiveWeakEvent( Type managerType, object sender, EventArgs e )
        {
            // Returns true for every PropertyChanged event, whatever the property, and false for
            // events from other managers.
            bool handled = false;
            if (managerType == typeof(PropertyChangedEventManager))
            {
                var propChanged = (PropertyChangedEventArgs)e;
                handled = true;
                if (propChanged.PropertyName == "Collection" ||
                     propChanged.PropertyName == "SelectedItem")
                {
                    SetupBindings();
                }
            }
            return handled;
        }
    }
}
