/*
 * Builds MEF export definitions for composable parts. Each static method takes a
 * ComposablePartDefinition and assembles the data for one export: a contract name, a metadata
 * dictionary and an integer accessor value. It passes that data to
 * CachingStub0.CreateExportDefinition and returns the result as a one-element array. The methods
 * share no state and need no call order, and each call allocates its array and its directly built
 * dictionaries anew. The exports cover a document type with file-registration details, one
 * NonShared and two Shared type contracts, a tool window, three XML parser factory methods and two
 * nested-type plugin factories.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Returns the single export describing a document type. Its metadata dictionary uses a
	/// collection initializer, which calls Add once per pair, so a repeated key throws
	/// ArgumentException each time the method runs, not when the code is built. Values are stored
	/// as object, so the double, bool and enum entries are boxed and a consumer must unbox them as
	/// exactly those types.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avs(ComposablePartDefinition partDefinition)
	{
		// The capacity 35 equals the number of entries in the initializer, so the dictionary fills
		// without resizing; an added key without a larger capacity only costs one resize.
		// FileDescription and CommandLineArguments hold composite-format placeholders ({1} and
		// {0}) that nothing here fills in. The Uri attribute inside PaletteImage and the
		// PaletteImageResourcePath value are the same string, so moving that resource means
		// editing both. CreationDisallowedForModelDefinitionTypes is a string array so that it can
		// list several types.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName",
				"NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey",
				"Metadata",
				new Dictionary<string, object>(35)
				{
					{
						"Name",
						"比特文件"
					},
					{
						"MenuName",
						"比特文件"
					},
					{
						"ModelDefinitionType",
						"NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition"
					},
					{
						"RelativeImportance",
						0.475
					},
					{
						"FileAssociationIcon",
						""
					},
					{
						"FileExtension",
						".lvbitx"
					},
					{
						"FileExtensionName",
						""
					},
					{
						"FileDescription",
						"{1}"
					},
					{
						"DynamicFileTypeSupport",
						true
					},
					{
						"DefaultFileName",
						"函数"
					},
					{
						"Zipped",
						false
					},
					{
						"RegistersFileExtension",
						true
					},
					{
						"RegisterAsDefaultEditor",
						true
					},
					{
						"CommandLineArguments",
						"openDocument {0}"
					},
					{
						"AutoCreatesProject",
						false
					},
					{
						"CanEditInProject",
						true
					},
					{
						"CanEditInProjectAtReadiness",
						NationalInstruments.Core.CodeReadiness.Release
					},
					{
						"SmallImage",
						"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/FpgaBitfileExcluded_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAACOSURBVDhPpVNBDoAgDBuGh+Fz9KBHfYJXL37Hp+FKHIHpAbImzZplKRsDijFmTsvGoY7MoPMlBzLCwcWCymBe9ya36zxcrn3nZJ//GTV1jYdbcuqEdDBAtLauMILYQhLIdOIGYZAEMj3A6KD5DryIXiOpN3fgsFcIGLVuozzU/JQ/n0m6KCMz6LzA+BuJHr7BmjdMDjwZAAAAAElFTkSuQmCC]]></CachedImage>"
					},
					{
						"LargeImage",
						""
					},
					{
						"CreateNewSmallImage",
						""
					},
					{
						"CreateNewSmallImageResourcePath",
						null
					},
					{
						"CreateNewLargeImage",
						""
					},
					{
						"CreateNewLargeImageResourcePath",
						null
					},
					{
						"PaletteImage",
						"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/FpgaBitfile_40x40.xml\"><![CDATA[<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n\t<NineGridPathList>\r\n\t  <Paths>\r\n\t\t<NineGridPath Width=\"40\" Height=\"40\" X=\"0\" Y=\"0\" Color=\"#9A575757\" Data=\"F1 M 3.78137,19.0134L 4.68489,18.5136L 20.508,27.2168L 32.884,20.5199L 33.7813,21.0134L 20.508,28.2168L 3.78137,19.0134 Z M 3.78137,21.0466L 4.68489,20.5468L 20.508,29.25L 32.8839,22.5531L 33.7812,23.0466L 20.508,30.25L 3.78137,21.0466 Z \"/>\r\n\t\t<NineGridPath Width=\"40\" Height=\"40\" X=\"0\" Y=\"0\" Color=\"#FF575757\" Data=\"F1 M 4.03137,16.7664L 9.0313,14.0165L 15.7811,14.0166L 17.5311,15.5166L 19.2811,14.0166L 25.2813,14.0165L 34.0313,18.7664L 20.779,26.0032L 4.03137,16.7664 Z M 21.0313,11.0164L 17.5313,14.2632L 14.0313,11.0132L 21.0313,11.0164 Z M 11.0314,13.0164L 12.0314,12.0164L 13.7813,12.0164L 14.7814,13.0164L 11.0314,13.0164 Z M 23.0313,13.0164L 20.2814,13.0162L 21.2814,12.0162L 22.0313,12.0164L 23.0313,13.0164 Z \"/>\r\n\t\t<NineGridPath Width=\"40\" Height=\"40\" X=\"0\" Y=\"0\" Color=\"#FFC1FFB2\" Data=\"F1 M 27.4719,17.9716L 28.7188,18.6912L 20.0773,23.5742L 18.8289,22.8555L 19.8206,22.2952L 13.2773,18.6457L 13.9842,18.2556L 20.5175,21.9016L 21.7978,21.178L 16.6485,18.3002L 17.3558,17.9098L 22.4933,20.7847L 23.9274,19.9744L 19.828,17.6745L 20.5347,17.2844L 24.6233,19.5811L 25.9754,18.8173L 23.0323,17.1541L 23.7389,16.7637L 26.6668,18.4214L 26.4071,18.5732L 27.4719,17.9716 Z M 13.5979,17.645C 13.5979,17.9733 13.1565,18.2398 12.6127,18.2398C 12.0682,18.2398 11.6272,17.9733 11.6272,17.645C 11.6272,17.3167 12.0682,17.0502 12.6127,17.0502C 13.1565,17.0502 13.5979,17.3167 13.5979,17.645 Z M 15.863,17.9148C 15.3185,17.9148 14.8778,17.6482 14.8778,17.3199C 14.8778,16.9916 15.3185,16.7251 15.863,16.7251C 16.4068,16.7251 16.8482,16.9916 16.8482,17.3199C 16.8482,17.6482 16.4068,17.9148 15.863,17.9148 Z M 19.1134,17.2647C 18.5689,17.2647 18.1282,16.9981 18.1282,16.6699C 18.1282,16.3416 18.5689,16.075 19.1134,16.075C 19.6571,16.075 20.0985,16.3416 20.0985,16.6699C 20.0985,16.9981 19.6571,17.2647 19.1134,17.2647 Z M 22.3637,16.9396C 21.8193,16.9396 21.3785,16.6731 21.3785,16.3448C 21.3785,16.0165 21.8193,15.75 22.3637,15.75C 22.9075,15.75 23.3489,16.0165 23.3489,16.3448C 23.3489,16.6731 22.9075,16.9396 22.3637,16.9396 Z \"/>\r\n\t  </Paths>\r\n\t</NineGridPathList>\t\r\n  </Items>\r\n</NineGridDictionary>\r\n<!-- ORIGINAL XAML SNIPPET\r\n<Canvas xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\"  Width=\"40\" Height=\"40\" Clip=\"F1 M 0,0L 40,0L 40,40L 0,40L 0,0\">\r\n\t<Path x:Name=\"Path\" Width=\"29.9999\" Height=\"11.7364\" Canvas.Left=\"3.78137\" Canvas.Top=\"18.5136\" Stretch=\"Fill\" Fill=\"#9A575757\" Data=\"F1 M 3.78137,19.0134L 4.68489,18.5136L 20.508,27.2168L 32.884,20.5199L 33.7813,21.0134L 20.508,28.2168L 3.78137,19.0134 Z M 3.78137,21.0466L 4.68489,20.5468L 20.508,29.25L 32.8839,22.5531L 33.7812,23.0466L 20.508,30.25L 3.78137,21.0466 Z \"/>\r\n\t<Path x:Name=\"Path_0\" Width=\"29.9999\" Height=\"14.99\" Canvas.Left=\"4.03137\" Canvas.Top=\"11.0132\" Stretch=\"Fill\" Fill=\"#FF575757\" Data=\"F1 M 4.03137,16.7664L 9.0313,14.0165L 15.7811,14.0166L 17.5311,15.5166L 19.2811,14.0166L 25.2813,14.0165L 34.0313,18.7664L 20.779,26.0032L 4.03137,16.7664 Z M 21.0313,11.0164L 17.5313,14.2632L 14.0313,11.0132L 21.0313,11.0164 Z M 11.0314,13.0164L 12.0314,12.0164L 13.7813,12.0164L 14.7814,13.0164L 11.0314,13.0164 Z M 23.0313,13.0164L 20.2814,13.0162L 21.2814,12.0162L 22.0313,12.0164L 23.0313,13.0164 Z \"/>\r\n\t<Path x:Name=\"DSPD\" Width=\"17.0916\" Height=\"7.8242\" Canvas.Left=\"11.6272\" Canvas.Top=\"15.75\" Stretch=\"Fill\" Fill=\"#FFC1FFB2\" Data=\"F1 M 27.4719,17.9716L 28.7188,18.6912L 20.0773,23.5742L 18.8289,22.8555L 19.8206,22.2952L 13.2773,18.6457L 13.9842,18.2556L 20.5175,21.9016L 21.7978,21.178L 16.6485,18.3002L 17.3558,17.9098L 22.4933,20.7847L 23.9274,19.9744L 19.828,17.6745L 20.5347,17.2844L 24.6233,19.5811L 25.9754,18.8173L 23.0323,17.1541L 23.7389,16.7637L 26.6668,18.4214L 26.4071,18.5732L 27.4719,17.9716 Z M 13.5979,17.645C 13.5979,17.9733 13.1565,18.2398 12.6127,18.2398C 12.0682,18.2398 11.6272,17.9733 11.6272,17.645C 11.6272,17.3167 12.0682,17.0502 12.6127,17.0502C 13.1565,17.0502 13.5979,17.3167 13.5979,17.645 Z M 15.863,17.9148C 15.3185,17.9148 14.8778,17.6482 14.8778,17.3199C 14.8778,16.9916 15.3185,16.7251 15.863,16.7251C 16.4068,16.7251 16.8482,16.9916 16.8482,17.3199C 16.8482,17.6482 16.4068,17.9148 15.863,17.9148 Z M 19.1134,17.2647C 18.5689,17.2647 18.1282,16.9981 18.1282,16.6699C 18.1282,16.3416 18.5689,16.075 19.1134,16.075C 19.6571,16.075 20.0985,16.3416 20.0985,16.6699C 20.0985,16.9981 19.6571,17.2647 19.1134,17.2647 Z M 22.3637,16.9396C 21.8193,16.9396 21.3785,16.6731 21.3785,16.3448C 21.3785,16.0165 21.8193,15.75 22.3637,15.75C 22.9075,15.75 23.3489,16.0165 23.3489,16.3448C 23.3489,16.6731 22.9075,16.9396 22.3637,16.9396 Z \"/>\r\n</Canvas>\r\n-->]]></CachedImage>"
					},
					{
						"PaletteImageResourcePath",
						"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/FpgaBitfile_40x40.xml"
					},
					{
						"UserCreatable",
						false
					},
					{
						"UserAddable",
						NationalInstruments.Shell.UserAddableState.DefaultToUserCreatable
					},
					{
						"UserCreatableAtReadiness",
						NationalInstruments.Core.CodeReadiness.Release
					},
					{
						"CreateNewCommandParent",
						null
					},
					{
						"ProvidesOverlayHelp",
						false
					},
					{
						"Localizable",
						false
					},
					{
						"Targetable",
						false
					},
					{
						"SingleThreaded",
						false
					},
					{
						"CreationDisallowedForModelDefinitionTypes",
						new string[]
						{
							"ComponentDefinition"
						}
					},
					{
						"ExportTypeIdentity",
						"NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.FpgaBitfileDocumentType"
					}
				},
				"Accessors",
				33558297))
		};
	}
	
	/// <summary>
	/// Exports a contract whose ExportTypeIdentity metadata repeats the contract name, with
	/// CreationPolicy.NonShared. Under MEF rules that policy gives each importer its own new
	/// instance rather than one instance per container.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avt(ComposablePartDefinition partDefinition)
	{
		// The contract name and the ExportTypeIdentity value below are separate literals, so
		// renaming the contract means changing both to keep them equal.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName",
				"NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.FpgaBitfileDocument",
				"Metadata",
				StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.FpgaBitfileDocument",
					"System.ComponentModel.Composition.CreationPolicy",
					System.ComponentModel.Composition.CreationPolicy.NonShared),
				"Accessors",
				33558298))
		};
	}
	
	/// <summary>
	/// Same shape as avt but with CreationPolicy.Shared, which under MEF rules means one instance
	/// per container, handed to every importer of this contract.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avu(ComposablePartDefinition partDefinition)
	{
		// As in avt, the contract name and its ExportTypeIdentity are duplicated literals that
		// must change together.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName",
				"NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.ICompilationResultViewModelManager",
				"Metadata",
				StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.ICompilationResultViewModelManager",
					"System.ComponentModel.Composition.CreationPolicy",
					System.ComponentModel.Composition.CreationPolicy.Shared),
				"Accessors",
				33558302))
		};
	}
	
	/// <summary>
	/// Another Shared type export with the same two-entry metadata layout as avu; only the contract
	/// name and the accessor value differ.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avv(ComposablePartDefinition partDefinition)
	{
		// The contract name appears twice here, once as ContractName and once as
		// ExportTypeIdentity; keep the two equal.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName",
				"NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.ITimeViewModelFactory",
				"Metadata",
				StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity",
					"NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.ITimeViewModelFactory",
					"System.ComponentModel.Composition.CreationPolicy",
					System.ComponentModel.Composition.CreationPolicy.Shared),
				"Accessors",
				33558306))
		};
	}
	
	/// <summary>
	/// Describes a tool window export. It builds the metadata with explicit Add calls rather than
	/// an initializer, with the same effect: a duplicate key throws ArgumentException at the call.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avw(ComposablePartDefinition partDefinition)
	{
		// The array has length 1 and receives its only element just before return; returning
		// before that assignment would hand back an array holding null.
		ExportDefinition[] result = new ExportDefinition[1];
		// The capacity 13 matches the thirteen Add calls that follow, so no resize occurs while
		// filling.
		Dictionary<string, object> dictionary = new Dictionary<string, object>(13);
		// The identifier is stored as a string, not as a Guid value, so consumers receive text in
		// this braced format.
		dictionary.Add("UniqueID", "{217793b7-a7ab-4377-9fd5-ec5de41193fb}");
		// Name and MenuName carry the same literal; changing the displayed name means editing both
		// lines.
		dictionary.Add("Name", "定时冲突");
		dictionary.Add("MenuName", "定时冲突");
		// The small image is given by path here, unlike avs, which embeds the image content in its
		// metadata.
		dictionary.Add("SmallImagePath", "pack://application:,,,/NationalInstruments.Fpga;component/Resources/TimingViolation.png");
		dictionary.Add("LargeImagePath", "");
		// The creation time, creation mode and location entries are enum values, boxed as object
		// like every other value in this dictionary.
		dictionary.Add("DefaultCreationTime", NationalInstruments.Shell.ToolWindowCreationTime.UserRequested);
		dictionary.Add("DefaultCreationMode", NationalInstruments.Shell.ToolWindowCreationMode.Manual);
		dictionary.Add("DefaultLocation", NationalInstruments.Shell.ToolWindowLocation.Bottom);
		dictionary.Add("AssociatedDocumentType", "");
		// The literal 0.43 is a double, so a reader of Weight must unbox it as double; unboxing to
		// float or decimal throws InvalidCastException.
		dictionary.Add("Weight", 0.43);
		dictionary.Add("ForceOpenPinned", true);
		dictionary.Add("VisibleInApplicationMenu", NationalInstruments.Shell.VisibilityOption.Always);
		// This ExportTypeIdentity must match the contract name passed on the next line, which is
		// the same string.
		dictionary.Add("ExportTypeIdentity", "NationalInstruments.Shell.IToolWindowType");
		// The finished dictionary is passed as the Metadata value alongside the contract name and
		// the accessor value.
		result[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IToolWindowType", "Metadata", dictionary, "Accessors", 33558311));
		return result;
	}
	
	/// <summary>
	/// Registers a method, not a type, as an XML parser factory, so the export carries
	/// MemberTypes.Method. XmlLocalName and XmlNamespace are one-element string arrays, so each key
	/// can hold several names. In the identity string, '+' separates a nested type from the type
	/// that contains it, and the parenthesised part is the method's parameter type.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avx(ComposablePartDefinition partDefinition)
	{
		// Unlike the type exports above, this call adds a member-type entry besides the contract
		// name, metadata and accessor value.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d(
				"XmlLocalName",
				new string[]
				{
					"TopLevelComponentDependencyContent"
				},
				"XmlNamespace",
				new string[]
				{
					"http://www.ni.com/LabVIEW.FPGA"
				},
				"ExportTypeIdentity",
				"NationalInstruments.Restricted.Fpga.SourceModel.FpgaOpenSimulationDependencies+TopLevelComponentDependencyContent(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100708066))
		};
	}
	
	/// <summary>
	/// Exports a nested type under a plugin factory contract. Its metadata holds only
	/// ExportTypeIdentity, equal to the contract name.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avy(ComposablePartDefinition partDefinition)
	{
		// The member type is MemberTypes.NestedType, which marks the exported member as a type
		// declared inside another type.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "MembertType", System.Reflection.MemberTypes.NestedType, "Accessors", 33559420))
		};
	}
	
	/// <summary>
	/// Identical to avy except for the accessor value, so two exports share one contract. Under MEF
	/// cardinality rules, if both parts are in one container, an import expecting exactly one
	/// export of this contract fails, while ImportMany receives both.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avz(ComposablePartDefinition partDefinition)
	{
		// Only the final integer distinguishes this call from the one in avy.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "MembertType", System.Reflection.MemberTypes.NestedType, "Accessors", 33559422))
		};
	}
	
	/// <summary>
	/// A parser factory method like avx but for a different element local name in the same
	/// namespace. Its identity string nests the method's type two levels deep.
	/// </summary>
	internal static IEnumerable<ExportDefinition> awa(ComposablePartDefinition partDefinition)
	{
		// Namespace and local name are kept as separate array entries, so the same method could be
		// listed for further names by adding array elements.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d(
				"XmlLocalName",
				new string[]
				{
					"FpgaOpenTopVICache"
				},
				"XmlNamespace",
				new string[]
				{
					"http://www.ni.com/LabVIEW.FPGA"
				},
				"ExportTypeIdentity",
				"NationalInstruments.Restricted.Fpga.SourceModel.FpgaOpenTopVICacheServiceFactory+FpgaOpenTopVICacheService+FpgaOpenTopVICache(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100722004))
		};
	}
	
	/// <summary>
	/// A parser factory method whose identity path extends awa's by one more nested type, naming a
	/// class declared inside the one that awa's method belongs to.
	/// </summary>
	internal static IEnumerable<ExportDefinition> awb(ComposablePartDefinition partDefinition)
	{
		// Apart from the local name, the identity string and the accessor value, this call has the
		// same structure as awa's.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d(
				"XmlLocalName",
				new string[]
				{
					"FpgaOpenTopVICacheParameterInfo"
				},
				"XmlNamespace",
				new string[]
				{
					"http://www.ni.com/LabVIEW.FPGA"
				},
				"ExportTypeIdentity",
				"NationalInstruments.Restricted.Fpga.SourceModel.FpgaOpenTopVICacheServiceFactory+FpgaOpenTopVICacheService+FpgaOpenTopVICache+FpgaOpenTopVICacheParameterInfo(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100722402))
		};
	}
}
