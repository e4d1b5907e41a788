using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Gpib.SystemModel
{
    /// <summary>
    /// Symbols handled by GPIB.
    /// </summary>
    [ExportSymbols(GpibSystemModelNamespaceSchema.ParsableNamespaceName)]
    public sealed class GpibSymbols : SymbolsExport
    {
        /// <summary>
        /// XmlNamespace of GPIB
        /// </summary>
        private static readonly XNamespace XmlNamespace = XNamespace.Get(GpibSystemModelNamespaceSchema.ParsableNamespaceName);

        #region Symbols

        /// <summary>
        /// Primary address
        /// </summary>
        public static readonly DynamicPropertySymbol<int> PrimaryAddress =
            DynamicPropertySymbol.CreateBuilder<int>
                 ("GpibPrimaryAddress", XmlNamespace).ToSymbol()
                ;

        /// <summary>
        /// Secondary address
        /// </summary>
        public static readonly DynamicPropertySymbol<int> SecondaryAddress =
            DynamicPropertySymbol.CreateBuilder<int>
                 ("GpibSecondaryAddress", XmlNamespace).ToSymbol()
                ;

        /// <summary>
        /// System controller
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> SystemController =
            DynamicPropertySymbol.CreateBuilder<bool>
                 ("GpibSystemController", XmlNamespace).ToSymbol()
                ;

        /// <summary>
        /// IO timeout in ms
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> IoTimeout =
            DynamicPropertySymbol.CreateBuilder<uint>
                 ("GpibIOTimeout", XmlNamespace).ToSymbol()
                ;

        /// <summary>
        /// Autopolling
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> Autopolling =
            DynamicPropertySymbol.CreateBuilder<bool>
                 ("GpibAutopolling", XmlNamespace).ToSymbol()
                ;

        /// <summary>
        /// Send EOI at end of write
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> SendEoiAtEndOfWrite =
            DynamicPropertySymbol.CreateBuilder<bool>
                 ("GpibSendEOIatEndOfWrite", XmlNamespace).ToSymbol()
                ;

        /// <summary>
        /// Terminate Read on EOS
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> TerminateReadOnEos =
            DynamicPropertySymbol.CreateBuilder<bool>
                 ("GpibTerminateReadOnEOS", XmlNamespace).ToSymbol()
                ;

        /// <summary>
        /// EOS byte
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> EosByte =
            DynamicPropertySymbol.CreateBuilder<uint>
                 ("GpibEOSbyte", XmlNamespace).ToSymbol()
                ;

        /// <summary>
        /// Eight bit EOS compare
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> EightBitEosCompare =
            DynamicPropertySymbol.CreateBuilder<bool>
                 ("GpibEightBitEOScompare", XmlNamespace).ToSymbol()
                ;

        /// <summary>
        /// Set EOI with EOS on Write
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> SetEoiWithEosOnWrite =
            DynamicPropertySymbol.CreateBuilder<bool>
                 ("GpibSetEOIwithEOSonWrite", XmlNamespace).ToSymbol()
                ;

        /// <summary>
        /// HS488 cable length
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> Hs488CableLength =
            DynamicPropertySymbol.CreateBuilder<uint>
                 ("GpibHS488CableLength", XmlNamespace).ToSymbol()
                ;

        /// <summary>
        /// Parallel poll duration
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> ParallelPollDuration =
            DynamicPropertySymbol.CreateBuilder<uint>
                 ("GpibParallelPollDuration", XmlNamespace).ToSymbol()
                ;

        /// <summary>
        /// Assert REN when SC
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> AssertRenWhenSc =
            DynamicPropertySymbol.CreateBuilder<bool>
                 ("GpibAssertRENwhenSC", XmlNamespace).ToSymbol()
                ;

        /// <summary>
        /// Bus Timing
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> BusTiming =
            DynamicPropertySymbol.CreateBuilder<uint>
                 ("GpibBusTiming", XmlNamespace).ToSymbol()
                ;

        /// <summary>
        /// Enet hostname
        /// </summary>
        public static readonly DynamicPropertySymbol<string> EnetHostname =
            DynamicPropertySymbol.CreateBuilder<string>
                 ("GpibEnetHostname", XmlNamespace).ToSymbol()
                ;

        /// <summary>
        /// Gpib Hardware Not Genuine flag
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> GpibHardwareNotGenuine =
            DynamicPropertySymbol.CreateBuilder<bool>
                 ("GpibHardwareNotGenuine", XmlNamespace).ToSymbol()
                ;
        #endregion
    }
}
