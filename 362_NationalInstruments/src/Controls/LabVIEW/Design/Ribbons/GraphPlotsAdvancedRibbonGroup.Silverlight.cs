/*
 * Provides a ribbon group with one button that opens the plot edit dialog for the graph's selected
 * plot. The constructor takes the first Graph among the given elements and looks up its
 * GraphModelElement. The button starts an async transaction on that model before showing the
 * dialog, and the close handler commits it on OK and cancels it otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Divelements.SandRibbon;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Controls.LabVIEW.Design.PropertyEditing;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// This is a control for Advanced Plot-related styling options in the ribbon
    /// </summary>
    public class GraphPlotsAdvancedRibbonGroup : 
        RibbonGroup,
        IAsyncTransactionCreator
    {
        private Graph _graph;
        private GraphModelElement _graphModel;
        private EditPlotDialog _dlg;

        internal System.Windows.Controls.Grid LayoutRoot;
        private bool _contentLoaded;

        public GraphPlotsAdvancedRibbonGroup(IEnumerable<FrameworkElement> elements)
        {
            // Uses the first element that is a Graph; others in the sequence are ignored.
            _graph = elements.FirstOrDefault(element => element is Graph) as Graph;
            _graphModel = DesignerNodeHelpers.GetModelForVisual(_graph) as GraphModelElement;

            InitializeComponent();
        }
        
        private void RibbonButton_Activate(object sender, Divelements.SandRibbon.ActivateEventArgs e)
        {
            FrameworkElement element = (FrameworkElement)sender;

            // Begun before the dialog opens so every edit made in it falls into one undoable
            // transaction owned by this group.
            _graphModel.TransactionManager.BeginAsyncTransaction("Change plot properties", this);

            _dlg = new EditPlotDialog(_graphModel.SelectedPlot);
            // The selected plot is also passed as the dialog's user state.
            _dlg.ShowModal(this, new DialogCloseHandler(PlotsDialogCloseHandler), _graphModel.SelectedPlot);
        }

        /// <summary>
        /// Handles a close event from the Plots dialog.
        /// </summary>
        private void PlotsDialogCloseHandler(BaseWindow who, object userState)
        {
            // A dialog closed without OK cancels the transaction, discarding its edits; OK commits
            // them.
            if (!_dlg.DialogOK)
            {
                this.CompleteTransaction(true);
            }
            else
            {
                this.CompleteTransaction(false);
            }
        }

        #region IAsyncTransactionCreator Members
        
        /// <summary>
        /// Ends the current async transaction if one is started and the
        /// transaction is owned by this object.
        /// </summary>
        /// <param name="cancel">True if the transaction must be canceled, false
        /// if any available transaction should be committed, moved, or closed.</param>
        public void CompleteTransaction(bool cancel)
        {
            ITransactionManager manager = this.TransactionManager;
            // Ends the transaction only if this group still owns it, so a transaction already
            // taken over by another creator is left alone.
            if (manager.ActiveTransactionOwner == this)
            {
                manager.EndAsyncTransaction(this, cancel);
            }
        }
        
        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            // Returns Commit for every new transaction, whichever creator starts it.
            return TransactionTransferPolicy.Commit;
        }
        
        public ITransactionManager TransactionManager
        {
            get
            {
                // Requires a graph model, which the constructor resolves from the Graph it found.
                return _graphModel.TransactionManager;
            }
        }
        
        #endregion

        /// <summary>
        /// Loads the XAML once and binds its LayoutRoot.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/NationalInstruments.Controls.LabVIEW.Design;component/Ribbons/GraphPlotsAdvance" +
                        "dRibbonGroup.Silverlight.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
        }
    }
}
