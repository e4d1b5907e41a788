#pragma warning disable 1591

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using NationalInstruments.ShellControls;
    using NationalInstruments.ShellControls.Ribbon;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Modeling;
    using NationalInstruments.LabVIEW.Design;
    using NationalInstruments.ShellControls;
    using NationalInstruments.Controls.LabVIEW.Design.Modeling;
    using NationalInstruments.Controls.LabVIEW.Design.PropertyEditing;
    using NationalInstruments.Core.Platform;
    
    
    /// <summary>
    /// Launches a Dialog that can provide in-depth configuration of a cursor
    /// </summary>
    [AddToSelectionContextTabGroupSet(ContextTabGroupSetIds.GraphContextRibbonGroupSetId)]
    [ExportRibbonGroup(ID="CursorsConfigureRibbonGroupID", Text="Configure Cursor", Description="Configures Cursor Properties", ResourceType=typeof(RibbonResources), ToolTipText="Configures cursor properties", ToolTipDescription="Use to configure cursor paramters.", ToolTipImage="NationalInstruments.Controls.Converted.GraphCursorConfigureTooltip.png")]
    public partial class GraphCursorsConfigureRibbonGroup : RibbonGroup, IAsyncTransactionCreator, IWeakEventListener {
        
        private EditCursorDialog _dlg = null;
        
        private GraphModelElement _graphModel;
        
        /// <summary>
        /// LayoutRoot. Current value: never null
        /// </summary>
        internal Grid LayoutRoot;
        
        internal RibbonComboBox _snapSelector;
        
        internal RibbonComboBox _allowablePlotsSelector;
        
        private bool _contentLoaded;
        
        /// <summary>
        ///GraphCursorsConfigureRibbonGroup constructor
        ///</summary>
        public GraphCursorsConfigureRibbonGroup(GraphModelElement graphModel) {
            // The graph model is set before InitializeComponent, so the listener and IsEnabled are
            // in place before the selectors load. A null graphModel fails at the SelectedCursor
            // read at the end of the constructor.
            this.GraphModel = graphModel;
            this.InitializeComponent();
            // The snap choices are true then false.
            this._snapSelector.ItemsSource = new System.Boolean[] {
                    true,
                    false};
            // The plot search choices are AllPlots then UnderCursorOnly.
            this._allowablePlotsSelector.ItemsSource = new NationalInstruments.Controls.LabVIEW.Design.Modeling.PlotsToSearch[] {
                    NationalInstruments.Controls.LabVIEW.Design.Modeling.PlotsToSearch.AllPlots,
                    NationalInstruments.Controls.LabVIEW.Design.Modeling.PlotsToSearch.UnderCursorOnly};
            // The launcher is only visible at construction if a cursor is already selected.
            this.ShowDialogLauncher = (this.GraphModel.SelectedCursor != null);
        }
        
        /// <summary>
        ///Handles opening the dialog.  All instance data needs to be set on the dialog - it can
        ///operate independently of this class and communicate via events if available.
        ///</summary>
        private void RibbonGroupLaunchDialog(object sender, System.EventArgs e) {
            if ((this.GraphModel != null)) {
                // The async transaction stays open while the dialog runs and is closed in
                // CursorDialogCloseHandler.
                this.GraphModel.TransactionManager.BeginAsyncTransaction(@"Configuring cursor options through ribbon", this);
                this._dlg = new NationalInstruments.Controls.LabVIEW.Design.PropertyEditing.EditCursorDialog(this.GraphModel.SelectedCursor);
                // ShowModal returns at once; the outcome arrives later through the close callback.
                this._dlg.ShowModal(this, this.CursorDialogCloseHandler, null);
            }
        }
        
        /// <summary>
        ///this is the callback we implement to handle the dialog close event.
        ///</summary>
        private void CursorDialogCloseHandler(NationalInstruments.Core.Platform.BaseWindow who, object userState) {
            // Any close other than OK cancels, which undoes the dialog's edits; OK commits them as
            // one change.
            if ((this._dlg.DialogOK == false)) {
                this.CompleteTransaction(true);
                return;
            }
            else {
                this.CompleteTransaction(false);
            }
        }
        
        /// <summary>
        ///Gets or sets the graphModel
        ///</summary>
        public NationalInstruments.Controls.LabVIEW.Design.Modeling.GraphModelElement GraphModel {
            get {
                return this._graphModel;
            }
            set {
                // Assigning the same model again is a no-op, which avoids a duplicate listener.
                if ((value != this._graphModel)) {
                    if ((this._graphModel != null)) {
                        // The previous model's listener is removed before the field is replaced.
                        System.ComponentModel.PropertyChangedEventManager.RemoveListener(this._graphModel, this, "SelectedCursor");
                    }
                    this._graphModel = value;
                    if ((this._graphModel != null)) {
                        // The weak listener keeps the model from holding this group alive.
                        System.ComponentModel.PropertyChangedEventManager.AddListener(this._graphModel, this, "SelectedCursor");
                        if ((this._graphModel.SelectedCursor == null)) {
                            this.IsEnabled = false;
                        }
                        else {
                            this.IsEnabled = true;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        ///Helper routine for completing a transaction using the methods specified in the
        ///NationalInstruments.SourceModel.Modeling.IAsyncTransactionCreator interface
        ///</summary>
        public void CompleteTransaction(bool cancel) {
            NationalInstruments.SourceModel.Modeling.ITransactionManager transactionManager = this.TransactionManager;
            // The transaction is ended only while this group owns it, so a repeated call does
            // nothing. A null GraphModel makes transactionManager null and throws here.
            if ((transactionManager.ActiveTransactionOwner == this)) {
                transactionManager.EndAsyncTransaction(this, cancel);
            }
        }
        
        /// <summary>
        ///nothing should interfere with the transaction while our dialog is running.
        ///</summary>
        public NationalInstruments.SourceModel.Modeling.TransactionTransferPolicy NewTransactionStarting(NationalInstruments.SourceModel.Modeling.IAsyncTransactionCreator newTransaction) {
            // RefusePolicy keeps other transactions from taking over while the dialog's
            // transaction is open.
            return NationalInstruments.SourceModel.Modeling.TransactionTransferPolicy.RefusePolicy;
        }
        
        /// <summary>
        ///Property used to access the Transaction manager of our LabVIEW source model.
        ///</summary>
        public NationalInstruments.SourceModel.Modeling.ITransactionManager TransactionManager {
            get {
                // A null GraphModel yields a null manager.
                if ((this.GraphModel != null)) {
                    return this.GraphModel.TransactionManager;
                }
                return null;
            }
        }
        
        /// <summary>
        ///Routine needed to implement our IWeakEventListener interface so that we will be notified when a
        ///cursor is selected on the graph.  The selection may come from a variety of sources and we
        ///need to switch between being Enabled and Disabled based on the cursor state.
        ///</summary>
        public bool ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs e) {
            bool result = false;
            // Only PropertyChangedEventManager notifications are handled; any other manager gets
            // false back.
            if ((managerType == typeof(System.ComponentModel.PropertyChangedEventManager))) {
                System.ComponentModel.PropertyChangedEventArgs cast = ((System.ComponentModel.PropertyChangedEventArgs)(e));
                if ((cast.PropertyName == "SelectedCursor")) {
                    if (((this.GraphModel != null) 
                                && (this.GraphModel.SelectedCursor != null))) {
                        // Launcher visibility and the enabled state always change together here.
                        this.ShowDialogLauncher = true;
                        this.IsEnabled = true;
                    }
                    else {
                        this.ShowDialogLauncher = false;
                        this.IsEnabled = false;
                    }
                    // True reports that the SelectedCursor notification was handled.
                    result = true;
                }
            }
            return result;
        }
        
        /// <summary>
        ///InitializeComponent
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/NationalInstruments.Controls.LabVIEW.Design;component/Ribbons/GraphCursorsConfig" +
                        "ureRibbonGroup.Silverlight.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this._snapSelector = ((NationalInstruments.ShellControls.Ribbon.RibbonComboBox)(this.FindName("_snapSelector")));
            this._allowablePlotsSelector = ((NationalInstruments.ShellControls.Ribbon.RibbonComboBox)(this.FindName("_allowablePlotsSelector")));
        }
    }
}

#pragma warning restore 1591
