/*
 * Builds the export definitions for each cached part, one method per part, reached through the
 * exports pointer that PartDefinitions0 passes to CachingStub0.CreatePartDefinition. Every method
 * passes fixed description dictionaries to CachingStub0.CreateExportDefinition, so the delegate
 * assigned there decides the concrete export type. Each description holds a contract name that
 * matches a key in CachingStub0.GetCatalogIndex, a nested Metadata dictionary that includes
 * ExportTypeIdentity, and an integer Accessors value. New arrays and dictionaries are built on
 * every call, so results are not shared between calls.
 */
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Collections.Generic;
internal static class ExportsDefinitions0
{
    /// <summary>
    /// The license part's single export; its Accessors value equals the PartType that
    /// PartDefinitions0.CreateAssemblyLicensePart gives this part, and its metadata holds only the
    /// type identity.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetAssemblyLicenseExports(ComposablePartDefinition routingPart)
    {
        return new ExportDefinition[1]
        {
            CachingStub0.CreateExportDefinition(routingPart, StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("ContractName", "NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.AssemblyLicense", "Metadata", StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.AssemblyLicense"), "Accessors", 33554434))
        };
    }
    
    /// <summary>
    /// Metadata marks the export Shared and gives a namespace name and schema version as strings;
    /// the part's own metadata carries the same creation policy, so the two entries have to change
    /// together to stay in agreement.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetNamespaceSchemaExports(ComposablePartDefinition routingPart)
    {
        return new ExportDefinition[1]
        {
            CachingStub0.CreateExportDefinition(routingPart, StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("NamespaceName", "http://www.ni.com/LabVIEW.DspDiagram.Nodes.LinearAlgebra", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554435))
        };
    }
    
    /// <summary>
    /// Metadata gives the assembly's short name and a resources prefix; as in the other type-level
    /// exports, Accessors equals the part's PartType.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetAssemblyResourcesExports(ComposablePartDefinition routingPart)
    {
        return new ExportDefinition[1]
        {
            CachingStub0.CreateExportDefinition(routingPart, StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("ContractName", "NationalInstruments.Core.IAssemblyResources", "Metadata", StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("AssemblyName", "NationalInstruments.LabVIEW.DspDiagram.Nodes.LinearAlgebra", "ProvidedResourcesPrefix", "", "ExportTypeIdentity", "NationalInstruments.Core.IAssemblyResources"), "Accessors", 33554436))
        };
    }
    
    /// <summary>
    /// A Shared export tagged with a palette identifier; the ExportIdentifier entry sits in the
    /// part's metadata, not in this export's metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetPaletteLoaderExports(ComposablePartDefinition routingPart)
    {
        return new ExportDefinition[1]
        {
            CachingStub0.CreateExportDefinition(routingPart, StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("PaletteIdentifier", "DspDiagram", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554441))
        };
    }
    
    /// <summary>
    /// Returns two definitions built from the same contract, metadata and Accessors values, each
    /// through its own factory call; both are NonShared, which matches the part's creation policy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetViewModelProviderExports(ComposablePartDefinition routingPart)
    {
        return new ExportDefinition[2]
        {
            CachingStub0.CreateExportDefinition(routingPart, StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("DiagramType", "NationalInstruments.Restricted.MultirateDiagram.Editor.View.DspDiagramControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33554445)),
            CachingStub0.CreateExportDefinition(routingPart, StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("DiagramType", "NationalInstruments.Restricted.MultirateDiagram.Editor.View.DspDiagramControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33554445))
        };
    }
    
    /// <summary>
    /// A method export. The MembertType entry set to MemberTypes.Method, together with an Accessors
    /// value that differs from the part's PartType, sets the three parser exports apart from the
    /// type-level exports above. XmlLocalName and XmlNamespace are stored as one-element string
    /// arrays.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetMatrixMultiplyParserExports(ComposablePartDefinition routingPart)
    {
        return new ExportDefinition[1]
        {
            CachingStub0.CreateExportDefinition(routingPart, StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("XmlLocalName", new string[1]
                    {
                        "MatrixMultiply"
                    }, "XmlNamespace", new string[1]
                    {
                        "http://www.ni.com/LabVIEW.DspDiagram.Nodes.LinearAlgebra"
                    }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663471))
        };
    }
    
    /// <summary>
    /// Same shape as the multiply parser export; only the XML local name and the Accessors value
    /// differ, which is why all three parser parts share one contract key in the catalog index.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetMatrixTransposeParserExports(ComposablePartDefinition routingPart)
    {
        return new ExportDefinition[1]
        {
            CachingStub0.CreateExportDefinition(routingPart, StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("XmlLocalName", new string[1]
                    {
                        "MatrixTranspose"
                    }, "XmlNamespace", new string[1]
                    {
                        "http://www.ni.com/LabVIEW.DspDiagram.Nodes.LinearAlgebra"
                    }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663530))
        };
    }
    
    /// <summary>
    /// The third entry under the parser contract; as with the other two, its Accessors value does
    /// not equal its part's PartType.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetDotProductParserExports(ComposablePartDefinition routingPart)
    {
        return new ExportDefinition[1]
        {
            CachingStub0.CreateExportDefinition(routingPart, StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("XmlLocalName", new string[1]
                    {
                        "DotProduct"
                    }, "XmlNamespace", new string[1]
                    {
                        "http://www.ni.com/LabVIEW.DspDiagram.Nodes.LinearAlgebra"
                    }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663572))
        };
    }
    
}
