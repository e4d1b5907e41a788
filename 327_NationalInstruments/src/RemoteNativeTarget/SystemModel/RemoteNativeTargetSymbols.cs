using System.Xml.Linq;
using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.RemoteNativeTarget.SystemModel
{
    /// <summary>
    /// This is the export file for the RemoteNativeTarget.
    /// </summary>
    [ExportSymbols(RemoteNativeTargetSystemModelNamespaceSchema.ParsableNamespaceName)]
    public sealed class RemoteNativeTargetSymbols : SymbolsExport
    {
        /// <summary>
        /// Contains symbols in the given namespace.
        /// </summary>
        public RemoteNativeTargetSymbols()
        {
        }

        /// <summary>
        /// All symbols share this namespace; it must match ParsableNamespaceName for the schema to
        /// parse them.
        /// </summary>
        private static readonly XNamespace XmlNamespace = RemoteNativeTargetSystemModelNamespaceSchema.XmlNamespace;

        /// <summary>
        /// Specifies the target operating system of a specific remote native target instance.
        /// </summary>
        public static readonly DynamicPropertySymbol<TargetOperatingSystem> OperatingSystem = DynamicPropertySymbol.CreateBuilder<TargetOperatingSystem>("OperatingSystem", XmlNamespace).AsSealed().AsNonPersistent().ToSymbol();

        /// <summary>
        /// Specifies the processor type of a specific remote native target instance.
        /// </summary>
        public static readonly DynamicPropertySymbol<TargetProcessor> Processor = DynamicPropertySymbol.CreateBuilder<TargetProcessor>("Processor", XmlNamespace).AsSealed().AsNonPersistent().ToSymbol();

        /// <summary>
        ///  Specifies the network address of a specific remote native target instance.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> TargetAddress = DynamicPropertySymbol.CreateBuilder<string>("TargetAddress", XmlNamespace).
            WithSerializer(PropertySerializers.StringSerializer).AsNonCopyable().ToSymbol();

        /// <summary>
        ///  Specifies if a secure connection is established
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsSecure = DynamicPropertySymbol.CreateBuilder<bool>("IsSecure", XmlNamespace)
            .WithSerializer(PropertySerializers.BooleanSerializer).AsNonCopyable().ToSymbol();

        /// <summary>
        ///  Specifies the user name used to access the target
        /// </summary>
        public static readonly DynamicPropertySymbol<string> UserName = DynamicPropertySymbol.CreateBuilder<string>("UserName", XmlNamespace).
            WithSerializer(PropertySerializers.StringSerializer).AsNonCopyable().ToSymbol();

        /// <summary>
        ///  Specifies the password used to access the target
        ///  AsNonCopyable so we don't COPY the password in clear text
        /// </summary>
        public static readonly DynamicPropertySymbol<string> Password = DynamicPropertySymbol.CreateBuilder<string>("Password", XmlNamespace)
            .WithSerializer(PropertySerializers.StringSerializer).AsNonCopyable().ToSymbol();
    }
}
