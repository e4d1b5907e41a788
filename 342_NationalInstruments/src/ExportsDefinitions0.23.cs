/*
 * Builds export definitions for composable parts from literal data. Each static method takes a
 * ComposablePartDefinition and returns an array of ExportDefinition objects, each made by passing
 * that same part and a new dictionary to CachingStub0.CreateExportDefinition. Every dictionary has
 * a ContractName string, a nested Metadata dictionary that repeats the contract name under
 * ExportTypeIdentity, and an integer Accessors value; method exports also carry a MembertType
 * entry. The methods read no shared fields, and each call allocates fresh dictionaries and arrays.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ExportsDefinitions0 {
    /// <summary>
    /// Returns one definition for the view-model provider contract, whose metadata pairs a
    /// SupportedEditorType string with a SupportedModels string; both are stored verbatim as the
    /// literals below.
    /// </summary>
    internal static IEnumerable<ExportDefinition> akw(ComposablePartDefinition @as) {
        // The Accessors integer is passed through unchanged with the part and the contract;
        // nothing in this method derives it, so it has to be kept exactly as written.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>
        {
            ["ContractName"] = "NationalInstruments.Shell.IProvideViewModels",
            ["Metadata"] = new Dictionary<string, object>
            {
                ["SupportedEditorType"] = "NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl",
                ["SupportedModels"] = "FacadeViewModelProvider",
                ["ExportTypeIdentity"] = "NationalInstruments.Shell.IProvideViewModels"
            },
            ["Accessors"] = 33556087
        }) };
    }

    /// <summary>
    /// Smallest form of an entry in this file: the contract name and its matching
    /// ExportTypeIdentity, with no other metadata keys.
    /// </summary>
    internal static IEnumerable<ExportDefinition> akx(ComposablePartDefinition @as) {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>
        {
            ["ContractName"] = "NationalInstruments.ContextualHelp.IContextHelpContentProvider",
            ["Metadata"] = new Dictionary<string, object>
            {
                ["ExportTypeIdentity"] = "NationalInstruments.ContextualHelp.IContextHelpContentProvider"
            },
            ["Accessors"] = 33556093
        }) };
    }

    /// <summary>
    /// Describes a method export rather than a type export. That is why MembertType is set to
    /// MemberTypes.Method and the ExportTypeIdentity string ends in a parameter list. Its Accessors
    /// value, 100674880, is in a larger range than the 3355xxxx values of the type exports here.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aky(ComposablePartDefinition @as) {
        // XmlLocalName and XmlNamespace are one-element string arrays, so this export lists
        // exactly one element name and one namespace.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>
        {
            ["ContractName"] = "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
            ["Metadata"] = new Dictionary<string, object>
            {
                ["XmlLocalName"] = new string[1] { "SystemModelViewElement" },
                ["XmlNamespace"] = new string[1] { "http://www.ni.com/SystemDesigner/SystemDiagram" },
                ["ExportTypeIdentity"] = "NationalInstruments.SystemDiagram.Design.SystemModelViewElement(NationalInstruments.SourceModel.IElementCreateInfo)"
            },
            ["MembertType"] = MemberTypes.Method,
            ["Accessors"] = 100674880
        }) };
    }

    /// <summary>
    /// Returns a two-element array for the presentation-resources contract. The two entries come
    /// from separately allocated dictionaries that hold the same contract, metadata and Accessors
    /// value, 33556109.
    /// </summary>
    internal static IEnumerable<ExportDefinition> akz(ComposablePartDefinition @as) {
        // PresentationTypes is stored as an explicit null, so the key exists in the metadata but
        // holds no value. Code that reads it gets null back rather than a missing-key failure.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>
        {
            ["ContractName"] = "NationalInstruments.Shell.IProvidePresentationResources",
            ["Metadata"] = new Dictionary<string, object>
            {
                ["RootDiagramType"] = "NationalInstruments.SystemDiagram.Design.SystemDiagramCanvas",
                ["DictionaryType"] = "NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl",
                ["PresentationTypes"] = null,
                ["ExportTypeIdentity"] = "NationalInstruments.Shell.IProvidePresentationResources"
            },
            ["Accessors"] = 33556109
        }), CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>
        {
            ["ContractName"] = "NationalInstruments.Shell.IProvidePresentationResources",
            ["Metadata"] = new Dictionary<string, object>
            {
                ["RootDiagramType"] = "NationalInstruments.SystemDiagram.Design.SystemDiagramCanvas",
                ["DictionaryType"] = "NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl",
                ["PresentationTypes"] = null,
                ["ExportTypeIdentity"] = "NationalInstruments.Shell.IProvidePresentationResources"
            },
            ["Accessors"] = 33556109
        }) };
    }

    /// <summary>
    /// Sets the standard CreationPolicy metadata key to Shared and binds the content-policy
    /// contract to a single edit-control keyword through a one-element BindsToKeywords array.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ala(ComposablePartDefinition @as) {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>
        {
            ["ContractName"] = "NationalInstruments.MetaDiagram.Design.IDiagramContentPolicy",
            ["Metadata"] = new Dictionary<string, object>
            {
                ["BindsToKeywords"] = new string[1] { "NI.SystemDesigner.SystemDesignEditControl" },
                ["ExportTypeIdentity"] = "NationalInstruments.MetaDiagram.Design.IDiagramContentPolicy",
                ["System.ComponentModel.Composition.CreationPolicy"] = CreationPolicy.Shared
            },
            ["Accessors"] = 33556122
        }) };
    }

    /// <summary>
    /// Same shape as ala for the diagram-policy contract and the same keyword. Its Accessors value
    /// is one above ala's: 33556123 against 33556122.
    /// </summary>
    internal static IEnumerable<ExportDefinition> alb(ComposablePartDefinition @as) {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>
        {
            ["ContractName"] = "NationalInstruments.MetaDiagram.Design.IDiagramPolicy",
            ["Metadata"] = new Dictionary<string, object>
            {
                ["BindsToKeywords"] = new string[1] { "NI.SystemDesigner.SystemDesignEditControl" },
                ["ExportTypeIdentity"] = "NationalInstruments.MetaDiagram.Design.IDiagramPolicy",
                ["System.ComponentModel.Composition.CreationPolicy"] = CreationPolicy.Shared
            },
            ["Accessors"] = 33556123
        }) };
    }

    /// <summary>
    /// Same contract as ala. Only the BindsToKeywords entry and the Accessors value differ, so two
    /// exports share one contract name and are told apart by their metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> alc(ComposablePartDefinition @as) {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>
        {
            ["ContractName"] = "NationalInstruments.MetaDiagram.Design.IDiagramContentPolicy",
            ["Metadata"] = new Dictionary<string, object>
            {
                ["BindsToKeywords"] = new string[1] { "NI.SystemDesigner.SystemManagementEditControl" },
                ["ExportTypeIdentity"] = "NationalInstruments.MetaDiagram.Design.IDiagramContentPolicy",
                ["System.ComponentModel.Composition.CreationPolicy"] = CreationPolicy.Shared
            },
            ["Accessors"] = 33556126
        }) };
    }

    /// <summary>
    /// Counterpart of alb for the keyword used in alc. Together the pairs ala/alb and alc/ald give
    /// each of the two keywords one content-policy export and one diagram-policy export.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ald(ComposablePartDefinition @as) {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>
        {
            ["ContractName"] = "NationalInstruments.MetaDiagram.Design.IDiagramPolicy",
            ["Metadata"] = new Dictionary<string, object>
            {
                ["BindsToKeywords"] = new string[1] { "NI.SystemDesigner.SystemManagementEditControl" },
                ["ExportTypeIdentity"] = "NationalInstruments.MetaDiagram.Design.IDiagramPolicy",
                ["System.ComponentModel.Composition.CreationPolicy"] = CreationPolicy.Shared
            },
            ["Accessors"] = 33556127
        }) };
    }

    /// <summary>
    /// Namespace schema export. NamespaceName and SchemaVersion are plain strings, and
    /// CreationPolicy is set to Shared as in the policy exports above.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ale(ComposablePartDefinition @as) {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>
        {
            ["ContractName"] = "NationalInstruments.DynamicProperties.INamespaceSchema",
            ["Metadata"] = new Dictionary<string, object>
            {
                ["NamespaceName"] = "http://www.ni.com/SystemDesigner/MetaDiagram",
                ["SchemaVersion"] = "5.0.0f0",
                ["ExportTypeIdentity"] = "NationalInstruments.DynamicProperties.INamespaceSchema",
                ["System.ComponentModel.Composition.CreationPolicy"] = CreationPolicy.Shared
            },
            ["Accessors"] = 33556166
        }) };
    }

    /// <summary>
    /// Uses the same NamespaceName string as ale, but under a different contract and without a
    /// CreationPolicy key.
    /// </summary>
    internal static IEnumerable<ExportDefinition> alf(ComposablePartDefinition @as) {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>
        {
            ["ContractName"] = "NationalInstruments.SourceModel.SymbolsExport",
            ["Metadata"] = new Dictionary<string, object>
            {
                ["NamespaceName"] = "http://www.ni.com/SystemDesigner/MetaDiagram",
                ["ExportTypeIdentity"] = "NationalInstruments.SourceModel.SymbolsExport"
            },
            ["Accessors"] = 33556167
        }) };
    }

    /// <summary>
    /// Second method export here, shaped like aky. The plus sign in ExportTypeIdentity follows the
    /// .NET naming form for a nested type, so the method belongs to a type declared inside the
    /// factory type named before it. MembertType is again MemberTypes.Method.
    /// </summary>
    internal static IEnumerable<ExportDefinition> alg(ComposablePartDefinition @as) {
        // As in aky, each XML array holds one entry, and the Accessors value, 100676713, is in the
        // same larger range as aky's.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, new Dictionary<string, object>
        {
            ["ContractName"] = "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
            ["Metadata"] = new Dictionary<string, object>
            {
                ["XmlLocalName"] = new string[1] { "SystemDiagramResourceCache" },
                ["XmlNamespace"] = new string[1] { "http://www.ni.com/SystemDesigner/EnvoyManagement" },
                ["ExportTypeIdentity"] = "NationalInstruments.SystemModel.Envoys.SystemDiagramResourceCacheServiceFactory+SystemDiagramResourceCache(NationalInstruments.SourceModel.IElementCreateInfo)"
            },
            ["MembertType"] = MemberTypes.Method,
            ["Accessors"] = 100676713
        }) };
    }
}
