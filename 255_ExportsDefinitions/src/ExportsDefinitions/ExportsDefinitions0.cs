/*
 * Builds composition export definitions from fixed metadata, one method per export. Each method
 * packs a contract name, a metadata dictionary and an integer Accessors value into a dictionary.
 * It hands that dictionary, along with the caller's part definition, to
 * CachingStub0.CreateExportDefinition and returns the result as a one-element array. Twenty-one
 * methods describe Kind exports, and their FullyQualifiedBaseKindName strings link them into a
 * tree of kinds; the rest describe service, factory, schema and rule exports. The methods read and
 * write no fields, so they can run in any order or repeatedly, and each call builds fresh
 * dictionaries and a fresh array.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;

namespace ExportsDefinitions {

	/// <summary>
	///	 Cached export definitions for the composition catalog.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
	internal static partial class ExportsDefinitions0 {

		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Process.Platform kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vc(ComposablePartDefinition definition) {
			// Process.Platform has IsAbstract set to true, and its parent is the core-namespace
			// Process kind rather than a kind from this group. The Accessors integer is passed
			// through untouched. Its value differs from that of every other method here, so each
			// export carries its own value; if a method were copied without changing this number,
			// two exports would carry the same one.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", true },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.Platform" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModelCore}Process" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554612}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SystemModel.INetworkInterfaceHighLevelHelper contract.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vd(ComposablePartDefinition definition) {
			// This export carries no kind metadata, only ExportTypeIdentity and a creation policy.
			// In System.ComponentModel.Composition, NonShared means every import of the contract
			// gets its own new instance, so state held by one helper is not seen by another
			// importer. Changing it to Shared would make all importers receive one object.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SystemModel.INetworkInterfaceHighLevelHelper"}, {"Metadata", new Dictionary<string, object>{{"ExportTypeIdentity", "NationalInstruments.SystemModel.INetworkInterfaceHighLevelHelper" },{"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared } }}, {"Accessors", 33554638}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Channel.Cable kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> ve(ComposablePartDefinition definition) {
			// Channel.Cable is concrete (IsAbstract false) and derives directly from the
			// core-namespace Channel kind. It is the only Channel kind among these methods, and no
			// entry here names it as a base.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", false },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Channel.Cable" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModelCore}Channel" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554673}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Port.ConnectorPortPoint kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vf(ComposablePartDefinition definition) {
			// Port.ConnectorPortPoint is concrete and sits directly under the core Port kind; like
			// Channel.Cable, it is the only kind of its branch among these methods. ErrorMessage
			// is null here, as in every Kind entry: the key is present with a null value rather
			// than left out.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", false },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Port.ConnectorPortPoint" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModelCore}Port" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554674}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Process.Hardware kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vg(ComposablePartDefinition definition) {
			// Process.Hardware is abstract and is named as the parent by three concrete kinds:
			// Device in vi, Accessory in vj and Chassis in vl. Tracing Process.Module shows how
			// the chain works: vn names Process.Device as its base, vi names Process.Hardware, and
			// this entry names the core Process, so Module sits three links below Process. Because
			// the links are plain strings, renaming this kind means changing the base string in
			// vi, vj and vl to the same text.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", true },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.Hardware" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModelCore}Process" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554676}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Process.Slot kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vh(ComposablePartDefinition definition) {
			// Process.Slot is concrete, yet vk (AccessorySlot) and vm (ChassisSlot) both name it
			// as their base. The tree therefore does not limit parent positions to abstract kinds.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", false },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.Slot" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModelCore}Process" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554677}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Process.Device kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vi(ComposablePartDefinition definition) {
			// Process.Device is concrete and sits under Process.Hardware. It is also the base of
			// Process.Module in vn, another concrete kind that has a child.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", false },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.Device" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.Hardware" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554678}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Process.Accessory kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vj(ComposablePartDefinition definition) {
			// Process.Accessory is a concrete kind under Process.Hardware, and no method in this
			// group names it as a base, so it is a leaf here.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", false },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.Accessory" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.Hardware" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554679}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Process.AccessorySlot kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vk(ComposablePartDefinition definition) {
			// Despite its name, Process.AccessorySlot has Process.Slot as its base, not
			// Process.Accessory. The Slot branch (Slot, AccessorySlot, ChassisSlot) and the
			// Hardware branch (Hardware, Device, Accessory, Chassis) stay separate.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", false },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.AccessorySlot" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.Slot" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554680}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Process.Chassis kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vl(ComposablePartDefinition definition) {
			// Process.Chassis is a concrete leaf under Process.Hardware, alongside Device and
			// Accessory. The similarly named Process.ChassisSlot in vm belongs to the separate
			// Slot branch.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", false },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.Chassis" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.Hardware" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554681}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Process.ChassisSlot kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vm(ComposablePartDefinition definition) {
			// Process.ChassisSlot is concrete and is the second child of Process.Slot, beside
			// AccessorySlot. Its base string repeats the kind name from vh character for
			// character, including the namespace in braces.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", false },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.ChassisSlot" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.Slot" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554682}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Process.Module kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vn(ComposablePartDefinition definition) {
			// Process.Module is concrete and has no children here. Its chain runs Module, then
			// Device, then Hardware, then core Process, one link each in vn, vi and vg. Together
			// with ExternalReferenceFile, it is one of the two deepest kinds in this group.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", false },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.Module" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.Device" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554683}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Process.Connector kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vo(ComposablePartDefinition definition) {
			// Process.Connector is concrete and derives straight from the core Process kind, with
			// no intermediate kind. By contrast, Port.ConnectorPortPoint in vf sits in the Port
			// branch, not under Process.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", false },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.Connector" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModelCore}Process" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554684}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Process.ModuleResource kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vp(ComposablePartDefinition definition) {
			// Process.ModuleResource is abstract and heads its own branch under core Process. The
			// branch runs ModuleResource, then Software in vq, then ExternalReferenceFile in vu,
			// and only the last of these is concrete.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", true },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.ModuleResource" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModelCore}Process" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554685}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Process.Software kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vq(ComposablePartDefinition definition) {
			// Process.Software is abstract and has an abstract parent, ModuleResource. Each entry
			// states IsAbstract itself rather than taking it from its base entry.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", true },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.Software" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.ModuleResource" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554686}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Process.TargetBase kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vr(ComposablePartDefinition definition) {
			// Process.TargetBase is abstract and has two children here, Target in vs and Subtarget
			// in vt. Both children are also abstract, so this branch contains no concrete kind
			// among these methods.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", true },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.TargetBase" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModelCore}Process" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554687}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Process.Target kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vs(ComposablePartDefinition definition) {
			// Process.Target is abstract with base Process.TargetBase. No method here names it as
			// a base, so within this group it is an abstract leaf.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", true },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.Target" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.TargetBase" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554688}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Process.Subtarget kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vt(ComposablePartDefinition definition) {
			// Process.Subtarget mirrors Target: it is abstract, has base Process.TargetBase, and
			// no other entry names it as a base. The two entries differ only in kind name and
			// Accessors value.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", true },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.Subtarget" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.TargetBase" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554689}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Process.ExternalReferenceFile kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vu(ComposablePartDefinition definition) {
			// Process.ExternalReferenceFile is the only concrete kind in the ModuleResource
			// branch. It sits three links below core Process, through ModuleResource and Software.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", false },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.ExternalReferenceFile" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.Software" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554690}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Process.ModuleFunction kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vv(ComposablePartDefinition definition) {
			// Process.ModuleFunction is concrete and sits directly under core Process, not under
			// ModuleResource or Module. Kinds that share a Module prefix therefore do not share a
			// parent; the tree is given only by FullyQualifiedBaseKindName, not by the name text.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", false },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.ModuleFunction" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModelCore}Process" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554691}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the Process.Decoration kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vw(ComposablePartDefinition definition) {
			// Process.Decoration is concrete with base core Process. It is the last Kind entry in
			// the SystemModel namespace here; the only later Kind entry, in wg, lies in the core
			// namespace.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", false },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModel}Process.Decoration" },{"FullyQualifiedBaseKindName", @"{http://www.ni.com/SystemDesigner/SystemModelCore}Process" },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554692}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.DynamicProperties.INamespaceSchema contract of the system model namespace.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vx(ComposablePartDefinition definition) {
			// The namespace schema export pairs NamespaceName, the same SystemModel namespace that
			// prefixes the kind names above, with a fixed SchemaVersion string. Its Shared
			// creation policy means the container gives every importer one instance, the opposite
			// of vd's NonShared helper.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema"}, {"Metadata", new Dictionary<string, object>{{"NamespaceName", "http://www.ni.com/SystemDesigner/SystemModel" },{"SchemaVersion", "6.2.0f0" },{"ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema" },{"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared } }}, {"Accessors", 33554693}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SystemModel.DfirBuilder.IDfirBuilderRegistry contract.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vy(ComposablePartDefinition definition) {
			// Only ExportTypeIdentity and the Shared creation policy are recorded, so all
			// importers of the registry contract receive one instance, and no further metadata
			// narrows which importers match.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SystemModel.DfirBuilder.IDfirBuilderRegistry"}, {"Metadata", new Dictionary<string, object>{{"ExportTypeIdentity", "NationalInstruments.SystemModel.DfirBuilder.IDfirBuilderRegistry" },{"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared } }}, {"Accessors", 33554696}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod contract of a method export.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> vz(ComposablePartDefinition definition) {
			// This is the only method here that describes a method export. It adds a MembertType
			// key set to MemberTypes.Method. Its ExportTypeIdentity is a method signature taking
			// an IElementCreateInfo, whereas every other entry repeats the contract name.
			// XmlLocalName and XmlNamespace are one-element arrays that together name the
			// CachedSystemModelContentDependency element in the SystemModel namespace.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"}, {"Metadata", new Dictionary<string, object>{{"XmlLocalName", new [] {"CachedSystemModelContentDependency" }},{"XmlNamespace", new [] {"http://www.ni.com/SystemDesigner/SystemModel" }},{"ExportTypeIdentity", "NationalInstruments.SystemModel.Envoys.CachedSystemModelContentDependency(NationalInstruments.SourceModel.IElementCreateInfo)" } }}, {"MembertType", System.Reflection.MemberTypes.Method}, {"Accessors", 100664563}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory contract bound to the system diagram target model.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> wa(ComposablePartDefinition definition) {
			// ProvidedInterface and BindsToKeywords are arrays, with two entries and one entry
			// respectively, while Weight is a plain double of 1. The factory binds to the system
			// diagram target model keyword and lists the target-info and create-items-in-scope
			// services it provides.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"}, {"Metadata", new Dictionary<string, object>{{"ProvidedInterface", new [] {"NationalInstruments.SourceModel.Envoys.ITargetInfoService","NationalInstruments.SourceModel.Envoys.ICreateItemsInScopeRules" }},{"BindsToKeywords", new [] {"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramTargetModel" }},{"Weight", 1d },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } }}, {"Accessors", 33554704}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory contract bound to signatures.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> wb(ComposablePartDefinition definition) {
			// The first ProvidedInterface entry holds two interface names in one string, separated
			// by a comma. The second entry repeats IDependencyTargetExport on its own.
			// ImmediateBind and MustSignalModelLoadedFromUIThread are each one-element arrays
			// holding true, and binding is by the Signature keyword of the EnvoyManagement
			// namespace.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"}, {"Metadata", new Dictionary<string, object>{{"ProvidedInterface", new [] {"NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport","NationalInstruments.SourceModel.IDependencyTargetExport","NationalInstruments.SourceModel.Envoys.IBindOnLoadedService" }},{"BindsToKeywords", new [] {"{http://www.ni.com/SystemDesigner/EnvoyManagement}Signature" }},{"ImmediateBind", new [] {true }},{"MustSignalModelLoadedFromUIThread", new [] {true }},{"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } }}, {"Accessors", 33554710}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Envoys.IDynamicEnvoyServiceFactory contract.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> wc(ComposablePartDefinition definition) {
			// This is the only IDynamicEnvoyServiceFactory export here. Its metadata holds just
			// one BindsToKeywords entry, the ProcessBackedEnvoyServiceMetaFactory keyword, and no
			// ProvidedInterface list.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Envoys.IDynamicEnvoyServiceFactory"}, {"Metadata", new Dictionary<string, object>{{"BindsToKeywords", new [] {"{http://www.ni.com/SystemDesigner/EnvoyManagement}ProcessBackedEnvoyServiceMetaFactory" }},{"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IDynamicEnvoyServiceFactory" } }}, {"Accessors", 33554722}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory contract bound to system diagram definitions.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> wd(ComposablePartDefinition definition) {
			// Binding here is by model definition type instead of keyword.
			// BindsToModelDefinitionType lists a fully qualified SystemDiagramDefinition type name
			// and the bare name SharedResourceCollection. ProvidedInterface names four interfaces,
			// and ImmediateBind is a one-element true array, as in wb.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"}, {"Metadata", new Dictionary<string, object>{{"ProvidedInterface", new [] {"NationalInstruments.SourceModel.IDependencyTargetExport","NationalInstruments.SystemModel.Envoys.IResourceParentingRegistrar","NationalInstruments.SystemModel.Envoys.ISystemDiagramProcessChangedObserverRegistrar","NationalInstruments.SourceModel.Envoys.IImmediateBindService" }},{"BindsToModelDefinitionType", new [] {"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition","SharedResourceCollection" }},{"ImmediateBind", new [] {true }},{"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" } }}, {"Accessors", 33554727}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.FeatureToggles.IFeatureTogglesProvider contract.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> we(ComposablePartDefinition definition) {
			// Three feature toggles are described as index-aligned arrays: position 0 of each
			// array is the view-switching toggle, position 1 is hardware distribution, and
			// position 2 is its phase 2. RequiredFeatureToggles gives position 2 a dependency on
			// the preference name at position 1, while positions 0 and 1 get empty arrays.
			// EnabledAtReadiness is 0, 0, 1 and UserVisibleAtReadiness is 2, 2, 2 for the same
			// positions. Adding a toggle means appending to every array so the positions stay
			// aligned.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"}, {"Metadata", new Dictionary<string, object>{{"Weight", 0d },{"FeatureCategory", new [] {"SystemDesigner","SystemDesigner","SystemDesigner" }},{"FeatureName", new [] {"Improve view switching behavior.","Hardware configuration distribution.","Hardware configuration distribution phase 2." }},{"FeatureTogglePreferenceName", new [] {"SystemDesigner.FeatureToggle.ImproveViewSwitchingBehavior","SystemDesigner.FeatureToggle.HardwareDistribution","SystemDesigner.FeatureToggle.HardwareDistributionPhase2" }},{"RequiredFeatureToggles", new IEnumerable<string>[] {new String[]{}, new String[]{}, new [] { "SystemDesigner.FeatureToggle.HardwareDistribution" }}},{"EnabledAtReadiness", new [] {0,0,1 }},{"UserVisibleAtReadiness", new [] {2,2,2 }},{"ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider" } }}, {"Accessors", 33554734}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.SymbolsExport contract of the system model namespace.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> wf(ComposablePartDefinition definition) {
			// The SymbolsExport contract is registered with only a NamespaceName, the same
			// SystemModel namespace used by the schema in vx and by the kind names above.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.SymbolsExport"}, {"Metadata", new Dictionary<string, object>{{"NamespaceName", "http://www.ni.com/SystemDesigner/SystemModel" },{"ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport" } }}, {"Accessors", 33554737}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.Kind contract of the root Kind kind.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> wg(ComposablePartDefinition definition) {
			// Root of the kind tree: FullyQualifiedBaseKindName is null, making this the only Kind
			// entry here without a base. The kind lives in the core namespace rather than the
			// SystemModel one, and it is abstract.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.Kind"}, {"Metadata", new Dictionary<string, object>{{"IsAbstract", true },{"FullyQualifiedKindName", @"{http://www.ni.com/SystemDesigner/SystemModelCore}Kind" },{"FullyQualifiedBaseKindName", null },{"ErrorMessage", null },{"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" } }}, {"Accessors", 33554776}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.IBucketFilteredRules contract.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> wh(ComposablePartDefinition definition) {
			// wh, wi, wj and wk build identical metadata for IBucketFilteredRules, holding only
			// ExportTypeIdentity. The Accessors value, 33554814 here, is the only thing that tells
			// the four exports apart.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.IBucketFilteredRules"}, {"Metadata", new Dictionary<string, object>{{"ExportTypeIdentity", "NationalInstruments.SourceModel.IBucketFilteredRules" } }}, {"Accessors", 33554814}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.IBucketFilteredRules contract.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> wi(ComposablePartDefinition definition) {
			// Same contract and metadata as wh; only the Accessors value differs, here 33554815.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.IBucketFilteredRules"}, {"Metadata", new Dictionary<string, object>{{"ExportTypeIdentity", "NationalInstruments.SourceModel.IBucketFilteredRules" } }}, {"Accessors", 33554815}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.IBucketFilteredRules contract.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> wj(ComposablePartDefinition definition) {
			// Third of the four IBucketFilteredRules exports; again only its Accessors value,
			// 33554816, distinguishes it from the others.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.IBucketFilteredRules"}, {"Metadata", new Dictionary<string, object>{{"ExportTypeIdentity", "NationalInstruments.SourceModel.IBucketFilteredRules" } }}, {"Accessors", 33554816}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.IBucketFilteredRules contract.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> wk(ComposablePartDefinition definition) {
			// Last of the four IBucketFilteredRules exports. If its Accessors value were changed
			// to match wh, wi or wj, two of these entries could not be told apart.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.IBucketFilteredRules"}, {"Metadata", new Dictionary<string, object>{{"ExportTypeIdentity", "NationalInstruments.SourceModel.IBucketFilteredRules" } }}, {"Accessors", 33554817}})
			};
		}
		
		/// <summary>
		///	 Creates the export definitions for the NationalInstruments.SourceModel.ICreateFilteredTransactionCaches contract.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated file is expected to be large.")]
		internal static IEnumerable<ExportDefinition> wl(ComposablePartDefinition definition) {
			// The ICreateFilteredTransactionCaches export records only ExportTypeIdentity and no
			// creation policy key, unlike vd, vx and vy, which each set one explicitly.
			return new ExportDefinition[] {
				CachingStub0.CreateExportDefinition(definition, new Dictionary<string, object> {{"ContractName", "NationalInstruments.SourceModel.ICreateFilteredTransactionCaches"}, {"Metadata", new Dictionary<string, object>{{"ExportTypeIdentity", "NationalInstruments.SourceModel.ICreateFilteredTransactionCaches" } }}, {"Accessors", 33554821}})
			};
		}

	}
}
