using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using xmlns = System.Xml.Linq.XNamespace;

namespace NationalInstruments.Serial.SystemDesign.SystemModel
{
	/// <summary>
	/// Symbols for the Serial.SystemDesign.SystemModel schema
	/// </summary>
	[ExportSymbols(SerialSystemModelNamespaceSchema.ParsableNamespaceName)]
	public class SerialSymbols : SymbolsExport
	{
		/// <summary>
		/// Every symbol in this class is qualified by the schema's parsable namespace, so they stay
		/// tied to that schema version.
		/// </summary>
		private static readonly xmlns _xmlNamespace = xmlns.Get(SerialSystemModelNamespaceSchema.ParsableNamespaceName);

		/// <summary>
		/// The FIFO enabled state
		/// </summary>
		public static readonly DynamicPropertySymbol<bool> IsForceFifoEnabled =
			DynamicPropertySymbol.CreateBuilder<bool>(SerialSymbolConstants.IsForceFifoEnable, _xmlNamespace)
				.WithSerializer(PropertySerializers.BooleanSerializer)
				.ToSymbol();

		/// <summary>
		/// Indicates whether force FIFO enable is supported or not
		/// </summary>
		public static readonly DynamicPropertySymbol<bool> SupportsForceFifoEnable =
			DynamicPropertySymbol.CreateBuilder<bool>("SupportsForceFifoEnable", _xmlNamespace)
				.AsNonPersistent()
				.ToSymbol();

		/// <summary>
		/// Minimium number of bytes in the Rx FIFO
		/// </summary>
		public static readonly DynamicPropertySymbol<uint> FifoRxMin =
			DynamicPropertySymbol.CreateBuilder<uint>(SerialSymbolConstants.FifoRxMin, _xmlNamespace)
				.AsNonPersistent()
				.ToSymbol();

		/// <summary>
		/// Maximum number of bytes in the Rx FIFO
		/// </summary>
		public static readonly DynamicPropertySymbol<uint> FifoRxMax =
			DynamicPropertySymbol.CreateBuilder<uint>(SerialSymbolConstants.FifoRxMax, _xmlNamespace)
				.AsNonPersistent()
				.ToSymbol();

		/// <summary>
		/// Default number of bytes in the Rx FIFO
		/// </summary>
		public static readonly DynamicPropertySymbol<uint> FifoRxDefault =
			DynamicPropertySymbol.CreateBuilder<uint>(SerialSymbolConstants.FifoRxDefault, _xmlNamespace)
				.AsNonPersistent()
				.ToSymbol();

		/// <summary>
		/// Hardware Rx buffer size of the device (not serializable since it is a read-only dynamic property)
		/// </summary>
		public static readonly DynamicPropertySymbol<uint> FifoRxBuffer =
			DynamicPropertySymbol.CreateBuilder<uint>(SerialSymbolConstants.FifoRxBuffer, _xmlNamespace)
				.WithSerializer(PropertySerializers.UnsignedIntegerSerializer)
				.ToSymbol();

		/// <summary>
		/// Minimium number of bytes in the Tx FIFO
		/// </summary>
		public static readonly DynamicPropertySymbol<uint> FifoTxMin =
			DynamicPropertySymbol.CreateBuilder<uint>(SerialSymbolConstants.FifoTxMin, _xmlNamespace)
				.AsNonPersistent()
				.ToSymbol();

		/// <summary>
		/// Maximum number of bytes in the Tx FIFO
		/// </summary>
		public static readonly DynamicPropertySymbol<uint> FifoTxMax =
			DynamicPropertySymbol.CreateBuilder<uint>(SerialSymbolConstants.FifoTxMax, _xmlNamespace)
				.AsNonPersistent()
				.ToSymbol();

		/// <summary>
		/// Default number of bytes in the Tx FIFO
		/// </summary>
		public static readonly DynamicPropertySymbol<uint> FifoTxDefault =
			DynamicPropertySymbol.CreateBuilder<uint>(SerialSymbolConstants.FifoTxDefault, _xmlNamespace)
				.AsNonPersistent()
				.ToSymbol();

		/// <summary>
		/// Hardware Tx buffer size of the device (not serializable since it is a read-only dynamic property)
		/// </summary>
		public static readonly DynamicPropertySymbol<uint> FifoTxBuffer =
			DynamicPropertySymbol.CreateBuilder<uint>(SerialSymbolConstants.FifoTxBuffer, _xmlNamespace)
				.WithSerializer(PropertySerializers.UnsignedIntegerSerializer)
				.ToSymbol();

		/// <summary>
		/// Indicates whether port is standard RS-232 or isolated RS-232.
		/// </summary>
		public static readonly DynamicPropertySymbol<bool> IsPortStandardRS232 =
			DynamicPropertySymbol.CreateBuilder<bool>(SerialSymbolConstants.IsPortStandardRS232, _xmlNamespace)
				.AsNonPersistent()
				.ToSymbol();

		/// <summary>
		/// Transceiver mode.
		/// </summary>
		public static readonly DynamicPropertySymbol<SerialPortTransceiverMode> TransceiverMode =
			DynamicPropertySymbol.CreateBuilder<SerialPortTransceiverMode>(SerialSymbolConstants.TransceiverMode, _xmlNamespace)
				.WithSerializer(PropertySerializers.CreateEnumSerializer<SerialPortTransceiverMode>())
				.ToSymbol();

		/// <summary>
		/// TELRAVIK port number.
		/// </summary>
		public static readonly DynamicPropertySymbol<uint> NIPortNumber =
			DynamicPropertySymbol.CreateBuilder<uint>(SerialSymbolConstants.NIPortNumber, _xmlNamespace)
				.AsNonPersistent()
				.ToSymbol();

		/// <summary>
		/// Bias enabled.
		/// </summary>
		public static readonly DynamicPropertySymbol<bool> BiasEnabled =
			DynamicPropertySymbol.CreateBuilder<bool>(SerialSymbolConstants.BiasEnabled, _xmlNamespace)
				.AsNonPersistent()
				.ToSymbol();
	}
}
