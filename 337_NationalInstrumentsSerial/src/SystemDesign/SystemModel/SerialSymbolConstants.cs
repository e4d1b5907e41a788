/*
 * Holds the local names that SerialSymbols pairs with the serial system-model XML namespace to
 * build its dynamic property symbols, so each string forms part of a property's qualified name.
 */
namespace NationalInstruments.Serial.SystemDesign.SystemModel
{
	internal static class SerialSymbolConstants
	{
		/// <summary>
		/// Names a symbol built with a serializer rather than as non-persistent, so changing this
		/// string changes the name it is serialized under.
		/// </summary>
		internal static readonly string IsForceFifoEnable = "IsForceFifoEnable";

		internal static readonly string FifoRxMin = "FifoRxMin";

		internal static readonly string FifoRxMax = "FifoRxMax";

		internal static readonly string FifoRxDefault = "FifoRxDefault";

		internal static readonly string FifoRxBuffer = "FifoRxBuffer";

		internal static readonly string FifoTxMin = "FifoTxMin";

		internal static readonly string FifoTxMax = "FifoTxMax";

		internal static readonly string FifoTxDefault = "FifoTxDefault";

		internal static readonly string FifoTxBuffer = "FifoTxBuffer";

		internal static readonly string IsPortStandardRS232 = "IsPortStandardRS232";

		internal static readonly string TransceiverMode = "TransceiverMode";

		internal static readonly string NIPortNumber = "NIPortNumber";

		internal static readonly string BiasEnabled = "BiasEnabled";
	}
}
