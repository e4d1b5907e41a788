using NationalInstruments.SystemApi;

namespace NationalInstruments.Serial.SystemDesign.SystemManagement
{
    /// <summary>
    /// Tags used to communicate information between back end and system definition.
    /// </summary>
    internal class SerialCustomTags
    {
        /// <summary>
        /// Property value for whether force FIFO is enabled.
        /// </summary>
        public static readonly AttributeTag IsForceFifoEnable
            = new AttributeTag(201330688, PropertyType.Bool);

        /// <summary>
        /// Property value for the min allowed Rx FIFO value.
        /// </summary>
        public static readonly AttributeTag FifoRxMin
            = new AttributeTag(201334784, PropertyType.UnsignedInt);

        /// <summary>
        /// Property value for the max allowed Rx FIFO value.
        /// </summary>
        public static readonly AttributeTag FifoRxMax
            = new AttributeTag(201338880, PropertyType.UnsignedInt);

        /// <summary>
        /// Property value for the default allowed Rx FIFO value.
        /// </summary>
        public static readonly AttributeTag FifoRxDefault
            = new AttributeTag(201342976, PropertyType.UnsignedInt);

        /// <summary>
        /// Property value for the amount of Rx FIFO buffer to use.
        /// </summary>
        public static readonly AttributeTag FifoRxBuffer
            = new AttributeTag(201347072, PropertyType.UnsignedInt);

        /// <summary>
        /// Property value for the min allowed Tx FIFO value.
        /// </summary>
        public static readonly AttributeTag FifoTxMin
            = new AttributeTag(201351168, PropertyType.UnsignedInt);

        /// <summary>
        /// Property value for the max allowed Tx FIFO value.
        /// </summary>
        public static readonly AttributeTag FifoTxMax
            = new AttributeTag(201355264, PropertyType.UnsignedInt);

        /// <summary>
        /// Property value for the default allowed Tx FIFO value.
        /// </summary>
        public static readonly AttributeTag FifoTxDefault
            = new AttributeTag(201359360, PropertyType.UnsignedInt);

        /// <summary>
        /// Property value for the amount of Tx FIFO buffer to use.
        /// </summary>
        public static readonly AttributeTag FifoTxBuffer
            = new AttributeTag(201363456, PropertyType.UnsignedInt);

        /// <summary>
        /// Whether the port is PC standard RS232.
        /// </summary>
        public static readonly AttributeTag IsPortStandardRS232
            = new AttributeTag(201367552, PropertyType.Bool);

        /// <summary>
        /// Value of <see cref="TransceiverMode"/>.
        /// </summary>
        public static readonly AttributeTag TransceiverMode
            = new AttributeTag(201371648, PropertyType.UnsignedInt);

        /// <summary>
        /// The NI Serial port number.
        /// </summary>
        public static readonly AttributeTag NIPortNumber
            = new AttributeTag(201375744, PropertyType.UnsignedInt);

        /// <summary>
        /// Property value for whether receive bias resistors are enabled.
        /// </summary>
        public static readonly AttributeTag BiasEnabled
            = new AttributeTag(201379840, PropertyType.Bool);
    }
}
