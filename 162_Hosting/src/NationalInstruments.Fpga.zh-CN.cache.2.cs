/*
 * Supplies ready-made MEF export definitions, one set per static method. Each method takes the
 * ComposablePartDefinition that owns the exports and returns a new one-element ExportDefinition
 * array, whose element comes from CachingStub0.CreateExportDefinition. The arguments for that call
 * alternate between key strings and values: a contract name, a metadata set and an "Accessors"
 * integer. Most methods build these in one nested expression, while amc and amf fill a Dictionary
 * entry by entry because their document-type metadata is large. The methods share no state and
 * need no call order, but some are tied together by matching strings, such as the model definition
 * types that amd and ame bind envoy factories to, which equal the ModelDefinitionType entries in
 * amc and amf.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Declares one export under the batch rule factory contract. Its metadata names the
	/// VirtualInstrument definition type under SupportedDefinitionTypes and repeats the contract
	/// name as ExportTypeIdentity, the key MEF compares with an import's required type identity.
	/// The outer call passes three key/value pairs and the inner metadata call passes two.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aly(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// A new array is built on every call, so a caller can keep or change the result without
		// affecting later calls; every method in this class follows this pattern.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.BatchRuleFactory", "Metadata", global::StandardDictionaryGeneratorStub.c("SupportedDefinitionTypes", "NationalInstruments.VI.SourceModel.VirtualInstrument", "ExportTypeIdentity", "NationalInstruments.SourceModel.BatchRuleFactory"), "Accessors", ((object)(((global::System.Int32)(33555782U))))))
		};
	}

	/// <summary>
	/// Declares a persistence parser factory method for elements whose XML local name is
	/// SemaphoreAcquire in the FPGA XML namespace. Unlike the type-level exports, this entry
	/// carries MembertType set to MemberTypes.Method, and its ExportTypeIdentity is a method
	/// signature whose single parameter is an IElementCreateInfo. XmlLocalName and XmlNamespace are
	/// passed as one-element string arrays rather than plain strings, the same shape every parser
	/// export in this class uses.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> alz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The outer call carries four pairs here because MembertType sits beside Metadata instead
		// of inside it. The Accessors literal is unsigned but below Int32.MaxValue, so the cast to
		// Int32 keeps its value unchanged.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[]
			{
				"SemaphoreAcquire"
			}, "XmlNamespace", new global::System.String[]
			{
				"http://www.ni.com/LabVIEW.FPGA"
			}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.SemaphoreAcquire(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", ((object)(global::System.Reflection.MemberTypes.Method)), "Accessors", ((object)(((global::System.Int32)(100674695U))))))
		};
	}

	/// <summary>
	/// Has the same shape as alz, for the SemaphoreCreate element; only the local name, the method
	/// named in ExportTypeIdentity and the Accessors number differ.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ama(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Accessors is written here as a bare Int32 cast, without the explicit object cast used in
		// alz; either way the argument holds the same Int32 value.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[]
			{
				"SemaphoreCreate"
			}, "XmlNamespace", new global::System.String[]
			{
				"http://www.ni.com/LabVIEW.FPGA"
			}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.SemaphoreCreate(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", ((object)(global::System.Reflection.MemberTypes.Method)), "Accessors", (global::System.Int32)100674709))
		};
	}

	/// <summary>
	/// Has the same shape as alz and ama, for the SemaphoreRelease element, with its own method
	/// signature and Accessors number.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[]
			{
				"SemaphoreRelease"
			}, "XmlNamespace", new global::System.String[]
			{
				"http://www.ni.com/LabVIEW.FPGA"
			}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.SemaphoreRelease(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", ((object)(global::System.Reflection.MemberTypes.Method)), "Accessors", (global::System.Int32)100674718))
		};
	}

	/// <summary>
	/// Describes a protected CDL document type under the ExportDocumentAndFileTypeKey contract. The
	/// metadata is a Dictionary filled entry by entry and then passed, with the contract name and
	/// Accessors value, to the same creation call the other methods use. Compared with amf, which
	/// shares the CDL name and the .gcdl extension, this entry is zipped, is neither user creatable
	/// nor localizable, does not auto-create a project and lists one command-line verb.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The result array has exactly one slot. @do is a second reference to that same array and
		// @if is the fixed index 0, so the store near the end fills by[0], and by is the array
		// that gets returned.
		global::System.ComponentModel.Composition.Primitives.ExportDefinition[] by = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1U];
		global::System.ComponentModel.Composition.Primitives.ExportDefinition[] @do = by;
		global::System.Int32 @if = 0;
		// @in, @is, on and @or are set before the dictionary is built and are only read in the
		// final call, so the Add calls in between cannot change them.
		global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @in = @as;
		global::System.String @is = "ContractName";
		global::System.String on = "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey";
		global::System.String @or = "Metadata";
		// Capacity 34 equals the number of Add calls that follow, so the dictionary never resizes
		// while it is filled. Dictionary.Add throws ArgumentException on a repeated key, so each
		// metadata key may appear only once, and adding a key leaves the count one above this
		// capacity.
		global::System.Collections.Generic.Dictionary<System.String, System.Object> @add = new global::System.Collections.Generic.Dictionary<global::System.String, global::System.Object>(34);
		@add.Add("Name", ((object)("CDL")));
		@add.Add("MenuName", ((object)("CDL (_D)")));
		@add.Add("ModelDefinitionType", ((object)("ProtectedClockDrivenLogic")));
		// RelativeImportance is a double: 0.191 here against 0.19 in amf, so a numeric comparison
		// puts this protected entry 0.001 above the unprotected one.
		@add.Add("RelativeImportance", ((object)(0.191)));
		@add.Add("FileAssociationIcon", ((object)("Icons/NationalInstruments.LabVIEW.ProtectedSCL.ico")));
		@add.Add("FileExtension", ((object)(".gcdl")));
		@add.Add("FileExtensionName", ((object)("")));
		// FileDescription has two composite-format placeholders, {0} and {1}; passed to
		// String.Format, it needs at least two arguments or a FormatException is thrown.
		@add.Add("FileDescription", ((object)("{0} for {1}")));
		@add.Add("DynamicFileTypeSupport", ((object)(((global::System.Boolean)(false)))));
		// The default file name is the Chinese word for "function", in keeping with the zh-CN
		// resource set this class belongs to; amf uses the same value.
		@add.Add("DefaultFileName", ((object)("函数")));
		@add.Add("Zipped", ((object)(((global::System.Boolean)(true)))));
		@add.Add("RegistersFileExtension", ((object)(((global::System.Boolean)(true)))));
		@add.Add("RegisterAsDefaultEditor", ((object)(((global::System.Boolean)(true)))));
		// Holds one verb with a {0} placeholder, where amf lists two verbs in a single
		// comma-separated string.
		@add.Add("CommandLineArguments", ((object)("openCdl {0}")));
		@add.Add("AutoCreatesProject", ((object)(((global::System.Boolean)(false)))));
		@add.Add("CanEditInProject", ((object)(((global::System.Boolean)(true)))));
		// The enum casts keep the boxed value typed as CodeReadiness rather than Int32, so a check
		// such as "is CodeReadiness" on the stored value succeeds; UserAddable below is treated
		// the same way with UserAddableState.
		@add.Add("CanEditInProjectAtReadiness", ((object)(((global::NationalInstruments.Core.CodeReadiness)(0)))));
		// Each image entry is a serialized CachedImage XML string that holds the resource URI as
		// an attribute and the inline data in a CDATA section; the small and large entries point
		// to separate resources.
		@add.Add("SmallImage", ((object)("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/bp_protected_scl_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAACCSURBVDhPY/j//z9DVn4FkPoPZmPD+OSZGCgEjCBTKAFgF2QXVOI1BZ/8wHsBbAAuJ06d0M4IovHJs0DZRAGYgcgAxQB8NoLkgOILgMx4iAjDQqBYAqmBCNK8EIrBBpEcCyBbQRjKJc4AmNewAUZQOoeycYYBSBxXTNAvIdHIBQwMAKmrZ/AAZrEyAAAAAElFTkSuQmCC]]></CachedImage>")));
		@add.Add("LargeImage", ((object)("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/bp_protected_scl_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADsSURBVFhHY/z//z8DOqioaQQLdrTUM4IFCABS1SMDJig9YGDUAVjTAD3B4IwCUKqGpWxiAKnqkcFoIhzNBYMzBIhJ0cjlPqnqkcFoImSB0jgBJUFNjPrRKKCHAz4CcSOEiQlo7YCPTByCvtwagQ7NSy79h+IDQCwAlae5AyZwKjg0A2mQhYFQDGJvAGIwoLUDDgCxPRA31MbobQBhEBsqBgY0dQAwS4IcwAC1GAbAYjBAj0SIAoCO+QBlggG8ICK1RUOqelyApiEASvUwGhkjy9E9CtABTRskMF/iAsD0wDjgITDqgAFulDIwAACc5WxJ7p4I2gAAAABJRU5ErkJggg==]]></CachedImage>")));
		// The create-new and palette image keys are present with empty strings and their
		// resource-path keys with null, whereas amf fills the same keys with image XML and pack
		// URIs.
		@add.Add("CreateNewSmallImage", ((object)("")));
		// A null value is accepted because the dictionary's value type is object; the key is still
		// stored and shows up in the metadata.
		@add.Add("CreateNewSmallImageResourcePath", null);
		@add.Add("CreateNewLargeImage", ((object)("")));
		@add.Add("CreateNewLargeImageResourcePath", null);
		@add.Add("PaletteImage", ((object)("")));
		@add.Add("PaletteImageResourcePath", null);
		// UserCreatable is false here and true in amf; UserCreatableAtReadiness is still set, so
		// both keys exist in both document types.
		@add.Add("UserCreatable", ((object)(((global::System.Boolean)(false)))));
		@add.Add("UserAddable", ((object)(((global::NationalInstruments.Shell.UserAddableState)(0)))));
		@add.Add("UserCreatableAtReadiness", ((object)(((global::NationalInstruments.Core.CodeReadiness)(0)))));
		@add.Add("CreateNewCommandParent", null);
		@add.Add("ProvidesOverlayHelp", ((object)(((global::System.Boolean)(false)))));
		@add.Add("Localizable", ((object)(((global::System.Boolean)(false)))));
		@add.Add("Targetable", ((object)(((global::System.Boolean)(true)))));
		@add.Add("SingleThreaded", ((object)(((global::System.Boolean)(false)))));
		// ExportTypeIdentity names the concrete document type class instead of repeating the
		// contract name, unlike aly and the envoy factory exports, where the two strings are
		// equal.
		@add.Add("ExportTypeIdentity", ((object)("NationalInstruments.Restricted.Fpga.SourceModel.ProtectedCdlDiagramDocumentType")));
		// The filled dictionary itself becomes the Metadata value, and the created
		// ExportDefinition goes into by[0] through the @do alias.
		@do[@if] = global::CachingStub0.CreateExportDefinition(@in, global::StandardDictionaryGeneratorStub.d(@is, on, @or, @add, "Accessors", ((object)(((global::System.Int32)(33555788U))))));
		return by;
	}

	/// <summary>
	/// Registers an envoy service factory for the ProtectedClockDrivenLogic model definition type,
	/// the same string amc stores as ModelDefinitionType. ProvidedInterface lists two elements; the
	/// second holds two interface names joined by a comma inside one string, so the array still has
	/// only two elements.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amd(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", global::StandardDictionaryGeneratorStub.d("ProvidedInterface", new global::System.String[]
			{
				"NationalInstruments.SourceModel.Envoys.IInitializeEnvoy",
				"NationalInstruments.SourceModel.Envoys.IProtectedDocument,NationalInstruments.SourceModel.Envoys.ILockDocument"
			}, "BindsToModelDefinitionType", new global::System.String[]
			{
				"ProtectedClockDrivenLogic"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", ((object)(((global::System.Int32)(33555790U))))))
		};
	}

	/// <summary>
	/// The counterpart of amd for the unprotected type: it binds to the fully qualified
	/// ClockDrivenLogic name that amf stores as ModelDefinitionType and provides only the protected
	/// file service interface.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ame(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", global::StandardDictionaryGeneratorStub.d("ProvidedInterface", new global::System.String[]
			{
				"NationalInstruments.SourceModel.Envoys.IProtectedFileService"
			}, "BindsToModelDefinitionType", new global::System.String[]
			{
				"NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", ((object)(((global::System.Int32)(33555791U))))))
		};
	}

	/// <summary>
	/// Builds the unprotected CDL document-type export the same way amc does, from a hand-filled
	/// dictionary placed in a one-slot array. Beyond amc's settings, it fills the create-new and
	/// palette images with their resource paths, marks the type user creatable, localizable and
	/// able to auto-create a project, and adds three keys amc lacks: the allowed and disallowed
	/// creation model definition types and AllowableAsTypeFriend.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amf(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		global::System.ComponentModel.Composition.Primitives.ExportDefinition[] by = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1U];
		global::System.ComponentModel.Composition.Primitives.ExportDefinition[] @do = by;
		global::System.Int32 @if = 0;
		global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @in = @as;
		global::System.String @is = "ContractName";
		global::System.String on = "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey";
		global::System.String @or = "Metadata";
		// Capacity 37 equals 33 direct Add calls plus four later ones, two of them made through
		// the @and and bag aliases.
		global::System.Collections.Generic.Dictionary<System.String, System.Object> @add = new global::System.Collections.Generic.Dictionary<global::System.String, global::System.Object>(37);
		@add.Add("Name", ((object)("CDL")));
		@add.Add("MenuName", ((object)("CDL (_D)")));
		@add.Add("ModelDefinitionType", ((object)("NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic")));
		@add.Add("RelativeImportance", ((object)(0.19)));
		@add.Add("FileAssociationIcon", ((object)("Icons/NationalInstruments.LabVIEW.SCL.ico")));
		@add.Add("FileExtension", ((object)(".gcdl")));
		@add.Add("FileExtensionName", ((object)("")));
		@add.Add("FileDescription", ((object)("{0} for {1}")));
		@add.Add("DynamicFileTypeSupport", ((object)(((global::System.Boolean)(false)))));
		@add.Add("DefaultFileName", ((object)("函数")));
		// Zipped is false here and true in amc, even though both types share the .gcdl extension.
		@add.Add("Zipped", ((object)(((global::System.Boolean)(false)))));
		@add.Add("RegistersFileExtension", ((object)(((global::System.Boolean)(true)))));
		@add.Add("RegisterAsDefaultEditor", ((object)(((global::System.Boolean)(true)))));
		// Two verbs, each with the {0} placeholder, separated by a comma inside one string value.
		@add.Add("CommandLineArguments", ((object)("openCdl {0}, openDocument {0}")));
		@add.Add("AutoCreatesProject", ((object)(((global::System.Boolean)(true)))));
		@add.Add("CanEditInProject", ((object)(((global::System.Boolean)(true)))));
		@add.Add("CanEditInProjectAtReadiness", ((object)(((global::NationalInstruments.Core.CodeReadiness)(0)))));
		@add.Add("SmallImage", ((object)("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/bp_scl_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAABfSURBVDhPY/j//z9DVn4FkPoPZmPD+OSZGCgEjCBTKAFgF2QXVOI1BZ/8wHsBbAAuJ06d0M4IovHJU+wFFANAJsJsxQawyVPXBeQAig1gwZdIiElgFLuAOnmBfMDAAABXwFTaK5ZYMgAAAABJRU5ErkJggg==]]></CachedImage>")));
		@add.Add("LargeImage", ((object)("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/bp_scl_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAB4SURBVFhHY/z//z8DOqioaQQLdrTUM4IFCABS1SMDJig9YGDUAVjTAD3B4IwCUKqGpWxiAKnqkcFoIhzNBYMzBIhJ0cjlPqnqkcFoImSB0jgBJUFNjPrRKBh1wKgDRh0AL4hIbdFQqh5WYI1GwWiDZNQBA+wABgYA/mc56YcdeB0AAAAASUVORK5CYII=]]></CachedImage>")));
		@add.Add("CreateNewSmallImage", ((object)("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/NewScl_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAABQSURBVDhPYwCBrPyK/2AGDoBPnglKDzAY2l5gBBG4nDhtYgdBeYq9gGIAyESYrdgANnnquoAcQLEBLPgSCTEJjGIXMP7/j9cSgoBCFzAwAAA/UyIGaXe1dAAAAABJRU5ErkJggg==]]></CachedImage>")));
		@add.Add("CreateNewSmallImageResourcePath", ((object)("pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/NewScl_16x16.png")));
		@add.Add("CreateNewLargeImage", ((object)("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/NewScl_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxMAAAsTAQCanBgAAAGaSURBVFhH7ZU9TsNAEIU3ETRUUNKFjg6LC0BuEMQBECegpKCIU1BQcgM4AIIbOCdAoUsHHWVcRUhIwHv2LjLWrCc/XllI/qTRzO7antmZ2bXxMXqYxNYMStdqiTOrgyIGgN1vQ/WsDkrH6gw4PIZ6g/QgCaTvxsPTaAxdO+UM0BkdD7NRrjnmfBCkDFxABtlEzhPkdv5MZbh+AIkgzJJEenMd71hbpctuhySQb4y526JzwnGydTigHEFe4GAPcyzPHR8okfXN5VXMIFVCZMAgwA4CmMHsw57kszJSD/DjruGoo8/3KW3XGwzO67wAM5FomSgHwA8ztaNsBA3n55u7+7SldGuoQfwpgQOl4Iuzj+n45GuePsKm83sIs6DCElhTxfsggnhF3enUHUmSQla9nMTTUXUV0zkbrsiqzon4rjcA3Hz8GS10lNahKgPkt9u1ui5T9yJaAMGpjBrHh7djbUhZWjgDbQnqQMrShtUqvhS7ILV1H42XYOkAuKOqXWnrZf5fBupGbcJ1z79b95WlvQfaJmw8gIYx5gcAp5LnE3no9AAAAABJRU5ErkJggg==]]></CachedImage>")));
		@add.Add("CreateNewLargeImageResourcePath", ((object)("pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/NewScl_32x32.png")));
		// The palette image's CDATA section holds a 40 by 40 nine-grid vector description instead
		// of bitmap data, and it starts with a byte-order-mark character.
		@add.Add("PaletteImage", ((object)("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/NewSCL_40x40.xml\"><![CDATA[\uFEFF<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"40\" Width=\"40\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M27.5,33.5L27.5,24.5L25.5,24.5L25.5,33.5L15.5,33.5L15.5,24.5L13.5,24.5L13.5,33.5L7.5,33.5L7.5,29.5L9.5,29.5L9.5,20.5L19.5,20.5L19.5,29.5L21.5,29.5L21.5,20.5L31.5,20.5L31.5,29.5L33.5,29.5L33.5,33.5 L27.5,33.5z\"/>\r\n        <NineGridPath Color=\"#FFFFFFFF\" Data=\"F1 M31,21v9h2v3h-5v-9h-3v9h-9v-9h-3v9H8v-3h2v-9h9v9h3v-9H31 M32,20h-1h-9h-1v1v8h-1v-8v-1h-1h-9H9v1    v8H8H7v1v3v1h1h5h1v-1v-8h1v8v1h1h9h1v-1v-8h1v8v1h1h5h1v-1v-3v-1h-1h-1v-8V20L32,20z\"/>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M9.5,15.5 h3v5h-3v-5z\"/>\r\n        <NineGridPath Color=\"#FFFFFFFF\" Data=\"F1 M12,16v4h-2v-4H12 M13,15h-1h-2H9v1v4v1h1h2h1v-1v-4V15L13,15z\"/>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M9.5,9.5 h3v5h-3v-5z\"/>\r\n        <NineGridPath Color=\"#FFFFFFFF\" Data=\"F1 M12,10v4h-2v-4H12 M13,9h-1h-2H9v1v4v1h1h2h1v-1v-4V9L13,9z\"/>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M21.5,15.5 h3v5h-3v-5z\"/>\r\n        <NineGridPath Color=\"#FFFFFFFF\" Data=\"F1 M24,16v4h-2v-4H24 M25,15h-1h-2h-1v1v4v1h1h2h1v-1v-4V15L25,15z\"/>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M21.5,9.5 h3v5h-3v-5z\"/>\r\n        <NineGridPath Color=\"#FFFFFFFF\" Data=\"F1 M24,10v4h-2v-4H24 M25,9h-1h-2h-1v1v4v1h1h2h1v-1v-4V9L25,9z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>")));
		@add.Add("PaletteImageResourcePath", ((object)("pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/SclDocument/NewSCL_40x40.xml")));
		@add.Add("UserCreatable", ((object)(((global::System.Boolean)(true)))));
		@add.Add("UserAddable", ((object)(((global::NationalInstruments.Shell.UserAddableState)(0)))));
		@add.Add("UserCreatableAtReadiness", ((object)(((global::NationalInstruments.Core.CodeReadiness)(0)))));
		@add.Add("CreateNewCommandParent", null);
		@add.Add("ProvidesOverlayHelp", ((object)(((global::System.Boolean)(false)))));
		@add.Add("Localizable", ((object)(((global::System.Boolean)(true)))));
		@add.Add("Targetable", ((object)(((global::System.Boolean)(true)))));
		@add.Add("SingleThreaded", ((object)(((global::System.Boolean)(false)))));
		// @and refers to the same dictionary as @add, not a copy, so this Add lands among the
		// other entries. The value is a one-element string array stored as object, so a reader has
		// to cast it back to string[].
		global::System.Collections.Generic.Dictionary<global::System.String, global::System.Object> @and = @add;
		global::System.String bae = "CreationAllowedForModelDefinitionTypes";
		global::System.String[] baf = new global::System.String[1];
		baf[0U] = "NationalInstruments.MocCommon.Modeling.TypeDefinition";
		@and.Add(bae, ((object)(baf)));
		// AllowableAsTypeFriend appears only in this document type; amc does not set it.
		@add.Add("AllowableAsTypeFriend", ((object)(((global::System.Boolean)(true)))));
		// bag is another alias of @add. The disallowed list names the project model definition
		// type in the braced namespace-plus-local-name form that XName uses, while the allowed
		// list uses a dotted type name.
		global::System.Collections.Generic.Dictionary<global::System.String, global::System.Object> bag = @add;
		global::System.String bah = "CreationDisallowedForModelDefinitionTypes";
		global::System.String[] bai = new global::System.String[1];
		bai[0U] = "{http://www.ni.com/PlatformFramework}Project";
		bag.Add(bah, ((object)(bai)));
		// ExportTypeIdentity is added last, bringing the entry count to the 37 reserved above.
		@add.Add("ExportTypeIdentity", ((object)("NationalInstruments.Restricted.Fpga.SourceModel.CdlDiagramDocumentType")));
		// Same final step as in amc: the dictionary becomes the Metadata value, and the result
		// fills the only slot of the returned array.
		@do[@if] = global::CachingStub0.CreateExportDefinition(@in, global::StandardDictionaryGeneratorStub.d(@is, on, @or, @add, "Accessors", ((object)(((global::System.Int32)(33555792U))))));
		return by;
	}

	/// <summary>
	/// A parser factory method export for the DramRequestData element, with the same shape as alz:
	/// one-element name and namespace arrays, a method signature identity and MemberTypes.Method.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[]
			{
				"DramRequestData"
			}, "XmlNamespace", new global::System.String[]
			{
				"http://www.ni.com/LabVIEW.FPGA"
			}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.DramRequestData(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", ((object)(global::System.Reflection.MemberTypes.Method)), "Accessors", (global::System.Int32)100674745))
		};
	}

	/// <summary>
	/// A parser factory method export for the DramRetrieveData element, identical in structure to
	/// amg apart from the name, signature and Accessors number.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[]
			{
				"DramRetrieveData"
			}, "XmlNamespace", new global::System.String[]
			{
				"http://www.ni.com/LabVIEW.FPGA"
			}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.DramRetrieveData(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", ((object)(global::System.Reflection.MemberTypes.Method)), "Accessors", (global::System.Int32)100674752))
		};
	}

	/// <summary>
	/// A parser factory method export for the DramWrite element, following the same pattern as amg
	/// and amh.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ami(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[]
			{
				"DramWrite"
			}, "XmlNamespace", new global::System.String[]
			{
				"http://www.ni.com/LabVIEW.FPGA"
			}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.DramWrite(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", ((object)(global::System.Reflection.MemberTypes.Method)), "Accessors", (global::System.Int32)100674761))
		};
	}

	/// <summary>
	/// Exports the contract for providing FPGA project-open information. Its only metadata entry is
	/// ExportTypeIdentity, equal to the contract name, so the inner call receives just one pair.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.SourceModel.IProvideFpgaOpenProjectInfo", "Metadata", global::StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.IProvideFpgaOpenProjectInfo"), "Accessors", ((object)(((global::System.Int32)(33555798U))))))
		};
	}

	/// <summary>
	/// Same shape as amj, for the ICacheRioSessionDataType contract: a single metadata pair whose
	/// identity string equals the contract name.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.DataTypes.ICacheRioSessionDataType", "Metadata", global::StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.DataTypes.ICacheRioSessionDataType"), "Accessors", ((object)(((global::System.Int32)(33555801U))))))
		};
	}

	/// <summary>
	/// Declares a namespace schema for the same FPGA XML namespace that the parser exports here
	/// register their element names under, along with a SchemaVersion string. The creation policy
	/// key is MEF's own metadata name, and Shared is MEF's policy of one part instance per
	/// container, shared by every importer.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aml(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", global::StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/LabVIEW.FPGA", "SchemaVersion", "6.1.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", ((object)(global::System.ComponentModel.Composition.CreationPolicy.Shared))), "Accessors", ((object)(((global::System.Int32)(33555803U))))))
		};
	}

	/// <summary>
	/// Registers an envoy service factory that provides IInitializeEnvoy for the VirtualInstrument
	/// model definition type named in BindsToModelDefinitionType; both lists are one-element string
	/// arrays.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amm(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", global::StandardDictionaryGeneratorStub.d("ProvidedInterface", new global::System.String[]
			{
				"NationalInstruments.SourceModel.Envoys.IInitializeEnvoy"
			}, "BindsToModelDefinitionType", new global::System.String[]
			{
				"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", ((object)(((global::System.Int32)(33555804U))))))
		};
	}

	/// <summary>
	/// Exports a literal factory with a double Weight of 0.2 and the Shared creation policy, so one
	/// instance serves all importers within a container.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amn(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.SourceModel.ILiteralFactory", "Metadata", global::StandardDictionaryGeneratorStub.d("Weight", ((object)(0.2)), "ExportTypeIdentity", "NationalInstruments.MocCommon.SourceModel.ILiteralFactory", "System.ComponentModel.Composition.CreationPolicy", ((object)(global::System.ComponentModel.Composition.CreationPolicy.Shared))), "Accessors", ((object)(((global::System.Int32)(33555806U))))))
		};
	}

	/// <summary>
	/// The last parser factory method export in this class, for the SclRemoteCall element, built
	/// the same way as the semaphore and DRAM parser exports.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> amo(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			global::CachingStub0.CreateExportDefinition(@as, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[]
			{
				"SclRemoteCall"
			}, "XmlNamespace", new global::System.String[]
			{
				"http://www.ni.com/LabVIEW.FPGA"
			}, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.SclRemoteCall(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", ((object)(global::System.Reflection.MemberTypes.Method)), "Accessors", (global::System.Int32)100674853))
		};
	}
}
