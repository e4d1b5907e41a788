/*
 * Shared base for axis ribbon groups that edit the selected axis through a modal dialog inside an
 * asynchronous transaction. Launching begins the transaction on the graph model's manager and
 * opens the dialog; closing the dialog ends the transaction, cancelling it unless the dialog was
 * confirmed. While active, it answers Reject to any new transaction that starts. GraphModel must
 * be set before launching or completing, because TransactionManager reads it directly.
 */
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Controls.LabVIEW.Design.PropertyEditing;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Base class for GraphAxesConfigureRibbonGroup and GraphAxesStyleRibbonGroup.
    /// </summary>
    public class GraphAxesRibbonGroup : RibbonGroup, IAsyncTransactionCreator
    {
        #region Data
        private static PropertyIdentifier _scaleKindPropIdentifier = new PropertyIdentifier("ScaleKind");
        private static PropertyIdentifier _rangePropIdentifier = new PropertyIdentifier("Range");
        private static PropertyIdentifier _hScalePropIdentifier = new PropertyIdentifier("HorizontalScale");
        private static PropertyIdentifier _vScalePropIdentifier = new PropertyIdentifier("VerticalScale");
        private static PropertyIdentifier _adjusterPropIdentifier = new PropertyIdentifier("Adjuster");
        private static PropertyIdentifier _plotsPropIdentifier = new PropertyIdentifier("Plots");
        private EditAxisDialog _dlg;
        private XamlElement _axisModel;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves GraphModel null, so RibbonGroupLaunchDialog does nothing until GraphModel is
        /// assigned.
        /// </summary>
        public GraphAxesRibbonGroup()
        {
        }

        public GraphAxesRibbonGroup(GraphModelElement graphModel)
        {
            GraphModel = graphModel;
            // This is only a starting value; each launch reads the selection again.
            _axisModel = GraphModel.SelectedAxis;
        }
        #endregion

        #region Methods
        protected void RibbonGroupLaunchDialog(object sender)
        {
            FrameworkElement o = (FrameworkElement)sender;
            if (GraphModel != null)
            {
                // The transaction begins before the dialog opens, so edits made in the dialog fall
                // inside it and end together.
                GraphModel.TransactionManager.BeginAsyncTransaction("Configuring axis options through ribbon", this);
                // Read again so the dialog edits the axis that is selected now, not the one
                // selected at construction.
                _axisModel = GraphModel.SelectedAxis;
                _dlg = new EditAxisDialog(_axisModel);
                _dlg.ShowModal(this, AxesDialogCloseHandler, GraphModel.SelectedAxis);
            }
        }

        /// <summary>
        /// Uses _dlg from the latest launch: DialogOK false ends the transaction with cancel true,
        /// and DialogOK true commits it.
        /// </summary>
        private void AxesDialogCloseHandler(BaseWindow who, object userState)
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

        #region Properties
        public GraphModelElement GraphModel { get; set; }
        #endregion

        public void CompleteTransaction(bool cancel)
        {
            ITransactionManager modelTransactionManager = TransactionManager;
            // Only the owner ends the transaction, so the call does nothing when another creator
            // or no one holds it.
            if (modelTransactionManager.ActiveTransactionOwner == this)
            {
                modelTransactionManager.EndAsyncTransaction(this, cancel);
            }
        }

        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            return TransactionTransferPolicy.Reject;
        }

        public ITransactionManager TransactionManager
        {
            get { return GraphModel.TransactionManager; }
        }
    }
}
