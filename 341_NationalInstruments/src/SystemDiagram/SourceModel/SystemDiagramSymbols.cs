using System.Xml.Linq;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemDiagram;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SourceModel.Persistence;
using SystemHardware = NationalInstruments.SystemDiagram.SourceModel.SystemHardware;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    [ExportSymbols("http://www.ni.com/SystemDesigner/SystemDiagram")]
    public sealed class SystemDiagramSymbols : SymbolsExport
    {
        /// <summary>
        /// All symbols below share one XML namespace, so their names must be unique within it.
        /// </summary>
        private static readonly XNamespace _xmlNamespace = SystemDiagramNamespaceSchema.XmlNamespace;

        /// <summary>  
        /// Gets a boolean so that when System Diagram Definition is a runtime, it knows whether or not to generate unknown document content for that parents content  
        /// </summary>  
        public static readonly DynamicPropertySymbol<bool> ShouldGenerateUnknownDocumentContent =
            DynamicPropertySymbol.CreateBuilder<bool>("ShouldGenerateUnknownDocumentContent", _xmlNamespace)
                .WithSerializer(NationalInstruments.SourceModel.Persistence.PropertySerializers.BooleanSerializer)
                .AsNonSemantic().AsNonPersistent()
                .ToSymbol();

        /// <summary>  
        /// Gets the details of the driver this hardware is using  
        /// </summary>  
        internal static readonly DynamicPropertySymbol<HardwareDriverDetails> HardwareDriverDetails =
            DynamicPropertySymbol.CreateBuilder<HardwareDriverDetails>("HardwareDriverDetails", _xmlNamespace).AsNonCopyable().AsNonSemantic().AsNonPersistent().ToSymbol();

        /// <summary>  
        /// indicate whether (true/false) it is required to login target associated with this process  
        /// </summary>  
        public static readonly DynamicPropertySymbol<bool> RequiresLogin =
            DynamicPropertySymbol.CreateBuilder<bool>("Process.RequiresLogin", _xmlNamespace)
                .WithDefaultValue(false)
                .AsNonSemantic().AsNonPersistent()
                .ToSymbol();
    }
}
