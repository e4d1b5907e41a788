/*
 * Ribbon group that opens a modal editor for a graph's selected cursor and ends the matching
 * asynchronous transaction when the editor closes. The constructor picks the first Graph among the
 * given elements and looks up its model. Both the dialog and TransactionManager use that model.
 * When the dialog closes, DialogOK false cancels and true commits, but only when this group is the
 * active transaction owner.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core.Platform;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Controls.LabVIEW.Design.PropertyEditing;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    public partial class GraphCursorsAdvancedRibbonGroup : RibbonGroup, IAsyncTransactionCreator
    {
        #region Data
        private Graph _graph;
        private GraphModelElement _graphModel;
        private EditCursorDialog _dlg;
        #endregion

        #region Constructors
        public GraphCursorsAdvancedRibbonGroup(IEnumerable<FrameworkElement> elements)
        {
            // Only the first Graph is used when several are given; if none is a Graph, _graph is
            // null.
            _graph = elements.FirstOrDefault(element => element is Graph) as Graph;
            _graphModel = DesignerNodeHelpers.GetModelForVisual(_graph) as GraphModelElement;
            InitializeComponent();
        }
        #endregion

        #region Methods
        private void RibbonButton_Activate(object sender, Divelements.SandRibbon.ActivateEventArgs e)
        {
            FrameworkElement o = (FrameworkElement)sender;
            _dlg = new EditCursorDialog(_graphModel.SelectedCursor);
            // Passes null as the user state, which the close handler does not read.
            _dlg.ShowModal(this, CursorsDialogCloseHandler, null);
        }

        private void CursorsDialogCloseHandler(BaseWindow who, object userState)
        {
            if (!_dlg.DialogOK)
            {
                CompleteTransaction(true);
            }
            else
            {
                CompleteTransaction(false);
            }
        }
        #endregion

        #region IAsyncTransactionCreator Members

        public void CompleteTransaction(bool cancel)
        {
            ITransactionManager modelTransactionManager = TransactionManager;
            // When another creator or no one holds the active transaction, the call does nothing.
            if (modelTransactionManager.ActiveTransactionOwner == this)
            {
                modelTransactionManager.EndAsyncTransaction(this, cancel);
            }
        }

        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            // Returned to any new transaction that starts while this group's transaction is
            // active.
            return TransactionTransferPolicy.Reject;
        }

        public ITransactionManager TransactionManager
        {
            get { return _graphModel.TransactionManager; }
        }

        #endregion
    }
}
