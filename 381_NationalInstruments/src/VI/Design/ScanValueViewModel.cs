using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Design.Commands;
using NationalInstruments.MocCommon;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View class corresponding to the Scan Value primitive node.
    /// </summary>
    public class ScanValueViewModel : NodeViewModel
    {
        #region Constructor

        /// <summary>
        /// Create ScanValueViewModel.
        /// </summary>
        /// <param name="scanValue">ScanValue corresponding to this scan value.</param>
        public ScanValueViewModel(VI.SourceModel.ScanValue scanValue) : base(scanValue)
        {
            // The output terminal is observed, as well as the node, so that its "DataType" changes
            // reach ModelPropertyChanged.
            NotificationManager.AddObserver(scanValue.GetOutputValueTerminal(), this);
        }
        #endregion

        /// <summary>
        /// Gets the corresponding ValriTor of the output value terminal.
        /// </summary>
        /// <value>The data type of the output value <see cref="Terminal"/> as <see cref="NationalInstruments.DataTypes.ValriTor"/>.</value>
        public NationalInstruments.DataTypes.ValriTor OutputTerminalDataType
        {
            get
            {
                // The terminal is fetched from the model on every read, so the value follows the
                // current element.
                return Model.GetOutputValueTerminal().DataType;
            }
        }

        /// <summary>
        /// Gets the ScanValue model element.
        /// </summary>
        /// <value>The scan value model.</value>
        public new NationalInstruments.VI.SourceModel.ScanValue Model
        {
            get
            {
                // The constructor accepts only ScanValue, so this cast holds for the element given
                // there.
                return (NationalInstruments.VI.SourceModel.ScanValue)Element;
            }
        }

        /// <summary>
        /// Gets the foreground uri.
        /// </summary>
        /// <value>The foreground uri.</value>
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ScanValue"); }
        }

        /// <summary>
        /// Notifies when properties of model change.
        /// </summary>
        /// <param name="modelElement">Element that changed.</param>
        /// <param name="propertyName">Name of model element property.</param>
        /// <param name="transactionItem">The transaction item for this change.</param>
        /// <seealso cref="NationalInstruments.SourceModel.IModelObserver"/>
        public override void ModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // The "DataType" change comes from the observed output terminal and is raised under
            // the view model property that exposes it.
            if (propertyName == "DataType")
            {
                NotifyPropertyChanged("OutputTerminalDataType");
            }
        }
    }
}
