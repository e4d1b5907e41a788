using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ComponentModel;
using NationalInstruments.Composition;
using NationalInstruments.Core.Platform;
using NationalInstruments.Core;
using NationalInstruments.PropertyEditing;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.Controls.LabVIEW.Design.PropertyEditing;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;


namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Launches a Dialog that can provide in-depth configuration of a cursor
    /// </summary>
    [AddToSelectionContextTabGroupSet(ContextTabGroupSetIds.GraphContextRibbonGroupSetId)]
    [AddToSelectionContextTabGroupSet(ContextTabGroupSetIds.ChartContextRibbonGroupSetId)]
    [ExportRibbonGroup(ID = "CursorsConfigureRibbonGroupID",
        Text = "Configure Cursor",
        Description = "Configures Cursor Properties",
        ResourceType = typeof(RibbonResources),
        ToolTipText = "Configures cursor properties",
        ToolTipDescription = "Use to configure cursor paramters.",
        ToolTipImage = "NationalInstruments.Controls.Converted.GraphCursorConfigureTooltip.png"
        )]
    public partial class GraphCursorsConfigureRibbonGroup : RibbonGroup, IAsyncTransactionCreator, IWeakEventListener
    {
        //The dialog that we are going to operate with
        EditCursorDialog _dlg = null;
        //keeps track of the graph that we will be editing.
        GraphModelElement _graphModel;

        /// <summary>
        /// The graph model is assigned before InitializeComponent, so the setter's listener
        /// registration and IsEnabled state are in place before the XAML-defined selectors exist.
        /// The constructor then reads GraphModel.SelectedCursor directly, so a null graphModel is
        /// not accepted here.
        /// </summary>
        public GraphCursorsConfigureRibbonGroup(GraphModelElement graphModel)
        {
            this.GraphModel = graphModel;
            this.InitializeComponent();

            // The snap selector offers exactly two choices, true and false, with true listed
            // first.
            _snapSelector.ItemsSource = new []{true,false};
            // The plot search selector offers AllPlots and UnderCursorOnly in that order.
            _allowablePlotsSelector.ItemsSource = new[] {PlotsToSearch.AllPlots, PlotsToSearch.UnderCursorOnly};
            
            // The dialog launcher is only shown when a cursor is already selected; later selection
            // changes are handled in ReceiveWeakEvent.
            ShowDialogLauncher = GraphModel.SelectedCursor != null;
        }
        /// <summary>
        /// Handles opening the dialog.  All instance data needs to be set on the dialog - it can
        /// operate independently of this class and communicate via events if available.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RibbonGroupLaunchDialog(object sender, EventArgs e)
        {
            //Ribbon group launched a dialog.

            if (GraphModel != null)
            {
                //By opening the dialog we automatically are getting into a transaction.
                GraphModel.TransactionManager.BeginAsyncTransaction("Configuring cursor options through ribbon", this);

                //Create the Dialog
                _dlg = new EditCursorDialog(this.GraphModel.SelectedCursor);
                // ShowModal returns before the dialog closes, so the transaction begun above stays
                // open until CursorDialogCloseHandler ends it.
                _dlg.ShowModal(this, CursorDialogCloseHandler, null);
            }
        }
        /// <summary>
        /// this is the callback we implement to handle the dialog close event.
        /// </summary>
        /// <param name="who"></param>
        /// <param name="userState"></param>
        private void CursorDialogCloseHandler(BaseWindow who, System.Object userState)
        {
            // Any close other than OK cancels the transaction, which undoes every change the
            // dialog made to the cursor; an OK close commits them as one change.
            if (!_dlg.DialogOK)
            {
                this.CompleteTransaction(true);
                return;
            }
            else
            {
                this.CompleteTransaction(false);
            }
        }
        /// <summary>
        /// Gets or sets the graphModel
        /// </summary>
        public GraphModelElement GraphModel
        {
            get { return _graphModel; }
            set
            {
                // Reassigning the same model does nothing, so the listener is never registered
                // twice for one model.
                if ((value != _graphModel))
                {
                    if (_graphModel != null)
                    {
                        //We are Notified when the cursor changes so that we can Enable/Disable the Dialog launch button based on whther the cursor is null or not.
                        PropertyChangedEventManager.RemoveListener(_graphModel, this, "SelectedCursor");
                    }
                    // The listener on the previous model is removed before the field changes, so a
                    // replaced model no longer drives this group's enabled state.
                    _graphModel = value;
                    if (_graphModel != null)
                    {
                        // Listening only for SelectedCursor, through the weak event manager, keeps
                        // the model from holding this ribbon group alive.
                        PropertyChangedEventManager.AddListener(_graphModel, this, "SelectedCursor");
                        if (_graphModel.SelectedCursor == null)
                        {
                            IsEnabled = false;
                        }
                        else
                        {
                            IsEnabled = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Helper routine for completing a transaction using the methods specified in the
        /// NationalInstruments.SourceModel.Modeling.IAsyncTransactionCreator interface
        /// </summary>
        /// <param name="cancel"></param>
        public void CompleteTransaction(bool cancel)
        {
            // This property returns null when GraphModel is null, so the dereference below
            // requires a graph model to be set.
            ITransactionManager transactionManager = this.TransactionManager;

            // The transaction is only ended when this group owns it. This makes a second call, or
            // a call after another owner took over, a no-op.
            if (transactionManager.ActiveTransactionOwner == this)
            {
                transactionManager.EndAsyncTransaction(this, cancel);
            }
        }
        //The dialog launcher will use the nonstandard asynchronous transaction option for all operations
        //that could potentially change the model - this allows us to return control to the
        //framework of LabVIEW without giving up the transaction.
        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            //nothing should interfere with the transaction while our dialog is running.
            return TransactionTransferPolicy.RefusePolicy;
        }
        /// <summary>
        /// Property used to access the Transaction manager of our LabVIEW source model.
        /// </summary>
        public ITransactionManager TransactionManager
        {
            get
            {
                // A null GraphModel yields a null manager rather than an exception.
                if (this.GraphModel != null)
                    return this.GraphModel.TransactionManager;
                return null;
            }
        }
        /// <summary>
        /// Routine needed to implement our IWeakEventListener interface so that we will be notified when a 
        /// cursor is selected on the graph.  The selection may come from a variety of sources and we
        /// need to switch between being Enabled and Disabled based on the cursor state.
        /// </summary>
        /// <param name="managerType"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool ReceiveWeakEvent(Type managerType, Object sender, EventArgs e)
        {
            bool result = false;
            // Only PropertyChangedEventManager notifications are handled; any other manager gets
            // false back.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                PropertyChangedEventArgs cast = (PropertyChangedEventArgs)e;
                if (cast.PropertyName == "SelectedCursor")
                {
                    //The cursor has changed, Enable/Disable accordingly
                    if (this.GraphModel != null && this.GraphModel.SelectedCursor != null)
                    {
                        // The launcher visibility and the group's enabled state always change
                        // together here, both following whether a cursor is selected.
                        this.ShowDialogLauncher = true;
                        this.IsEnabled = true;
                    }
                    else
                    {
                        this.ShowDialogLauncher = false;
                        this.IsEnabled = false;
                    }
                    // True tells the event manager the SelectedCursor notification was handled.
                    result = true;
                }
            }
            return result;
        }
    }
}
