/*
 * Builds the ribbon group that picks the X and Y axes for the selected plot and opens a modal
 * plot-editing dialog inside an async transaction. The combo boxes are bound in code to the view
 * model's axis collections and to the XScale and YScale of the plot that is selected when the
 * bindings are made. The bindings are rebuilt whenever the view model is replaced or the graph
 * model reports a SelectedPlot change. Launching the dialog starts a transaction owned by this
 * group, and the dialog's close handler commits it on OK and cancels it otherwise.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.Controls.LabVIEW.Design.ShellControls.Dialog;
using NationalInstruments.Controls.LabVIEW.Design.PropertyEditing;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Core.Platform;
using NationalInstruments.Controls.LabVIEW.Design.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Modeling;
using System.ComponentModel;
using NationalInstruments.Controls.LabVIEW.Design.Ribbons.Tools;
using NationalInstruments.PropertyEditing.Design;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Interaction logic for GraphPlotsConfigureRibbonGroup.xaml
    /// </summary>
    public partial class GraphPlotsConfigureRibbonGroup
        : RibbonGroup, IAsyncTransactionCreator, System.Windows.IWeakEventListener
    {
        #region Dependency Properties

        /// <summary>
        /// Identifies the PlotsViewModel dependency property.
        /// </summary>
        public static readonly DependencyProperty PlotsViewModelProperty =
            DependencyProperty.Register("PlotsViewModel", typeof(GraphPlotsViewModel), typeof(GraphPlotsConfigureRibbonGroup),
            new PropertyMetadata(OnPlotsViewModelChanged));

        #endregion

        /// <summary>
        /// Holds the dialog opened by RibbonGroupLaunchDialog so that PlotDialogCloseHandler can
        /// read its DialogOK result.
        /// </summary>
        EditPlotDialog _dlg;
        GraphModelElement _graphModel;

        public GraphPlotsConfigureRibbonGroup(GraphModelElement graphModel, GraphPlotsViewModel graphPlotsVM )
        {
            GraphModel = graphModel;
            // An empty property name subscribes to every property change of the model; removing
            // the listener first keeps this group from holding a second registration for the same
            // model.
            PropertyChangedEventManager.RemoveListener(GraphModel, this, string.Empty);
            PropertyChangedEventManager.AddListener(GraphModel, this, string.Empty);

            // InitializeComponent must run before PlotsViewModel is set, because the change
            // callback calls SetupBindings, which uses the named combo boxes created here.
            InitializeComponent();
            PlotsViewModel = graphPlotsVM;
        }

        private void SetupBindings()
        {
            // The SelectedItem bindings are cleared before the ItemsSource bindings, so a
            // selection reset caused by removing the items has no two-way binding left to write a
            // null back into the previously bound plot's scale.
            _xAxesList.ClearValue(ComboBox.SelectedItemProperty);
            _xAxesList.ClearValue(ItemsControl.ItemsSourceProperty);
            _yAxesList.ClearValue(ComboBox.SelectedItemProperty);
            _yAxesList.ClearValue(ItemsControl.ItemsSourceProperty);

            var xBinding = new Binding();
            xBinding.Source = PlotsViewModel.XAxes;
            _xAxesList.SetBinding( ItemsControl.ItemsSourceProperty, xBinding );

            var xScaleBinding = new Binding();
            // The source is the SelectedItem object as it is at this moment, so this binding does
            // not follow later selection changes; rebuilding on SelectedPlot changes keeps it
            // current. Two-way mode writes the chosen axis into that plot's XScale.
            xScaleBinding.Source = PlotsViewModel.SelectedItem;
            xScaleBinding.Path = new PropertyPath( "XScale" );
            xScaleBinding.Mode = BindingMode.TwoWay;
            _xAxesList.SetBinding( ComboBox.SelectedItemProperty, xScaleBinding );

            var yBinding = new Binding();
            yBinding.Source = PlotsViewModel.YAxes;
            _yAxesList.SetBinding( ItemsControl.ItemsSourceProperty, yBinding );

            var yScaleBinding = new Binding();
            yScaleBinding.Source = PlotsViewModel.SelectedItem;
            yScaleBinding.Path = new PropertyPath( "YScale" );
            yScaleBinding.Mode = BindingMode.TwoWay;
            _yAxesList.SetBinding( ComboBox.SelectedItemProperty, yScaleBinding );
        }
     
        /// <summary>
        /// Invokes the dialog or palette for each item for the particular ribbon group
        /// </summary>
        private void RibbonGroupLaunchDialog(object sender, EventArgs e)
        {
            FrameworkElement originalSource = (FrameworkElement)sender;

            if (GraphModel != null)
            {
                // The transaction is owned by this group and stays open while the dialog is shown;
                // PlotDialogCloseHandler ends it. With no graph model, nothing is started or
                // shown.
                GraphModel.TransactionManager.BeginAsyncTransaction("Configuring plot options through ribbon", this);
                _dlg = new EditPlotDialog(GraphModel.SelectedPlot );
                _dlg.ShowModal(this, PlotDialogCloseHandler, GraphModel.SelectedPlot );
            }
        }

        private void PlotDialogCloseHandler(BaseWindow who, object userState)
        {
            // An OK result ends the transaction with cancel false, keeping the dialog's edits; any
            // other close ends it with cancel true.
            if( !_dlg.DialogOK )
            {
                CompleteTransaction(true);
                return;
            }
            else
                CompleteTransaction(false );
        }

        /// <summary>
        /// Gets and sets the Graph model.
        /// </summary>
        public GraphModelElement GraphModel
        {
            get
            {
                return _graphModel;
            }
            set
            {
                if( _graphModel != null)
                {
                    // The SelectedPlot listener on the previous model is removed before the field
                    // is replaced.
                    PropertyChangedEventManager.RemoveListener(_graphModel, this, "SelectedPlot");
                }

                if (_graphModel != value)
                {
                    _graphModel = value;
                    PropertyChangedEventManager.AddListener(_graphModel, this, "SelectedPlot");
                }
            }
        }

        public GraphPlotsViewModel PlotsViewModel
        {
            get { return (GraphPlotsViewModel)GetValue(PlotsViewModelProperty); }
            set { SetValue(PlotsViewModelProperty, value); }
        }

        private static void OnPlotsViewModelChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            GraphPlotsConfigureRibbonGroup tools = sender as GraphPlotsConfigureRibbonGroup;
            if (tools != null)
            {
                // DataContext is set so that the XAML bindings resolve against the new view model;
                // the code-built axis bindings are then rebuilt for it.
                tools.DataContext = tools.PlotsViewModel;
                tools.SetupBindings();
            }
        }

        public void CompleteTransaction(bool cancel)
        {
            ITransactionManager xactMgr = this.TransactionManager;
            // The transaction is ended only while this group is still its owner, so a transaction
            // that has since passed to another owner is left alone.
            if (xactMgr.ActiveTransactionOwner == (object)this)
            {
                xactMgr.EndAsyncTransaction(this, cancel);
            }
        }

        public NationalInstruments.SourceModel.Modeling.TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            // Answers Cancel to every other creator that starts a transaction, without looking at
            // it.
            return TransactionTransferPolicy.Cancel;
        }

        public ITransactionManager TransactionManager
        {
            get
            {
                // Without a graph model there is no transaction manager, and this property returns
                // null.
                if (GraphModel != null)
                {
                    return GraphModel.TransactionManager;
                }

                return null;
            }
        }

        public bool ReceiveWeakEvent( Type managerType, object sender, EventArgs e )
        {
            // Events from any manager other than PropertyChangedEventManager are reported as not
            // handled.
            bool handled = false;
            if (managerType == typeof(PropertyChangedEventManager))
            {
                handled = true;
                var propChanged = (PropertyChangedEventArgs)e;
                // Only a change of the selected plot rebuilds the axis bindings; other property
                // changes are ignored. The method returns true for every property change event.
                if (propChanged.PropertyName == "SelectedPlot")
                {
                    SetupBindings();
                }

            }
            return handled;
        }
    }
}
