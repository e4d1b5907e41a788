/*
 * Builds the export definitions for the three cached parts, one method per part, each reached
 * through a function pointer set in PartDefinitions0. Every method returns a one-element array
 * from CachingStub0.CreateExportDefinition. It passes a dictionary with ContractName, Metadata and
 * Accessors keys, and the contract name is also the key under which GetCatalogIndex lists the
 * part. Each call allocates new arrays and dictionaries, so nothing is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments.Shell;
using NationalInstruments.Core;

internal static class ExportsDefinitions0
{
    /// <summary>
    /// The NonShared creation policy in this export's metadata repeats the policy in part k's
    /// metadata, and the Accessors value equals part k's PartType. Changing one side needs the same
    /// change on the other.
    /// </summary>
    internal static IEnumerable<ExportDefinition> TestPanelDocumentExports(ComposablePartDefinition part)
    {
        return (new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.TestPanel.Design.TestPanelDocument", "Metadata", StandardDictionaryGeneratorStub.Create2("ExportTypeIdentity", "NationalInstruments.TestPanel.Design.TestPanelDocument", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33554446)) });
    }

    internal static IEnumerable<ExportDefinition> TestPanelDocumentTypeExports(ComposablePartDefinition part)
    {
        // Capacity 34 equals the number of entries below, so the dictionary never resizes while
        // filling. The initializer calls Add, so a repeated key throws ArgumentException when the
        // export is built, not at compile time. Empty strings and nulls are stored as real values,
        // not left out.
        var metadata = new Dictionary<string, object>(34)
        {
            { "Name", "分析面板" },
            { "MenuName", "分析面板" },
            { "ModelDefinitionType", "TestPanelDocument" },
            { "RelativeImportance", 0.10D },
            { "FileAssociationIcon", "" },
            { "FileExtension", ".testpanel" },
            { "FileExtensionName", "" },
            { "FileDescription", "{1}" },
            { "DynamicFileTypeSupport", false },
            { "DefaultFileName", "Test Panel" },
            { "Zipped", false },
            { "RegistersFileExtension", true },
            { "RegisterAsDefaultEditor", true },
            { "CommandLineArguments", "openDocument {0}" },
            { "AutoCreatesProject", false },
            { "CanEditInProject", true },
            { "CanEditInProjectAtReadiness", default(CodeReadiness) },
            { "SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.TestPanel;component/Design/Resources/Analyze_16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAHKSURBVDhPbdO/axNhGMDxi3VSKHRMKUK1VkqLIhiKkQ5SHSQEXbWpToIOKlilRaTUjmKWVPAP8Ee7tVC6dFHoENsG4hjFwUGsk6IiDoa03+/1Eu5IHvjkffPe+9w9773vpYJY3L4zdYjmOa6GA0HwEo9xH5PoxQ4W8eTFQvH3ATrxMPkoTuMkBvEFp3AFPVE7hA0e2N1FJwz+WM0S8ty5Vtkq/8iMZvv5X0cO33ARD/EAZzF8kJ94NLC73w3Dsgvc0HFjNXrQK9zCSnwJrv8jykxq4D99K7hA32vNeA+X+Anp8AZMGKD5gF+4jjT6kMd5VKM5xiiqOI7vKS4cpmPyMqYpt7UErt2leYcCLuMRbmIKz1Czgnv4ikRyFJZbxmv4EkcwD5OtctYbTKDYIdlwna7/KYqYgztlxWPk/HEX3NNtdArPgTGOG6iTdCQcicIK3Oe2YP1ul080mtvYVqUVuHUZEo7Rul7L9skmX4LxFmfg3ERYwRv4Vp2kn9hEM/kfZuAc5ybCG5TgR+JWZbEOl+VBsn8OflzOcW4iwq8xOiRrcKvcogoMy/bcm5zjBX52MB6tzzk6UB6cazjhGOGaLbtE8t9wJBFBsAcB9IKKjtKcIAAAAABJRU5ErkJggg==]]></CachedImage>" },
            { "LargeImage", "" },
            { "CreateNewSmallImage", "" },
            { "CreateNewSmallImageResourcePath", null },
            { "CreateNewLargeImage", "" },
            { "CreateNewLargeImageResourcePath", null },
            { "PaletteImage", "" },
            { "PaletteImageResourcePath", null },
            { "UserCreatable", false },
            { "UserAddable", UserAddableState.DefaultToUserCreatable },
            { "UserCreatableAtReadiness", default(CodeReadiness) },
            { "CreateNewCommandParent", null },
            { "ProvidesOverlayHelp", true },
            { "Localizable", false },
            { "Targetable", true },
            { "SingleThreaded", false },
            { "ExportTypeIdentity", "NationalInstruments.TestPanel.Design.TestPanelDocumentType" }
        };
        // Accessors matches part l's PartType, just as the other two methods match parts k and m.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", metadata, "Accessors", 33554451)) };
    }

    internal static IEnumerable<ExportDefinition> PushCommandContentExports(ComposablePartDefinition part)
    {
        // BindsToKeywords is an array holding one name. Accessors equals part m's PartType.
        return (new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.Create2("BindsToKeywords", new String[] { "NationalInstruments.Shell.DocumentEditControl" }, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33554456)) });
    }
}
