/*
 * Collects string keys for serial symbols as static readonly fields, each value spelled the same
 * as its field name, so callers read a key at run time rather than having it copied into them as a
 * const would be.
 */
namespace NationalInstruments.Serial.SystemModel
{
    /// <summary>
    /// Common serial symbols
    /// </summary>
    internal static class SerialSymbolConstants
    {
        // string constants
        internal static readonly string SerialPortBinding = "SerialPortBinding";

        /// <summary>
        /// The Fifo keys come in matching Rx and Tx sets of Min, Max, Default and Buffer; add or
        /// rename them in pairs.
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
