/*
 * Registers XML parser factory methods for VI source model elements as composition exports, one
 * element name per public getter. Each getter passes its part definition, the element's local XML
 * name and a fixed integer token to CreateParserFactoryExports. That method builds the metadata
 * and export properties and wraps them in a single ExportDefinition. The only shared state is the
 * two constants, so the getters can be called in any order and each call builds new objects.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Every export built here is published under this contract name. An import that asks for
    /// parser factories must use exactly this string, so changing it removes every export in this
    /// class from that import.
    /// </summary>
    private const string XmlParserFactoryContract = "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod";
    /// <summary>
    /// This namespace is stored in each export's metadata next to the local name, and the two
    /// together identify which XML element a factory handles.
    /// </summary>
    private const string ViXmlNamespace = "http://www.ni.com/LabVIEW.VI";

    /// <summary>
    /// All getters below share this builder. xmlLocalName is used verbatim, both as the XML element
    /// name and inside the type identity, so its spelling and casing must match the persisted
    /// element. accessorToken is passed through unchanged into the export properties, and neither
    /// argument is checked here.
    /// </summary>
    private static IEnumerable<ExportDefinition> CreateParserFactoryExports(ComposablePartDefinition partDefinition, string xmlLocalName, int accessorToken)
    {
        // The arguments are listed as a name followed by its value. XmlLocalName and XmlNamespace
        // are given as one-element string arrays, while ExportTypeIdentity is a plain string. For
        // "SendNotification" the identity becomes
        // "NationalInstruments.VI.SourceModel.SendNotification(NationalInstruments.SourceModel.IElementCreateInfo)".
        var metadata = StandardDictionaryGeneratorStub.d(
            "XmlLocalName", new string[] { xmlLocalName },
            "XmlNamespace", new string[] { ViXmlNamespace },
            "ExportTypeIdentity", "NationalInstruments.VI.SourceModel." + xmlLocalName + "(NationalInstruments.SourceModel.IElementCreateInfo)");
        // The metadata built above is nested under "Metadata", next to the contract name, the
        // member type Method and the caller's accessor token.
        var exportProperties = StandardDictionaryGeneratorStub.e(
            "ContractName", XmlParserFactoryContract,
            "Metadata", metadata,
            "MembertType", MemberTypes.Method,
            "Accessors", accessorToken);
        // The result is always a one-element array, so enumerating it yields exactly one export
        // per element name.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, exportProperties) };
    }

    internal static IEnumerable<ExportDefinition> GetSendNotificationExports(ComposablePartDefinition partDefinition)
    {
        // Each getter passes a distinct literal token that is not computed from the element name,
        // so a new element needs its own token written out by hand.
        return CreateParserFactoryExports(partDefinition, "SendNotification", 100667374);
    }

    internal static IEnumerable<ExportDefinition> GetCancelNotificationExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "CancelNotification", 100667385);
    }

    internal static IEnumerable<ExportDefinition> GetNotifierStatusExports(ComposablePartDefinition partDefinition)
    {
        // The element name keeps the "Get" prefix that the method name drops, so the XML local
        // name here is "GetNotifierStatus", not "NotifierStatus".
        return CreateParserFactoryExports(partDefinition, "GetNotifierStatus", 100667396);
    }

    internal static IEnumerable<ExportDefinition> GetReleaseNotifierExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "ReleaseNotifier", 100667407);
    }

    internal static IEnumerable<ExportDefinition> GetWaitOnNotificationExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "WaitOnNotification", 100667420);
    }

    internal static IEnumerable<ExportDefinition> GetWaitOnNotificationFromMultipleExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "WaitOnNotificationFromMultiple", 100667433);
    }

    internal static IEnumerable<ExportDefinition> GetWaitOnNotificationWithNotifierHistoryExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "WaitOnNotificationWithNotifierHistory", 100667446);
    }

    internal static IEnumerable<ExportDefinition> GetWaitOnNotificationFromMultipleWithNotifierHistoryExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "WaitOnNotificationFromMultipleWithNotifierHistory", 100667459);
    }

    internal static IEnumerable<ExportDefinition> GetMatchFirstStringExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "MatchFirstString", 100667471);
    }

    internal static IEnumerable<ExportDefinition> GetArrayToSpreadsheetStringExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "ArrayToSpreadsheetString", 100667480);
    }

    internal static IEnumerable<ExportDefinition> GetSpreadsheetStringToArrayExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "SpreadsheetStringToArray", 100667489);
    }

    internal static IEnumerable<ExportDefinition> GetArrayOfStringsToPathExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "ArrayOfStringsToPath", 100667498);
    }

    internal static IEnumerable<ExportDefinition> GetPathToArrayOfStringsExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "PathToArrayOfStrings", 100667507);
    }

    internal static IEnumerable<ExportDefinition> GetDateAndTimeStringExports(ComposablePartDefinition partDefinition)
    {
        // This follows the same pattern as GetNotifierStatusExports: the method name drops "Get"
        // but the element name keeps it. GetSubMatrix and GetComponentDirectory below do the same.
        return CreateParserFactoryExports(partDefinition, "GetDateAndTimeString", 100667516);
    }

    internal static IEnumerable<ExportDefinition> GetFlattenToJsonExports(ComposablePartDefinition partDefinition)
    {
        // The casing differs from the method name. The element is "FlattenToJSON" with upper-case
        // JSON, and this exact string goes into both the metadata and the type identity.
        return CreateParserFactoryExports(partDefinition, "FlattenToJSON", 100667526);
    }

    internal static IEnumerable<ExportDefinition> GetUnflattenFromJsonExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "UnflattenFromJSON", 100667540);
    }

    internal static IEnumerable<ExportDefinition> GetMatrixSizeExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "MatrixSize", 100667550);
    }

    internal static IEnumerable<ExportDefinition> GetResizeMatrixExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "ResizeMatrix", 100667559);
    }

    internal static IEnumerable<ExportDefinition> GetTransposeMatrixExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "TransposeMatrix", 100667568);
    }

    internal static IEnumerable<ExportDefinition> GetSubMatrixExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "GetSubMatrix", 100667577);
    }

    internal static IEnumerable<ExportDefinition> GetOneButtonDialogExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "OneButtonDialog", 100667587);
    }

    internal static IEnumerable<ExportDefinition> GetComponentDirectoryExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "GetComponentDirectory", 100667596);
    }

    internal static IEnumerable<ExportDefinition> GetTwoButtonDialogExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "TwoButtonDialog", 100667606);
    }

    internal static IEnumerable<ExportDefinition> GetThreeButtonDialogExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "ThreeButtonDialog", 100667616);
    }

    internal static IEnumerable<ExportDefinition> GetFileDialogExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "FileDialog", 100667625);
    }

    internal static IEnumerable<ExportDefinition> GetCloseReferenceExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "CloseReference", 100667643);
    }

    internal static IEnumerable<ExportDefinition> GetOpenApplicationReferenceExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "OpenApplicationReference", 100667657);
    }

    internal static IEnumerable<ExportDefinition> GetTdmsOpenExports(ComposablePartDefinition partDefinition)
    {
        // The TDMS getters pass upper-case "TDMS" although the method names use "Tdms". The string
        // passed, not the method name, decides the XmlLocalName value and the type identity.
        return CreateParserFactoryExports(partDefinition, "TDMSOpen", 100667667);
    }

    internal static IEnumerable<ExportDefinition> GetTdmsWriteExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "TDMSWrite", 100667675);
    }

    internal static IEnumerable<ExportDefinition> GetTdmsReadExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "TDMSRead", 100667684);
    }

    internal static IEnumerable<ExportDefinition> GetTdmsCloseExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "TDMSClose", 100667692);
    }

    internal static IEnumerable<ExportDefinition> GetTdmsListContentsExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "TDMSListContents", 100667701);
    }

    internal static IEnumerable<ExportDefinition> GetTdmsSetPropertiesExports(ComposablePartDefinition partDefinition)
    {
        return CreateParserFactoryExports(partDefinition, "TDMSSetProperties", 100667714);
    }

    internal static IEnumerable<ExportDefinition> GetTdmsGetPropertiesExports(ComposablePartDefinition partDefinition)
    {
        // Like every getter here, this one builds its export independently of the others, so
        // adding or removing a getter does not change what the rest return.
        return CreateParserFactoryExports(partDefinition, "TDMSGetProperties", 100667722);
    }
}
