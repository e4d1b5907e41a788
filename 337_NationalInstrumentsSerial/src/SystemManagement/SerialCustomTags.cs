using NationalInstruments.SystemApi;

namespace NationalInstruments.Serial.SystemManagement
{
    /// <summary>
    /// Provides custom tags for serial interfaces.
    /// </summary>
    internal class SerialCustomTags
    {
        #region Tags definition
        /// <summary>
        /// Tag to get if it ForceFIFO is enable.
        /// </summary>
        public static readonly AttributeTag IsForceFifoEnable = new AttributeTag(0x0C001000, PropertyType.BoolType);

        /// <summary>
        /// Tag to get fifo rx min value.
        /// </summary>
        public static readonly AttributeTag FifoRxMin = new AttributeTag(0x0C002000, PropertyType.U32Type);

        /// <summary>
        /// Tag to get fifo rx max value.
        /// </summary>
        public static readonly AttributeTag FifoRxMax = new AttributeTag(0x0C003000, PropertyType.U32Type);

        /// <summary>
        /// Tag to get fifo rx default value.
        /// </summary>
        public static readonly AttributeTag FifoRxDefault = new AttributeTag(0x0C004000, PropertyType.U32Type);

        /// <summary>
        /// Tag to get fifo rx buffer value.
        /// </summary>
        public static readonly AttributeTag FifoRxBuffer = new AttributeTag(0x0C005000, PropertyType.U32Type);

        /// <summary>
        /// Tag to get fifo tx min value.
        /// </summary>
        public static readonly AttributeTag FifoTxMin = new AttributeTag(0x0C006000, PropertyType.U32Type);

        /// <summary>
        /// Tag to get fifo tx max value.
        /// </summary>
        public static readonly AttributeTag FifoTxMax = new AttributeTag(0x0C007000, PropertyType.U32Type);

        /// <summary>
        /// Tag to get fifo tx default value.
        /// </summary>
        public static readonly AttributeTag FifoTxDefault = new AttributeTag(0x0C008000, PropertyType.U32Type);

        /// <summary>
        /// Tag to get fifo tx buffer value.
        /// </summary>
        public static readonly AttributeTag FifoTxBuffer = new AttributeTag(0x0C009000, PropertyType.U32Type);

        /// <summary>
        /// Tag to get if the port standard is RS232.
        /// </summary>
        public static readonly AttributeTag IsPortStandardRS232 = new AttributeTag(0x0C00A000, PropertyType.BoolType);

        /// <summary>
        /// Tag to get the transceiver mode.
        /// </summary>
        public static readonly AttributeTag TransceiverMode = new AttributeTag(0x0C00B000, PropertyType.U32Type);

        /// <summary>
        /// Tag to get NI Port Number.
        /// </summary>
        public static readonly AttributeTag NIPortNumber = new AttributeTag(0x0C00C000, PropertyType.U32Type);

        /// <summary>
        /// Tag to get bias enabled.
        /// </summary>
        public static readonly AttributeTag BiasEnabled = new AttributeTag(0x0C00D000, PropertyType.BoolType);
        #endregion Tags definition
    }
}
