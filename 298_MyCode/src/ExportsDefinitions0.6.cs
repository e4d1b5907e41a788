/*
 * Builds export definitions for the composition framework in System.ComponentModel.Composition,
 * one set per part. Each method takes a ComposablePartDefinition and returns an array holding
 * exactly one ExportDefinition made by CachingStub0.CreateExportDefinition. The methods share no
 * state and can be called in any order. Each passes a contract name, a metadata set and an integer
 * Accessors value as alternating key and value arguments. The exports describe a bitfile document
 * type and its document, a compilation-result manager, a time view model factory, a tool window,
 * XML parser factory methods and two decomposition plugin factories.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using NationalInstruments.Core;
using NationalInstruments.Shell;

internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Describes the bitfile document type: its file extension, menu text, images, editing flags
	/// and creation limits. It fills the metadata one key at a time instead of in a single call,
	/// because the set holds 35 entries, including an array value. The part definition is passed
	/// through unchanged to the export.
	/// </summary>
	internal static IEnumerable <ExportDefinition> avs ( ComposablePartDefinition partDefinition) {
		// The array has one slot, and index stays 0, so the method always returns exactly one
		// export; result and exports are the same array under two names.
		ExportDefinition[] result = new ExportDefinition[1];
		ExportDefinition[] exports = result;
		int index = 0;
		ComposablePartDefinition definition = partDefinition;
		string contractNameKey = "ContractName";
		string contractName = "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey";
		string metadataKey = "Metadata";
		// The capacity of 35 matches the entries added below: 33 in the block of Add calls, plus
		// the disallowed-types array and ExportTypeIdentity. Dictionary.Add throws
		// ArgumentException on a repeated key, so adding a key that is already present fails at
		// run time instead of overwriting.
		Dictionary<string, object> metadata = new Dictionary<string, object>(35);
		metadata.Add("Name", "Bitfile");
		metadata.Add("MenuName", "Bitfile");
		metadata.Add("ModelDefinitionType", "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition");
		metadata.Add("RelativeImportance", 0.475d);
		// Keys with no value are still added, holding string.Empty, so the full key set is present
		// in the metadata.
		metadata.Add("FileAssociationIcon", string.Empty);
		metadata.Add("FileExtension", ".lvbitx");
		metadata.Add("FileExtensionName", string.Empty);
		// The description is a composite-format placeholder rather than literal text, so something
		// else must supply the argument at index 1.
		metadata.Add("FileDescription", "{1}");
		metadata.Add("DynamicFileTypeSupport", true);
		metadata.Add("DefaultFileName", "Function");
		metadata.Add("Zipped", false);
		metadata.Add("RegistersFileExtension", true);
		metadata.Add("RegisterAsDefaultEditor", true);
		// The {0} placeholder in the command-line template is a slot for a value supplied later,
		// such as a document path.
		metadata.Add("CommandLineArguments", "openDocument {0}");
		metadata.Add("AutoCreatesProject", false);
		metadata.Add("CanEditInProject", true);
		// default(CodeReadiness) is the enum's zero value, whichever member that names; the same
		// holds for UserAddable and UserCreatableAtReadiness below.
		metadata.Add("CanEditInProjectAtReadiness", default(CodeReadiness));
		// The value is an XML CachedImage element whose Uri attribute names a packaged resource
		// and whose CDATA section carries the image data inline. The value is stored as one
		// string, and nothing here parses it.
		metadata.Add("SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/FpgaBitfileExcluded_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAACOSURBVDhPpVNBDoAgDBuGh+Fz9KBHfYJXL37Hp+FKHIHpAbImzZplKRsDijFmTsvGoY7MoPMlBzLCwcWCymBe9ya36zxcrn3nZJ//GTV1jYdbcuqEdDBAtLauMILYQhLIdOIGYZAEMj3A6KD5DryIXiOpN3fgsFcIGLVuozzU/JQ/n0m6KCMz6LzA+BuJHr7BmjdMDjwZAAAAAElFTkSuQmCC]]></CachedImage>");
		metadata.Add("LargeImage", string.Empty);
		metadata.Add("CreateNewSmallImage", string.Empty);
		// Dictionary values may be null, so these resource-path keys exist with a null value,
		// unlike the image keys beside them, which hold empty strings.
		metadata.Add("CreateNewSmallImageResourcePath", null);
		metadata.Add("CreateNewLargeImage", string.Empty);
		metadata.Add("CreateNewLargeImageResourcePath", null);
		// Here the CDATA section holds XML vector markup instead of encoded bitmap data, so the
		// palette image carries its drawing inline. Its Uri is repeated as the separate
		// resource-path value on the next line.
		metadata.Add("PaletteImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/FpgaBitfile_40x40.xml\"><![CDATA[<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n\t<NineGridPathList>\r\n\t  <Paths>\r\n\t\t<NineGridPath Width=\"40\" Height=\"40\" X=\"0\" Y=\"0\" Color=\"#9A575757\" Data=\"F1 M 3.78137,19.0134L 4.68489,18.5136L 20.508,27.2168L 32.884,20.5199L 33.7813,21.0134L 20.508,28.2168L 3.78137,19.0134 Z M 3.78137,21.0466L 4.68489,20.5468L 20.508,29.25L 32.8839,22.5531L 33.7812,23.0466L 20.508,30.25L 3.78137,21.0466 Z \"/>\r\n\t\t<NineGridPath Width=\"40\" Height=\"40\" X=\"0\" Y=\"0\" Color=\"#FF575757\" Data=\"F1 M 4.03137,16.7664L 9.0313,14.0165L 15.7811,14.0166L 17.5311,15.5166L 19.2811,14.0166L 25.2813,14.0165L 34.0313,18.7664L 20.779,26.0032L 4.03137,16.7664 Z M 21.0313,11.0164L 17.5313,14.2632L 14.0313,11.0132L 21.0313,11.0164 Z M 11.0314,13.0164L 12.0314,12.0164L 13.7813,12.0164L 14.7814,13.0164L 11.0314,13.0164 Z M 23.0313,13.0164L 20.2814,13.0162L 21.2814,12.0162L 22.0313,12.0164L 23.0313,13.0164 Z \"/>\r\n\t\t<NineGridPath Width=\"40\" Height=\"40\" X=\"0\" Y=\"0\" Color=\"#FFC1FFB2\" Data=\"F1 M 27.4719,17.9716L 28.7188,18.6912L 20.0773,23.5742L 18.8289,22.8555L 19.8206,22.2952L 13.2773,18.6457L 13.9842,18.2556L 20.5175,21.9016L 21.7978,21.178L 16.6485,18.3002L 17.3558,17.9098L 22.4933,20.7847L 23.9274,19.9744L 19.828,17.6745L 20.5347,17.2844L 24.6233,19.5811L 25.9754,18.8173L 23.0323,17.1541L 23.7389,16.7637L 26.6668,18.4214L 26.4071,18.5732L 27.4719,17.9716 Z M 13.5979,17.645C 13.5979,17.9733 13.1565,18.2398 12.6127,18.2398C 12.0682,18.2398 11.6272,17.9733 11.6272,17.645C 11.6272,17.3167 12.0682,17.0502 12.6127,17.0502C 13.1565,17.0502 13.5979,17.3167 13.5979,17.645 Z M 15.863,17.9148C 15.3185,17.9148 14.8778,17.6482 14.8778,17.3199C 14.8778,16.9916 15.3185,16.7251 15.863,16.7251C 16.4068,16.7251 16.8482,16.9916 16.8482,17.3199C 16.8482,17.6482 16.4068,17.9148 15.863,17.9148 Z M 19.1134,17.2647C 18.5689,17.2647 18.1282,16.9981 18.1282,16.6699C 18.1282,16.3416 18.5689,16.075 19.1134,16.075C 19.6571,16.075 20.0985,16.3416 20.0985,16.6699C 20.0985,16.9981 19.6571,17.2647 19.1134,17.2647 Z M 22.3637,16.9396C 21.8193,16.9396 21.3785,16.6731 21.3785,16.3448C 21.3785,16.0165 21.8193,15.75 22.3637,15.75C 22.9075,15.75 23.3489,16.0165 23.3489,16.3448C 23.3489,16.6731 22.9075,16.9396 22.3637,16.9396 Z \"/>\r\n\t  </Paths>\r\n\t</NineGridPathList>\t\r\n  </Items>\r\n</NineGridDictionary>\r\n<!-- ORIGINAL XAML SNIPPET\r\n<Canvas xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\"  Width=\"40\" Height=\"40\" Clip=\"F1 M 0,0L 40,0L 40,40L 0,40L 0,0\">\r\n\t<Path x:Name=\"Path\" Width=\"29.9999\" Height=\"11.7364\" Canvas.Left=\"3.78137\" Canvas.Top=\"18.5136\" Stretch=\"Fill\" Fill=\"#9A575757\" Data=\"F1 M 3.78137,19.0134L 4.68489,18.5136L 20.508,27.2168L 32.884,20.5199L 33.7813,21.0134L 20.508,28.2168L 3.78137,19.0134 Z M 3.78137,21.0466L 4.68489,20.5468L 20.508,29.25L 32.8839,22.5531L 33.7812,23.0466L 20.508,30.25L 3.78137,21.0466 Z \"/>\r\n\t<Path x:Name=\"Path_0\" Width=\"29.9999\" Height=\"14.99\" Canvas.Left=\"4.03137\" Canvas.Top=\"11.0132\" Stretch=\"Fill\" Fill=\"#FF575757\" Data=\"F1 M 4.03137,16.7664L 9.0313,14.0165L 15.7811,14.0166L 17.5311,15.5166L 19.2811,14.0166L 25.2813,14.0165L 34.0313,18.7664L 20.779,26.0032L 4.03137,16.7664 Z M 21.0313,11.0164L 17.5313,14.2632L 14.0313,11.0132L 21.0313,11.0164 Z M 11.0314,13.0164L 12.0314,12.0164L 13.7813,12.0164L 14.7814,13.0164L 11.0314,13.0164 Z M 23.0313,13.0164L 20.2814,13.0162L 21.2814,12.0162L 22.0313,12.0164L 23.0313,13.0164 Z \"/>\r\n\t<Path x:Name=\"DSPD\" Width=\"17.0916\" Height=\"7.8242\" Canvas.Left=\"11.6272\" Canvas.Top=\"15.75\" Stretch=\"Fill\" Fill=\"#FFC1FFB2\" Data=\"F1 M 27.4719,17.9716L 28.7188,18.6912L 20.0773,23.5742L 18.8289,22.8555L 19.8206,22.2952L 13.2773,18.6457L 13.9842,18.2556L 20.5175,21.9016L 21.7978,21.178L 16.6485,18.3002L 17.3558,17.9098L 22.4933,20.7847L 23.9274,19.9744L 19.828,17.6745L 20.5347,17.2844L 24.6233,19.5811L 25.9754,18.8173L 23.0323,17.1541L 23.7389,16.7637L 26.6668,18.4214L 26.4071,18.5732L 27.4719,17.9716 Z M 13.5979,17.645C 13.5979,17.9733 13.1565,18.2398 12.6127,18.2398C 12.0682,18.2398 11.6272,17.9733 11.6272,17.645C 11.6272,17.3167 12.0682,17.0502 12.6127,17.0502C 13.1565,17.0502 13.5979,17.3167 13.5979,17.645 Z M 15.863,17.9148C 15.3185,17.9148 14.8778,17.6482 14.8778,17.3199C 14.8778,16.9916 15.3185,16.7251 15.863,16.7251C 16.4068,16.7251 16.8482,16.9916 16.8482,17.3199C 16.8482,17.6482 16.4068,17.9148 15.863,17.9148 Z M 19.1134,17.2647C 18.5689,17.2647 18.1282,16.9981 18.1282,16.6699C 18.1282,16.3416 18.5689,16.075 19.1134,16.075C 19.6571,16.075 20.0985,16.3416 20.0985,16.6699C 20.0985,16.9981 19.6571,17.2647 19.1134,17.2647 Z M 22.3637,16.9396C 21.8193,16.9396 21.3785,16.6731 21.3785,16.3448C 21.3785,16.0165 21.8193,15.75 22.3637,15.75C 22.9075,15.75 23.3489,16.0165 23.3489,16.3448C 23.3489,16.6731 22.9075,16.9396 22.3637,16.9396 Z \"/>\r\n</Canvas>\r\n-->]]></CachedImage>");
		metadata.Add("PaletteImageResourcePath", "pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/FpgaBitfile_40x40.xml");
		metadata.Add("UserCreatable", false);
		metadata.Add("UserAddable", default(UserAddableState));
		metadata.Add("UserCreatableAtReadiness", default(CodeReadiness));
		metadata.Add("CreateNewCommandParent", null);
		metadata.Add("ProvidesOverlayHelp", false);
		metadata.Add("Localizable", false);
		metadata.Add("Targetable", false);
		metadata.Add("SingleThreaded", false);
		// metadataAlias refers to the same dictionary object, not a copy, so the Add through it
		// lands in metadata.
		Dictionary<string, object> metadataAlias = metadata;
		string disallowedKey = "CreationDisallowedForModelDefinitionTypes";
		// This one-element string array becomes the value itself, so the key maps to a list of
		// model definition type names, not to a single string.
		string[] disallowedTypes = new string[1];
		disallowedTypes[0] = "ComponentDefinition";
		metadataAlias.Add(disallowedKey, disallowedTypes);
		// Unlike the other methods, this export's type identity differs from its contract name:
		// the contract is the document-and-file-type key, while the identity names the bitfile
		// document type.
		metadata.Add("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.FpgaBitfileDocumentType");
		// The Accessors value differs from one export to the next. The metadata dictionary is
		// passed by reference as the value of the Metadata key.
		exports[index] = CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", 33558297));
		return result;
	}
	/// <summary>
	/// Exports the bitfile document contract, with the type identity equal to the contract name.
	/// CreationPolicy.NonShared means the container creates a new instance for each request.
	/// </summary>
	internal static IEnumerable <ExportDefinition> avt( ComposablePartDefinition partDefinition) {
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				 StandardDictionaryGeneratorStub.d(
					"ContractName", 
					"NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.FpgaBitfileDocument", 
					"Metadata", 
					 StandardDictionaryGeneratorStub.c(
						"ExportTypeIdentity", 
						"NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.FpgaBitfileDocument", 
						"System.ComponentModel.Composition.CreationPolicy", 
						CreationPolicy.NonShared
					), 
					"Accessors", 
					33558298
				)
			)
		};
	}
	/// <summary>
	/// Exports the compilation-result view model manager contract. CreationPolicy.Shared means one
	/// instance is reused for all requests within a container.
	/// </summary>
	internal static IEnumerable <ExportDefinition> avu( ComposablePartDefinition partDefinition) {
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				 StandardDictionaryGeneratorStub.d(
					"ContractName", 
					"NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.ICompilationResultViewModelManager", 
					"Metadata", 
					 StandardDictionaryGeneratorStub.c(
						"ExportTypeIdentity", 
						"NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.ICompilationResultViewModelManager", 
						"System.ComponentModel.Composition.CreationPolicy", 
						CreationPolicy.Shared
					), 
					"Accessors", 
					33558302
				)
			)
		};
	}
	/// <summary>
	/// Exports the time view model factory contract with CreationPolicy.Shared, so every request
	/// within a container gets the same instance.
	/// </summary>
	internal static IEnumerable <ExportDefinition> avv( ComposablePartDefinition partDefinition) {
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				 StandardDictionaryGeneratorStub.d(
					"ContractName", 
					"NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.ITimeViewModelFactory", 
					"Metadata", 
					 StandardDictionaryGeneratorStub.c(
						"ExportTypeIdentity", 
						"NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.ITimeViewModelFactory", 
						"System.ComponentModel.Composition.CreationPolicy", 
						CreationPolicy.Shared
					), 
					"Accessors", 
					33558306
				)
			)
		};
	}
	/// <summary>
	/// Describes a tool window through the tool window type contract. It uses the same step-by-step
	/// pattern as avs, and the capacity of 13 equals the 13 keys added. A repeated key would make
	/// Add throw.
	/// </summary>
	internal static IEnumerable <ExportDefinition> avw ( ComposablePartDefinition partDefinition) {
		ExportDefinition[] result = new ExportDefinition[1];
		ExportDefinition[] exports = result;
		int index = 0;
		ComposablePartDefinition definition = partDefinition;
		string contractNameKey = "ContractName";
		string contractName = "NationalInstruments.Shell.IToolWindowType";
		string metadataKey = "Metadata";
		Dictionary<string, object> metadata = new Dictionary<string, object>(13);
		metadata.Add("UniqueID", "{217793b7-a7ab-4377-9fd5-ec5de41193fb}");
		metadata.Add("Name", "Timing Violations");
		metadata.Add("MenuName", "Timing Violations");
		metadata.Add("SmallImagePath", "pack://application:,,,/NationalInstruments.Fpga;component/Resources/TimingViolation.png");
		metadata.Add("LargeImagePath", string.Empty);
		// The window opens only when the user asks for it; creation mode falls back to the enum's
		// zero value.
		metadata.Add("DefaultCreationTime", ToolWindowCreationTime.UserRequested);
		metadata.Add("DefaultCreationMode", default(ToolWindowCreationMode));
		// The window is docked at the bottom, pinned open, and listed in the application menu, as
		// the next entries set.
		metadata.Add("DefaultLocation", ToolWindowLocation.Bottom);
		// An empty associated document type leaves the window tied to no document type.
		metadata.Add("AssociatedDocumentType", string.Empty);
		metadata.Add("Weight", 0.43d);
		metadata.Add("ForceOpenPinned", true);
		metadata.Add("VisibleInApplicationMenu", VisibilityOption.Visible);
		metadata.Add("ExportTypeIdentity", "NationalInstruments.Shell.IToolWindowType");
		exports[index] = CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", 33558311));
		return result;
	}
	/// <summary>
	/// Exports an XML parser factory method for elements whose local name is
	/// TopLevelComponentDependencyContent. The local name and namespace are each one-element string
	/// arrays, and the member kind is Method. In the type identity, "+" separates nested type names
	/// in reflection notation, and the part in parentheses lists the method's single parameter
	/// type.
	/// </summary>
	internal static IEnumerable <ExportDefinition> avx( ComposablePartDefinition partDefinition) {
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				 StandardDictionaryGeneratorStub.e(
					"ContractName", 
					"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
					"Metadata", 
					 StandardDictionaryGeneratorStub.d(
						"XmlLocalName", 
						new string[]{
							"TopLevelComponentDependencyContent"
						}, 
						"XmlNamespace", 
						new string[]{
							"http://www.ni.com/LabVIEW.FPGA"
						}, 
						"ExportTypeIdentity", 
						"NationalInstruments.Restricted.Fpga.SourceModel.FpgaOpenSimulationDependencies+TopLevelComponentDependencyContent(NationalInstruments.SourceModel.IElementCreateInfo)"
					), 
					"MembertType", 
					MemberTypes.Method, 
					"Accessors", 
					100708066
				)
			)
		};
	}
	/// <summary>
	/// Exports the decomposition plugin factory contract with the member kind NestedType. The
	/// metadata carries only ExportTypeIdentity, equal to the contract name, and no creation
	/// policy.
	/// </summary>
	internal static IEnumerable <ExportDefinition> avy( ComposablePartDefinition partDefinition) {
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				 StandardDictionaryGeneratorStub.e(
					"ContractName", 
					"NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", 
					"Metadata", 
					 StandardDictionaryGeneratorStub.b(
						"ExportTypeIdentity", 
						"NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"
					), 
					"MembertType", 
					MemberTypes.NestedType, 
					"Accessors", 
					33559420
				)
			)
		};
	}
	/// <summary>
	/// Gives the same contract, metadata and member kind as avy and differs only in the Accessors
	/// value. The contract name alone therefore does not tell these two exports apart.
	/// </summary>
	internal static IEnumerable <ExportDefinition> avz( ComposablePartDefinition partDefinition) {
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				 StandardDictionaryGeneratorStub.e(
					"ContractName", 
					"NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", 
					"Metadata", 
					 StandardDictionaryGeneratorStub.b(
						"ExportTypeIdentity", 
						"NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"
					), 
					"MembertType", 
					MemberTypes.NestedType, 
					"Accessors", 
					33559422
				)
			)
		};
	}
	/// <summary>
	/// Exports an XML parser factory method for the FpgaOpenTopVICache element. The type identity
	/// names a method on a type nested two levels deep, taking one IElementCreateInfo parameter.
	/// </summary>
	internal static IEnumerable <ExportDefinition> awa( ComposablePartDefinition partDefinition) {
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				 StandardDictionaryGeneratorStub.e(
					"ContractName", 
					"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
					"Metadata", 
					 StandardDictionaryGeneratorStub.d(
						"XmlLocalName", 
						new string[]{
							"FpgaOpenTopVICache"
						}, 
						"XmlNamespace", 
						new string[]{
							"http://www.ni.com/LabVIEW.FPGA"
						}, 
						"ExportTypeIdentity", 
						"NationalInstruments.Restricted.Fpga.SourceModel.FpgaOpenTopVICacheServiceFactory+FpgaOpenTopVICacheService+FpgaOpenTopVICache(NationalInstruments.SourceModel.IElementCreateInfo)"
					), 
					"MembertType", 
					MemberTypes.Method, 
					"Accessors", 
					100722004
				)
			)
		};
	}
	/// <summary>
	/// Exports the parser factory method for the FpgaOpenTopVICacheParameterInfo element. Its
	/// identity sits one nesting level below awa's, and it shares awa's namespace and the Method
	/// member kind.
	/// </summary>
	internal static IEnumerable <ExportDefinition> awb( ComposablePartDefinition partDefinition) {
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				 StandardDictionaryGeneratorStub.e(
					"ContractName", 
					"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
					"Metadata", 
					 StandardDictionaryGeneratorStub.d(
						"XmlLocalName", 
						new string[]{
							"FpgaOpenTopVICacheParameterInfo"
						}, 
						"XmlNamespace", 
						new string[]{
							"http://www.ni.com/LabVIEW.FPGA"
						}, 
						"ExportTypeIdentity", 
						"NationalInstruments.Restricted.Fpga.SourceModel.FpgaOpenTopVICacheServiceFactory+FpgaOpenTopVICacheService+FpgaOpenTopVICache+FpgaOpenTopVICacheParameterInfo(NationalInstruments.SourceModel.IElementCreateInfo)"
					), 
					"MembertType", 
					MemberTypes.Method, 
					"Accessors", 
					100722402
				)
			)
		};
	}
}
