/*
 * Defines the typed dynamic property symbols that hold a serial interface's settings in the system
 * model. Each symbol is built from a SerialSymbolConstants name inside the serial namespace. The
 * resource-change service writes these symbols from system API bags, and the warning provider
 * reads the bool and uint FIFO symbols to compare them with its defaults. ExportSymbols registers
 * the class under the same namespace name the schema declares.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Serial.SystemManagement;

namespace NationalInstruments.Serial.SystemModel
{
    [ExportSymbols(SerialSystemModelNamespaceSchema.ParsableNamespaceName)]
    public class SerialSymbols : SymbolsExport
    {
        /// <summary>
        /// All symbols share this namespace, so their names only need to be unique within the
        /// serial namespace.
        /// </summary>
        private static readonly XNamespace XmlNamespace = XNamespace.Get(Serial.SystemModel.SerialSystemModelNamespaceSchema.ParsableNamespaceName);

        #region Symbol Definitions
        #region SerialInterface
        /// <summary>
        /// Filled from the common SystemApi serial port binding tag.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> SerialPortBinding = DynamicPropertySymbol.
            CreateBuilder<string>(SerialSymbolConstants.SerialPortBinding, XmlNamespace).ToSymbol();

        /// <summary>
        /// This symbol and the eight FIFO symbols after it are written only when the bag contains
        /// the force-FIFO tag. Until then they may hold no value.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsForceFifoEnable = DynamicPropertySymbol.
            CreateBuilder<bool>(SerialSymbolConstants.IsForceFifoEnable, XmlNamespace).ToSymbol();

        /// <summary>
        /// The uint type matches the (uint) conversion the resource-change service applies when
        /// copying from the bag.
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> FifoRxMin = DynamicPropertySymbol.
            CreateBuilder<uint>(SerialSymbolConstants.FifoRxMin, XmlNamespace).ToSymbol();

        public static readonly DynamicPropertySymbol<uint> FifoRxMax = DynamicPropertySymbol.
            CreateBuilder<uint>(SerialSymbolConstants.FifoRxMax, XmlNamespace).ToSymbol();

        public static readonly DynamicPropertySymbol<uint> FifoRxDefault = DynamicPropertySymbol.
            CreateBuilder<uint>(SerialSymbolConstants.FifoRxDefault, XmlNamespace).ToSymbol();

        public static readonly DynamicPropertySymbol<uint> FifoRxBuffer = DynamicPropertySymbol.
              CreateBuilder<uint>(SerialSymbolConstants.FifoRxBuffer, XmlNamespace).ToSymbol();

        public static readonly DynamicPropertySymbol<uint> FifoTxMin = DynamicPropertySymbol.
            CreateBuilder<uint>(SerialSymbolConstants.FifoTxMin, XmlNamespace).ToSymbol();

        public static readonly DynamicPropertySymbol<uint> FifoTxMax = DynamicPropertySymbol.
            CreateBuilder<uint>(SerialSymbolConstants.FifoTxMax, XmlNamespace).ToSymbol();

        public static readonly DynamicPropertySymbol<uint> FifoTxDefault = DynamicPropertySymbol.
            CreateBuilder<uint>(SerialSymbolConstants.FifoTxDefault, XmlNamespace).ToSymbol();

        public static readonly DynamicPropertySymbol<uint> FifoTxBuffer = DynamicPropertySymbol.
              CreateBuilder<uint>(SerialSymbolConstants.FifoTxBuffer, XmlNamespace).ToSymbol();

        /// <summary>
        /// Updated from every bag without a presence check.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsPortStandardRS232 = DynamicPropertySymbol.
            CreateBuilder<bool>(SerialSymbolConstants.IsPortStandardRS232, XmlNamespace).ToSymbol();

        /// <summary>
        /// Typed as the enum, so stored values come from the uint-to-enum cast in the
        /// resource-change service.
        /// </summary>
        public static readonly DynamicPropertySymbol<SerialPortTransceiverModes> TransceiverMode = DynamicPropertySymbol.
          CreateBuilder<SerialPortTransceiverModes>(SerialSymbolConstants.TransceiverMode, XmlNamespace).ToSymbol();

        /// <summary>
        /// Stored as uint after conversion from the bag value.
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> NIPortNumber = DynamicPropertySymbol.
            CreateBuilder<uint>(SerialSymbolConstants.NIPortNumber, XmlNamespace).ToSymbol();

        /// <summary>
        /// Written only when the bag contains the bias tag.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> BiasEnabled = DynamicPropertySymbol.
            CreateBuilder<bool>(SerialSymbolConstants.BiasEnabled, XmlNamespace).ToSymbol();
        
        #endregion
        #endregion
    }
}
