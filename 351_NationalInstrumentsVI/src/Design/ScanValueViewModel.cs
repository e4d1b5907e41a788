using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for scan value node.
    /// </summary>
    public class ScanValueViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor for <see cref="ScanValueViewModel"/>.
        /// </summary>
        /// <param name="scanValue">The scan value node model.</param>
        public ScanValueViewModel(ScanValue scanValue)
            : base(scanValue)
        {
            // Observes the output terminal too, so its data type changes reach
            // ModelPropertyChanged.
            NotificationManager.AddObserver(scanValue.ValueOutTerminal, this);
        }

        /// <summary>
        /// Gets the node model..
        /// </summary>
        public ScanValue Model
        {
            get { return (ScanValue)Element; }
        }

        /// <summary>
        /// Gets the data type of output terminal.
        /// </summary>
        public NationalInstruments.DataTypes.ValriTor OutputTerminalDataType
        {
            get
            {
                return Model.ValueOutTerminal.DataType;
            }
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ScanValue"); }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // nameof yields just "DataType", so a DataType change on any observed element, the
            // output terminal included, raises the property.
            if (propertyName == nameof(Model.ValueOutTerminal.DataType))
            {
                NotifyPropertyChanged(nameof(OutputTerminalDataType));
            }
        }
    }
}
