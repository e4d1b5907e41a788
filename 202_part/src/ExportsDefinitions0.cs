/*
 * Builds the Managed Extensibility Framework export definitions for a set of composition parts,
 * with one static method per part. Each method receives that part's definition, passes it into
 * every entry it creates, and returns a new array on each call. An entry is described by a
 * contract name, a nested set of metadata pairs and an integer Accessors value, all handed to
 * CachingStub0.CreateExportDefinition. The class has no fields, so the methods share no state here
 * and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
/// <summary>
/// Every contract name, metadata key and ExportTypeIdentity is a plain string literal, so renaming
/// an exported type or interface elsewhere is not caught at compile time. An entry whose strings no
/// longer match silently stops matching importers. The only compile-checked type reference is the
/// typeof in ax. Keys are passed as alternating string keys and values, so adding or removing a
/// pair means switching to the StandardDictionaryGenerator overload with the matching argument
/// count.
/// </summary>
internal static class ExportsDefinitions0
{
	/// <summary>
	/// Offers one part under two contracts at once. The two entries differ only in ContractName and
	/// ExportTypeIdentity, so an importer of either contract sees the same Categories, ClientIds,
	/// Weight and IndexManager metadata. Both entries also carry the same Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> av(ComposablePartDefinition @as)
	{
		// The explicit casts fix the boxed type of each value: Weight is stored as a Double and
		// IndexManager as an Int32. This matters to any reader that unboxes directly, since
		// unboxing must name the exact type: (double)(object)1 with an int inside throws
		// InvalidCastException. DisplayNames is a zero-length array rather than null, so
		// enumerating it yields no items.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.Search.AttachedSearchBase", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator7("Categories", new String[]{"Text Code Search Plugin"}, "DisplayNames", new String[0], "IndexManager", (Int32)0, "ClientIds", new String[]{"{823C210B-5109-4591-BD22-5BEBF4A381C0}", "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}", "{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", (Double)1, "ExportTypeIdentity", "NationalInstruments.Search.AttachedSearchBase"), "Accessors", (Int32)33554437)),
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.Search.ISearchMetadata", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator7("Categories", new String[]{"Text Code Search Plugin"}, "DisplayNames", new String[0], "IndexManager", (Int32)0, "ClientIds", new String[]{"{823C210B-5109-4591-BD22-5BEBF4A381C0}", "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}", "{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", (Double)1, "ExportTypeIdentity", "NationalInstruments.Search.ISearchMetadata"), "Accessors", (Int32)33554437)),
		};
	}
	/// <summary>
	/// Exports a method rather than a type. That is why the outer pairs include MembertType set to
	/// MemberTypes.Method, and why this call passes four key-value pairs where the type exports
	/// pass three. ExportTypeIdentity is written as a signature, with the parameter type in
	/// parentheses, not as a bare type name.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aw(ComposablePartDefinition @as)
	{
		// XmlLocalName and XmlNamespace are each one-element string arrays rather than single
		// strings. The same array shape is used by every XmlParserFactoryMethod entry in this
		// class, so a new parser entry should follow it.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("XmlLocalName", new[]{"UserDefinedCollapsibleRegionManager" }, "XmlNamespace", new[]{"http://www.ni.com/TextCode.Editor" }, "ExportTypeIdentity", "NationalInstruments.Restricted.TextCode.SourceModel.UserDefinedCollapsibleRegionManager(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (Int32)100663325)),
		};
	}
	/// <summary>
	/// Offers one part under two language contracts, with identical metadata apart from
	/// ExportTypeIdentity. NodeType is a Type object from typeof rather than a name string, so
	/// renaming or removing that node class breaks the build here instead of failing at composition
	/// time.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ax(ComposablePartDefinition @as)
	{
		// Both entries carry the same Accessors value and the same NodeType, so either contract
		// leads to the same node type.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.Restricted.TextCode.SourceModel.PlaintextLanguage", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("NodeType", typeof(NationalInstruments.Restricted.TextCode.SourceModel.PlaintextNode), "ExportTypeIdentity", "NationalInstruments.Restricted.TextCode.SourceModel.PlaintextLanguage"), "Accessors", (Int32)33554439)),
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.TextCode.SourceModel.TextCodeLanguage", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("NodeType", typeof(NationalInstruments.Restricted.TextCode.SourceModel.PlaintextNode), "ExportTypeIdentity", "NationalInstruments.TextCode.SourceModel.TextCodeLanguage"), "Accessors", (Int32)33554439)),
		};
	}
	/// <summary>
	/// Has the same shape as aw: a method export under the XmlParserFactoryMethod contract. Only
	/// XmlLocalName, the signature in ExportTypeIdentity and the Accessors value differ.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ay(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("XmlLocalName", new[]{"UserDefinedCollapsibleRegion" }, "XmlNamespace", new[]{"http://www.ni.com/TextCode.Editor" }, "ExportTypeIdentity", "NationalInstruments.Restricted.TextCode.SourceModel.UserDefinedCollapsibleRegion(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (Int32)100663369)),
		};
	}
	/// <summary>
	/// Mixes two kinds of entry in one part: a parser method export with MembertType, and a type
	/// export without it. In the second entry, ContractName names an attribute type while
	/// ExportTypeIdentity names a node type. An importer matching on both therefore needs that
	/// exact pairing.
	/// </summary>
	internal static IEnumerable<ExportDefinition> az(ComposablePartDefinition @as)
	{
		// AssemblyQualifiedTypeName is a one-element array holding a full assembly-qualified name.
		// If it is resolved with Type.GetType, it finds the type only while the assembly name,
		// culture and key token in the string match the loaded assembly.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("XmlLocalName", new[]{"PlaintextCodeNode" }, "XmlNamespace", new[]{"http://www.ni.com/TextCode.Editor" }, "ExportTypeIdentity", "NationalInstruments.Restricted.TextCode.SourceModel.PlaintextNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (Int32)100663394)),
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("BindingKeyword", new[]{"NationalInstruments.Search.SearchableSymbolService" }, "AssemblyQualifiedTypeName", new[]{"NationalInstruments.TextCode.SourceModel.TextCodeNode, NationalInstruments.TextCode.Editor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" }, "ExportTypeIdentity", "NationalInstruments.TextCode.SourceModel.TextCodeNode"), "Accessors", (Int32)33554682)),
		};
	}
	/// <summary>
	/// The creation-policy key uses the framework's full metadata name with CreationPolicy.Shared.
	/// A container that honors it gives every importer of this contract the same single instance,
	/// so that instance's state is seen by all of them.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ba(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.Restricted.TextCode.SourceModel.Internal.TextCodeMessageHandler", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ExportTypeIdentity", "NationalInstruments.Restricted.TextCode.SourceModel.Internal.TextCodeMessageHandler", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (Int32)33554448)),
		};
	}
	/// <summary>
	/// Declares Shared creation policy like ba, so importers of the dispatcher contract all receive
	/// one instance per container.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bb(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.TextCode.SourceModel.IParseRequestDispatcher", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ExportTypeIdentity", "NationalInstruments.TextCode.SourceModel.IParseRequestDispatcher", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (Int32)33554452)),
		};
	}
	/// <summary>
	/// Uses CreationPolicy.NonShared, unlike the neighbouring entries. A container honoring it
	/// creates a fresh instance for each import, so state held by one monitor is not visible
	/// through another.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bc(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.Restricted.TextCode.Text.IExecutionMonitor", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ExportTypeIdentity", "NationalInstruments.Restricted.TextCode.Text.IExecutionMonitor", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", (Int32)33554501)),
		};
	}
	/// <summary>
	/// DiagramType names a type by string. BindsToKeywords is an array, while PresentationTypes is
	/// an empty string here but null in cf. A reader that tests the value for null treats these two
	/// entries differently.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bd(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("DiagramType", "NationalInstruments.Shell.DocumentEditControl", "PresentationTypes", "", "BindsToKeywords", new[]{"UserSettings"}, "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", (Int32)33554539)),
		};
	}
	/// <summary>
	/// Declares Shared creation policy, so one search-info provider instance serves every importer
	/// in the container.
	/// </summary>
	internal static IEnumerable<ExportDefinition> be(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal.ISearchInfoProvider", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ExportTypeIdentity", "NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal.ISearchInfoProvider", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (Int32)33554548)),
		};
	}
	/// <summary>
	/// Declares Shared creation policy. The contract string must keep the interface's exact
	/// spelling, because matching is by text.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bf(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal.IFindReplaceSchedular", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ExportTypeIdentity", "NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal.IFindReplaceSchedular", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (Int32)33554549)),
		};
	}
	/// <summary>
	/// Exports a concrete view-model class as its own contract with Shared policy, so every
	/// importer in the container gets the same view-model object.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bg(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal.FindViewModel", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ExportTypeIdentity", "NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal.FindViewModel", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (Int32)33554562)),
		};
	}
	/// <summary>
	/// Image is stored as a null value rather than left out, so the key exists with no value.
	/// Weight is boxed as a Double with the value 0.45, and HasIncompleteFeatureToggles as a
	/// Boolean false.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bh(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.Shell.IUserPreferencesProvider", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("Image", null, "Weight", (Double)0.45, "HasIncompleteFeatureToggles", (Boolean)false, "ExportTypeIdentity", "NationalInstruments.Shell.IUserPreferencesProvider"), "Accessors", (Int32)33554565)),
		};
	}
	/// <summary>
	/// Declares Shared creation policy, so importers of the settings manager receive one instance
	/// per container.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bi(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.Restricted.TextCode.Editor.UserSettings.EditorUserSettingsManager", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ExportTypeIdentity", "NationalInstruments.Restricted.TextCode.Editor.UserSettings.EditorUserSettingsManager", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (Int32)33554569)),
		};
	}
	/// <summary>
	/// Name is display text, stored as the only metadata besides ExportTypeIdentity.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bj(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.TextCode.Text.ITextCodePreferencesTreeViewItem", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("Name", "Fonts & Colors", "ExportTypeIdentity", "NationalInstruments.TextCode.Text.ITextCodePreferencesTreeViewItem"), "Accessors", (Int32)33554574)),
		};
	}
	/// <summary>
	/// The methods bk through bn each return one entry under the same adornment-manager contract,
	/// with identical metadata and different Accessors values. Since each method is applied to its
	/// own part definition, four exports share this contract. An import expecting exactly one
	/// export of it would meet four, so such importers must take a collection.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bk(ComposablePartDefinition @as)
	{
		// The metadata holds only ExportTypeIdentity, so importers can tell these providers apart
		// by contract alone, and the four entries are indistinguishable.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.IAdornmentManagerProvider", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator2("ExportTypeIdentity", "QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.IAdornmentManagerProvider"), "Accessors", (Int32)33554586)),
		};
	}
	/// <summary>
	/// Second of the four adornment-manager exports. It differs from bk only in its Accessors
	/// value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bl(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.IAdornmentManagerProvider", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator2("ExportTypeIdentity", "QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.IAdornmentManagerProvider"), "Accessors", (Int32)33554587)),
		};
	}
	/// <summary>
	/// Third of the four adornment-manager exports. It differs only in its Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bm(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.IAdornmentManagerProvider", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator2("ExportTypeIdentity", "QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.IAdornmentManagerProvider"), "Accessors", (Int32)33554588)),
		};
	}
	/// <summary>
	/// Fourth adornment-manager export. Adding another provider under this contract means adding
	/// another method of the same shape.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bn(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.IAdornmentManagerProvider", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator2("ExportTypeIdentity", "QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.IAdornmentManagerProvider"), "Accessors", (Int32)33554589)),
		};
	}
	/// <summary>
	/// The only entry here under the code-document tagger contract, with no metadata beyond
	/// ExportTypeIdentity.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bo(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "QuaneniaSoftware.Text.Tagging.ICodeDocumentTaggerProvider", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator2("ExportTypeIdentity", "QuaneniaSoftware.Text.Tagging.ICodeDocumentTaggerProvider"), "Accessors", (Int32)33554592)),
		};
	}
	/// <summary>
	/// The methods bp through bt each export one part under the text-view tagger contract with
	/// identical metadata. Five exports therefore share it, and an importer must take them as a
	/// collection.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bp(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "QuaneniaSoftware.Text.Tagging.ITextViewTaggerProvider", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator2("ExportTypeIdentity", "QuaneniaSoftware.Text.Tagging.ITextViewTaggerProvider"), "Accessors", (Int32)33554593)),
		};
	}
	/// <summary>
	/// Second text-view tagger export. It differs from bp only in its Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bq(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "QuaneniaSoftware.Text.Tagging.ITextViewTaggerProvider", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator2("ExportTypeIdentity", "QuaneniaSoftware.Text.Tagging.ITextViewTaggerProvider"), "Accessors", (Int32)33554600)),
		};
	}
	/// <summary>
	/// Third text-view tagger export. It differs only in its Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> br(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "QuaneniaSoftware.Text.Tagging.ITextViewTaggerProvider", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator2("ExportTypeIdentity", "QuaneniaSoftware.Text.Tagging.ITextViewTaggerProvider"), "Accessors", (Int32)33554601)),
		};
	}
	/// <summary>
	/// Fourth text-view tagger export. It differs only in its Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bs(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "QuaneniaSoftware.Text.Tagging.ITextViewTaggerProvider", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator2("ExportTypeIdentity", "QuaneniaSoftware.Text.Tagging.ITextViewTaggerProvider"), "Accessors", (Int32)33554602)),
		};
	}
	/// <summary>
	/// Fifth and last text-view tagger export in this class.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bt(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "QuaneniaSoftware.Text.Tagging.ITextViewTaggerProvider", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator2("ExportTypeIdentity", "QuaneniaSoftware.Text.Tagging.ITextViewTaggerProvider"), "Accessors", (Int32)33554603)),
		};
	}
	/// <summary>
	/// ResourceDictionary holds a fully qualified type name as a string, not a Type. A rename of
	/// that type is therefore not caught when building.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bu(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ResourceDictionary", "NationalInstruments.TextCode.Dfir.TextCodePluginNode", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (Int32)33554611)),
		};
	}
	/// <summary>
	/// AssemblyName is the only non-empty value besides ExportTypeIdentity. ProvidedResourcesPrefix
	/// is present as an empty string rather than omitted.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bv(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.Core.IAssemblyResources", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("AssemblyName", "NationalInstruments.TextCode.Editor", "ProvidedResourcesPrefix", "", "ExportTypeIdentity", "NationalInstruments.Core.IAssemblyResources"), "Accessors", (Int32)33554629)),
		};
	}
	/// <summary>
	/// Method export for the probe element, with the same shape as the other XmlParserFactoryMethod
	/// entries.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bw(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("XmlLocalName", new[]{"TextCodeProbe" }, "XmlNamespace", new[]{"http://www.ni.com/TextCode.Editor" }, "ExportTypeIdentity", "NationalInstruments.TextCode.SourceModel.TextCodeProbe(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (Int32)100665473)),
		};
	}
	/// <summary>
	/// Method export for the bookmark element. Its XmlLocalName matches the class name given in the
	/// signature.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bx(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("XmlLocalName", new[]{"TextCodeBookmark" }, "XmlNamespace", new[]{"http://www.ni.com/TextCode.Editor" }, "ExportTypeIdentity", "NationalInstruments.TextCode.SourceModel.TextCodeBookmark(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (Int32)100665515)),
		};
	}
	/// <summary>
	/// SupportedDefinitionTypes is a single string, not an array. A reader that casts this value to
	/// string[] would throw InvalidCastException here.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bz(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.SourceModel.BatchRuleFactory", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("SupportedDefinitionTypes", "NationalInstruments.SourceModel.DiagramDefinition", "ExportTypeIdentity", "NationalInstruments.SourceModel.BatchRuleFactory"), "Accessors", (Int32)33554652)),
		};
	}
	/// <summary>
	/// NamespaceName is the same string used as XmlNamespace by most parser entries in this class.
	/// SchemaVersion is stored as text, so any comparison made on it as a string is textual, not
	/// numeric.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ca(ComposablePartDefinition @as)
	{
		// Carries Shared creation policy inside the metadata pairs, like ba, so one schema
		// instance per container serves every importer.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("NamespaceName", "http://www.ni.com/TextCode.Editor", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", (Int32)33554654)),
		};
	}
	/// <summary>
	/// Method export for the breakpoint element, sharing the XML namespace used by aw, ay, az, bw
	/// and bx.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cb(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("XmlLocalName", new[]{"TextCodeBreakpoint" }, "XmlNamespace", new[]{"http://www.ni.com/TextCode.Editor" }, "ExportTypeIdentity", "NationalInstruments.TextCode.SourceModel.TextCodeBreakpoint(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (Int32)100665665)),
		};
	}
	/// <summary>
	/// XmlLocalName is Variable while the signature names a differently named class. The XML
	/// element name and the constructed type are matched only through this entry, not by name.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cc(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("XmlLocalName", new[]{"Variable" }, "XmlNamespace", new[]{"http://www.ni.com/TextCode.Editor" }, "ExportTypeIdentity", "NationalInstruments.TextCode.SourceModel.TerminalVariable(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (Int32)100665836)),
		};
	}
	/// <summary>
	/// Uses a different XmlNamespace from the other parser entries in this class. Its element is
	/// therefore looked up under that namespace, so moving it to the shared namespace would change
	/// which XML it parses.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cd(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("XmlLocalName", new[]{"BookmarkManager" }, "XmlNamespace", new[]{"http://www.ni.com/PlatformFramework" }, "ExportTypeIdentity", "NationalInstruments.TextCode.Text.BookmarkManager(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (Int32)100666034)),
		};
	}
	/// <summary>
	/// LanguageIdentifier is the short class name, stored as metadata beside ExportTypeIdentity.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ce(ComposablePartDefinition @as)
	{
		// Each entry passes the same part definition, so both belong to the part given to ce.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.TextCode.Text.TextCodeBookmarkManager", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("LanguageIdentifier", "TextCodeBookmarkManager", "ExportTypeIdentity", "NationalInstruments.TextCode.Text.TextCodeBookmarkManager"), "Accessors", (Int32)33554692)),
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.TextCode.Text.TextCodeBookmarkManager", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("LanguageIdentifier", "TextCodeBookmarkManager", "ExportTypeIdentity", "NationalInstruments.TextCode.Text.TextCodeBookmarkManager"), "Accessors", (Int32)33554692)),
		};
	}
	/// <summary>
	/// PresentationTypes is stored as null here, whereas bd stores an empty string for the same
	/// key. DictionaryType is a plain string.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cf(ComposablePartDefinition @as)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.Shell.IProvidePresentationResources", "Metadata", StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("DictionaryType", "StudioWindow", "PresentationTypes", null, "ExportTypeIdentity", "NationalInstruments.Shell.IProvidePresentationResources"), "Accessors", (Int32)33554795)),
		};
	}
}
