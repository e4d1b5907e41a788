/*
 * Builds lists of MEF export definitions for composable parts, one static method per part, each
 * returning a fresh array of ExportDefinition objects. Every method makes the same call: it passes
 * the given part and a dictionary holding a ContractName, a nested Metadata dictionary and an
 * Accessors integer to CachingStub0.CreateExportDefinition. The methods read no fields and share
 * no state of their own, and each call allocates new arrays and dictionaries, so they can run in
 * any order. The exports fall into three groups: envoy service factories described by
 * ProvidedInterface plus a binding key, XML parser factory methods described by an element name
 * and namespace, and a few other single contracts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

#pragma warning disable 436

internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Returns one envoy service factory export. Its ProvidedInterface holds two strings: the first
	/// joins five type names with commas into one entry, and the second names
	/// IBindOnTargetedService on its own. Matching goes through BindsToKeywords rather than
	/// BindsToModelDefinitionType. ImmediateBind is a one-element bool array holding true, not a
	/// bare bool.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_108f74969b9543e19814b62af3c2b083 (ComposablePartDefinition part)
	{
		// Metadata values that can list several items are wrapped in arrays even when only one
		// item is present. Examples are ProvidedInterface, BindsToKeywords and ImmediateBind. Code
		// reading this metadata must handle the array form.
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }, { "Metadata", new Dictionary<string, object> { { "ProvidedInterface", new string[] { "NationalInstruments.Restricted.Fpga.SourceModel.BitfileDependencyTargetExportService,NationalInstruments.SourceModel.IDependencyTargetExport,NationalInstruments.SourceModel.Envoys.DependencyTargetExportService,NationalInstruments.SourceModel.Envoys.TransactionStateChangedEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" } }, { "ImmediateBind", new bool[] { true } }, { "BindsToKeywords", new string[] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition" } }, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } } }, { "Accessors", (Int32) 33555623 }}),};
	}
	/// <summary>
	/// Returns one envoy service factory export that provides IInitializeEnvoy and binds by model
	/// definition type to ClockDrivenLogic, given by its full type name.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_e9aa207814914cb8a600925890f0afa8 (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }, { "Metadata", new Dictionary<string, object> { { "ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.IInitializeEnvoy" } }, { "BindsToModelDefinitionType", new string[] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic" } }, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } } }, { "Accessors", (Int32) 33555627 }}),};
	}
	/// <summary>
	/// Returns one envoy service factory export that provides IInitializeMirroringEnvoys. It binds
	/// to two model definition types: ClockDrivenLogic by its full name and
	/// ProtectedClockDrivenLogic by a bare name with no namespace. Any match on these strings has
	/// to accept both forms as written.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_e9e647749bee4b9bba89debd0b6b0b3c (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }, { "Metadata", new Dictionary<string, object> { { "ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.IInitializeMirroringEnvoys" } }, { "BindsToModelDefinitionType", new string[] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic", "ProtectedClockDrivenLogic" } }, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } } }, { "Accessors", (Int32) 33555629 }}),};
	}
	/// <summary>
	/// Returns one envoy service factory export listing two provided interfaces as separate array
	/// entries, one for project item info and one for context menu items. Both are tied to the
	/// ClockDrivenLogic model definition type.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_6e130fd9dee5427abca27f8ce6dc8c95 (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }, { "Metadata", new Dictionary<string, object> { { "ProvidedInterface", new string[] { "NationalInstruments.ProjectExplorer.IProjectItemInfo", "NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems" } }, { "BindsToModelDefinitionType", new string[] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic" } }, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } } }, { "Accessors", (Int32) 33555631 }}),};
	}
	/// <summary>
	/// Returns one envoy service factory export providing IOverridePropertiesDialog. It names
	/// ClockDrivenLogic under BindsToKeywords rather than BindsToModelDefinitionType. The same type
	/// name is therefore matched through a different metadata key than the exports at 17 to 27.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_b604374c70ea4f77977827b42d2ccfc1 (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }, { "Metadata", new Dictionary<string, object> { { "ProvidedInterface", new string[] { "NationalInstruments.VI.Design.IOverridePropertiesDialog" } }, { "BindsToKeywords", new string[] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.ClockDrivenLogic" } }, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } } }, { "Accessors", (Int32) 33555633 }}),};
	}
	/// <summary>
	/// Returns one envoy service factory export that provides IInitializeMirroringEnvoys for the
	/// IPIntegrationModelDefinition model definition type. The interface is the same one exported
	/// at 22, but for a different model type.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_b6b4fdab923749739d84a302be894931 (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }, { "Metadata", new Dictionary<string, object> { { "ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.IInitializeMirroringEnvoys" } }, { "BindsToModelDefinitionType", new string[] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition" } }, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } } }, { "Accessors", (Int32) 33555635 }}),};
	}
	/// <summary>
	/// Returns one export for the IAutoReferencedPackageFilter contract. It has no
	/// ProvidedInterface or binding keys. It sets the standard MEF creation-policy metadata key to
	/// CreationPolicy.Shared, which asks the container for a single shared instance.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_f78d6a86fd84442eb2558a8f5abf7f10 (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.IAutoReferencedPackageFilter" }, { "Metadata", new Dictionary<string, object> { { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IAutoReferencedPackageFilter" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared } } }, { "Accessors", (Int32) 33555638 }}),};
	}
	/// <summary>
	/// Returns one export for IProjectMutationFactory. Its metadata carries a NamespaceName string
	/// and a Version string as plain strings, not arrays, alongside the ExportTypeIdentity.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_c4776257392c4ad6aafe4e87429bef18 (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.IProjectMutationFactory" }, { "Metadata", new Dictionary<string, object> { { "NamespaceName", "http://www.ni.com/SystemDesigner/SystemModelCore" }, { "Version", "5.1.0f0" }, { "ExportTypeIdentity", "NationalInstruments.SourceModel.IProjectMutationFactory" } } }, { "Accessors", (Int32) 33555641 }}),};
	}
	/// <summary>
	/// Returns one BatchRuleFactory export. SupportedDefinitionTypes names ComponentDefinition as a
	/// single string, not a string array, so readers of this key cannot assume the array form used
	/// by ProvidedInterface elsewhere.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_2f02ace31e874d569d2cfab86b707cf0 (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.BatchRuleFactory" }, { "Metadata", new Dictionary<string, object> { { "SupportedDefinitionTypes", "NationalInstruments.ComponentEditor.SourceModel.ComponentDefinition" }, { "ExportTypeIdentity", "NationalInstruments.SourceModel.BatchRuleFactory" } } }, { "Accessors", (Int32) 33555643 }}),};
	}
	/// <summary>
	/// Returns one XML parser factory method export for the FftOneElementBuffer element. Each
	/// parser export here pairs an XmlLocalName with the FPGA XmlNamespace. Its ExportTypeIdentity
	/// has the form method name followed by its parameter type in parentheses, here
	/// FftOneElementBuffer(IElementCreateInfo) with full namespaces.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_9c6b45d5ff4a4a2c9c21e5337f0e673c (ComposablePartDefinition part)
	{
		// MembertType is set to MemberTypes.Method. This marks the export as coming from a method
		// rather than a type, unlike the envoy factory exports, which carry no such key.
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" }, { "Metadata", new Dictionary<string, object> { { "XmlLocalName", new string[] { "FftOneElementBuffer" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" } }, { "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.FftOneElementBuffer(NationalInstruments.SourceModel.IElementCreateInfo)" } } }, { "MembertType", MemberTypes.Method }, { "Accessors", (Int32) 100673417 }}),};
	}
	/// <summary>
	/// Returns one parser factory method export for the FftSingleDataPathFourWire element. The
	/// local name and the type in ExportTypeIdentity match exactly.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_01fcf87d8702454b9a4ecd161887d302 (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" }, { "Metadata", new Dictionary<string, object> { { "XmlLocalName", new string[] { "FftSingleDataPathFourWire" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" } }, { "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.FftSingleDataPathFourWire(NationalInstruments.SourceModel.IElementCreateInfo)" } } }, { "MembertType", MemberTypes.Method }, { "Accessors", (Int32) 100673429 }}),};
	}
	/// <summary>
	/// Returns one parser factory method export for the FftWideDataPathFourWire element, built the
	/// same way as the export at 62.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_128963972c2e47f0915fb907d27eeb17 (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" }, { "Metadata", new Dictionary<string, object> { { "XmlLocalName", new string[] { "FftWideDataPathFourWire" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" } }, { "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.FftWideDataPathFourWire(NationalInstruments.SourceModel.IElementCreateInfo)" } } }, { "MembertType", MemberTypes.Method }, { "Accessors", (Int32) 100673447 }}),};
	}
	/// <summary>
	/// Returns one parser factory method export for the FftWideDataPathFrameBased element. It
	/// differs from the export at 67 only in the local name, the identity and the Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_f51ea81755304e63be2be1912fe711fa (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" }, { "Metadata", new Dictionary<string, object> { { "XmlLocalName", new string[] { "FftWideDataPathFrameBased" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" } }, { "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.FftWideDataPathFrameBased(NationalInstruments.SourceModel.IElementCreateInfo)" } } }, { "MembertType", MemberTypes.Method }, { "Accessors", (Int32) 100673467 }}),};
	}
	/// <summary>
	/// Returns one parser factory method export for the FpgaOpenBitfileDependencies element, in the
	/// same FPGA XML namespace as the other parser exports.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_04ea3acccf5d40bc8a506ad1e0cf4d5b (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" }, { "Metadata", new Dictionary<string, object> { { "XmlLocalName", new string[] { "FpgaOpenBitfileDependencies" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" } }, { "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.FpgaOpenBitfileDependencies(NationalInstruments.SourceModel.IElementCreateInfo)" } } }, { "MembertType", MemberTypes.Method }, { "Accessors", (Int32) 100673489 }}),};
	}
	/// <summary>
	/// Returns one envoy service factory export whose single ProvidedInterface entry is a
	/// comma-joined list of six type names starting with
	/// FpgaOpenBuildSpecificationDependencyService. It binds to the model definition type written
	/// as the bare name BuildSpecification.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_22d56ee826e24689afd9f0628de298f2 (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }, { "Metadata", new Dictionary<string, object> { { "ProvidedInterface", new string[] { "NationalInstruments.Restricted.Fpga.SourceModel.FpgaOpenBuildSpecificationDependencyService,NationalInstruments.SourceModel.IDependencyTargetExport,NationalInstruments.SourceModel.SimpleDependencyExportService,NationalInstruments.SourceModel.Envoys.DependencyTargetExportService,NationalInstruments.SourceModel.Envoys.TransactionStateChangedEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService" } }, { "BindsToModelDefinitionType", new string[] { "BuildSpecification" } }, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } } }, { "Accessors", (Int32) 33555669 }}),};
	}
	/// <summary>
	/// Returns one envoy service factory export for the FpgaOpenFifoDependencyService name list,
	/// bound to SharedResourceCollection. The export at 127 binds to the same bare type name with a
	/// different service list, so that model type has two factory exports in this file.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_162d3969fd6c4d9abd59affcb2f6a214 (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }, { "Metadata", new Dictionary<string, object> { { "ProvidedInterface", new string[] { "NationalInstruments.Restricted.Fpga.SourceModel.FpgaOpenFifoDependencyService,NationalInstruments.SourceModel.IDependencyTargetExport,NationalInstruments.SourceModel.SimpleDependencyExportService,NationalInstruments.SourceModel.Envoys.DependencyTargetExportService,NationalInstruments.SourceModel.Envoys.TransactionStateChangedEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService" } }, { "BindsToModelDefinitionType", new string[] { "SharedResourceCollection" } }, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } } }, { "Accessors", (Int32) 33555674 }}),};
	}
	/// <summary>
	/// Returns one parser factory method export for the FpgaOpenSimulationDependencies element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_14eb642242b74f31be6b0b8e7939e463 (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" }, { "Metadata", new Dictionary<string, object> { { "XmlLocalName", new string[] { "FpgaOpenSimulationDependencies" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" } }, { "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.FpgaOpenSimulationDependencies(NationalInstruments.SourceModel.IElementCreateInfo)" } } }, { "MembertType", MemberTypes.Method }, { "Accessors", (Int32) 100673559 }}),};
	}
	/// <summary>
	/// Returns one envoy service factory export bound to the VirtualInstrument model definition
	/// type. It lists three ProvidedInterface entries: a comma-joined pair, then
	/// IDependencyTargetExport again on its own, then IBindOnLoadedService. It also sets two
	/// single-element true flags, ImmediateBind and MustSignalModelLoadedFromUIThread.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_aa0b73e26f3f48b1804a1319e058bf70 (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }, { "Metadata", new Dictionary<string, object> { { "ProvidedInterface", new string[] { "NationalInstruments.Restricted.Fpga.SourceModel.IFpgaOpenTopVIExport,NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService" } }, { "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" } }, { "ImmediateBind", new bool[] { true } }, { "MustSignalModelLoadedFromUIThread", new bool[] { true } }, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } } }, { "Accessors", (Int32) 33555680 }}),};
	}
	/// <summary>
	/// Returns one IControlFactory export with CreationPolicy.Shared. Its PanelPaletteIdentifier is
	/// the string Panel and its Weight is the double 0.4. Both are stored as scalars, not arrays.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_cfac42a411d14bc2a184282dc07e8825 (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.PanelCommon.SourceModel.IControlFactory" }, { "Metadata", new Dictionary<string, object> { { "PanelPaletteIdentifier", "Panel" }, { "Weight", 0.4 }, { "ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IControlFactory" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared } } }, { "Accessors", (Int32) 33555683 }}),};
	}
	/// <summary>
	/// Returns one parser factory method export. The XmlLocalName FIFOFlush differs in letter case
	/// from the FifoFlush method in ExportTypeIdentity, so the two strings must not be assumed
	/// equal when either is changed.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_47d8c333440f4bd799df4a07366b6ceb (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" }, { "Metadata", new Dictionary<string, object> { { "XmlLocalName", new string[] { "FIFOFlush" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" } }, { "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.FifoFlush(NationalInstruments.SourceModel.IElementCreateInfo)" } } }, { "MembertType", MemberTypes.Method }, { "Accessors", (Int32) 100673649 }}),};
	}
	/// <summary>
	/// Returns one envoy service factory export providing IInitializeEnvoy, bound to the
	/// PaletteDocument model definition type. It is the same interface as at 17, but for a
	/// different model type.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_d73248eaf0ed4e7ba1d71d1fc1ae28cc (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }, { "Metadata", new Dictionary<string, object> { { "ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.IInitializeEnvoy" } }, { "BindsToModelDefinitionType", new string[] { "NationalInstruments.SourceModel.PaletteDocument" } }, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } } }, { "Accessors", (Int32) 33555685 }}),};
	}
	/// <summary>
	/// Returns one export for the ITypeServiceProvider contract, not IEnvoyServiceFactory. It still
	/// uses ProvidedInterface, listing three separate interfaces, and BindsToKeywords with the
	/// single keyword FPGA.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_0d3adbd8469c41d18f8ac1f269a420f5 (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.ITypeServiceProvider" }, { "Metadata", new Dictionary<string, object> { { "ProvidedInterface", new string[] { "NationalInstruments.SourceModel.ITypeAssetProvider", "NationalInstruments.Dfir.IPropertyNodeTypeHelper", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper" } }, { "BindsToKeywords", new string[] { "FPGA" } }, { "ExportTypeIdentity", "NationalInstruments.SourceModel.ITypeServiceProvider" } } }, { "Accessors", (Int32) 33555687 }}),};
	}
	/// <summary>
	/// Returns one parser factory method export for the FpgaAcknowledgeInterrupt element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_c05b2a989a2848b0bf1768f0f277be3f (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" }, { "Metadata", new Dictionary<string, object> { { "XmlLocalName", new string[] { "FpgaAcknowledgeInterrupt" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" } }, { "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.FpgaAcknowledgeInterrupt(NationalInstruments.SourceModel.IElementCreateInfo)" } } }, { "MembertType", MemberTypes.Method }, { "Accessors", (Int32) 100673704 }}),};
	}
	/// <summary>
	/// Returns one envoy service factory export for the SharedResourceCollectionDependencyService
	/// name list, bound to SharedResourceCollection. That is the same bare model type name used at
	/// 87.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_eb3cefd2694b4abdacdfeabb473fd0b3 (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }, { "Metadata", new Dictionary<string, object> { { "ProvidedInterface", new string[] { "NationalInstruments.Restricted.Fpga.SourceModel.SharedResourceCollectionDependencyService,NationalInstruments.SourceModel.IDependencyTargetExport,NationalInstruments.SourceModel.SimpleDependencyExportService,NationalInstruments.SourceModel.Envoys.DependencyTargetExportService,NationalInstruments.SourceModel.Envoys.TransactionStateChangedEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService" } }, { "BindsToModelDefinitionType", new string[] { "SharedResourceCollection" } }, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } } }, { "Accessors", (Int32) 33555696 }}),};
	}
	/// <summary>
	/// Returns one parser factory method export for the Interrupt element, whose local name matches
	/// its factory method name.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_6f7cd113175b43c1b3a7ae2369c489d7 (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" }, { "Metadata", new Dictionary<string, object> { { "XmlLocalName", new string[] { "Interrupt" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" } }, { "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.Interrupt(NationalInstruments.SourceModel.IElementCreateInfo)" } } }, { "MembertType", MemberTypes.Method }, { "Accessors", (Int32) 100673742 }}),};
	}
	/// <summary>
	/// Returns one parser factory method export for the FpgaWaitOnInterrupt element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_00320b260cec4f879450995ba0ec2a5d (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" }, { "Metadata", new Dictionary<string, object> { { "XmlLocalName", new string[] { "FpgaWaitOnInterrupt" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" } }, { "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.FpgaWaitOnInterrupt(NationalInstruments.SourceModel.IElementCreateInfo)" } } }, { "MembertType", MemberTypes.Method }, { "Accessors", (Int32) 100673753 }}),};
	}
	/// <summary>
	/// Returns three exports for one part, unlike every other method here, which returns one. The
	/// first exports the AlgorithmIntegrationModelDefinition contract with
	/// CreationPolicy.NonShared. The second uses the ExportDefinitionFactory contract and the third
	/// the XmlParserFactoryMethod contract. The second and third carry identical metadata and the
	/// same Accessors value, differing only in ContractName.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_d227c728e0d0449f8f23e4d2f859dd85 (ComposablePartDefinition part)
	{
		// In the second and third entries, ModelDefinitionType names a type in a different
		// namespace from the first entry's contract. ExportTypeIdentity names the generic
		// Element(IElementCreateInfo) signature rather than a specific factory, and the
		// XmlLocalName is ALVINDefinition.
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.Restricted.Fpga.SourceModel.AlgorithmIntegrationModelDefinition" }, { "Metadata", new Dictionary<string, object> { { "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.AlgorithmIntegrationModelDefinition" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared } } }, { "Accessors", (Int32) 33555701 }}),CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "ExportDefinitionFactory" }, { "Metadata", new Dictionary<string, object> { { "ModelDefinitionType", "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.AlgorithmIntegrationModelDefinition" }, { "XmlLocalName", new string[] { "ALVINDefinition" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" } }, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared } } }, { "MembertType", MemberTypes.Method }, { "Accessors", (Int32) 100673771 }}),CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" }, { "Metadata", new Dictionary<string, object> { { "ModelDefinitionType", "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.AlgorithmIntegrationModelDefinition" }, { "XmlLocalName", new string[] { "ALVINDefinition" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" } }, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared } } }, { "MembertType", MemberTypes.Method }, { "Accessors", (Int32) 100673771 }}),};
	}
	/// <summary>
	/// Returns one parser factory method export. The element name
	/// IPIntegrationMethodCallTargetCache maps to a factory method named
	/// ExternalIPMethodCallTargetCache, so element and method names differ here.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_b2a90057b4cc44fb8f31b95d24dd7a75 (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" }, { "Metadata", new Dictionary<string, object> { { "XmlLocalName", new string[] { "IPIntegrationMethodCallTargetCache" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" } }, { "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.ExternalIPMethodCallTargetCache(NationalInstruments.SourceModel.IElementCreateInfo)" } } }, { "MembertType", MemberTypes.Method }, { "Accessors", (Int32) 100673845 }}),};
	}
	/// <summary>
	/// Returns one parser factory method export that maps the IPIntegrationParameter element to the
	/// ExternalIPMethodCallParameter factory method, following the same naming difference as at
	/// 147.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_f03fc09bef8a4a9eb36a68615b748676 (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" }, { "Metadata", new Dictionary<string, object> { { "XmlLocalName", new string[] { "IPIntegrationParameter" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" } }, { "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.ExternalIPMethodCallParameter(NationalInstruments.SourceModel.IElementCreateInfo)" } } }, { "MembertType", MemberTypes.Method }, { "Accessors", (Int32) 100673865 }}),};
	}
	/// <summary>
	/// Returns one parser factory method export that maps the IPIntegrationParameterCacheInfo
	/// element to the ExternalIPMethodCallParameterCacheInfo factory method. It is the last of the
	/// IP integration parser exports.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions_763668ac7ce74af2bd3cc01fc482015a (ComposablePartDefinition part)
	{
		return new ExportDefinition[] {
			CachingStub0.CreateExportDefinition(part, new Dictionary<string, object> { { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" }, { "Metadata", new Dictionary<string, object> { { "XmlLocalName", new string[] { "IPIntegrationParameterCacheInfo" } }, { "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.FPGA" } }, { "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SourceModel.ExternalIPMethodCallParameterCacheInfo(NationalInstruments.SourceModel.IElementCreateInfo)" } } }, { "MembertType", MemberTypes.Method }, { "Accessors", (Int32) 100673894 }}),};
	}
}
