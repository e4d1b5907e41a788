internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Returns the exports of a part that provides the IParseType contract, tagged with TypeCode
	/// "PolyVI". px and py export the same contract with the same type identity, so TypeCode is the
	/// only metadata entry that tells these three exports apart when an import for IParseType gets
	/// several matches.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> pw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// A new one-element array is built on every call, and CreateExportDefinition runs again
		// each time with partDefinition passed through unchanged. ExportTypeIdentity repeats the
		// contract name, so under MEF matching an import must ask for both. The creation policy
		// key is the name MEF reads from export metadata, and Shared means one instance serves
		// every importer in a container rather than a new one per import.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "Metadata", StandardDictionaryGeneratorStub.d("TypeCode", "PolyVI", "ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555520))
		};
	}
	/// <summary>
	/// Same shape as pw, but the TypeCode entry is "VoidBlock". The TypeCode string must stay
	/// distinct from the ones in pw and py, because it is the only value that differs among the
	/// three IParseType exports.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> px(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Accessors sits beside ContractName and Metadata in the outer call, not inside the
		// metadata. Its value is boxed as object from an int literal, so any code reading it back
		// has to unbox it as int.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "Metadata", StandardDictionaryGeneratorStub.d("TypeCode", "VoidBlock", "ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555521))
		};
	}
	/// <summary>
	/// Third IParseType export, tagged "InterfaceToData"; apart from this tag and the Accessors
	/// number it matches pw and px exactly.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> py(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The inner metadata call takes its entries in the order TypeCode, ExportTypeIdentity,
		// creation policy, which is the same order pw and px use. The Accessors values of pw, px
		// and py are 33555520, 33555521 and 33555522 in turn.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "Metadata", StandardDictionaryGeneratorStub.d("TypeCode", "InterfaceToData", "ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555522))
		};
	}
	/// <summary>
	/// Exports TypeCodeToParseTypeMap under its own contract. Unlike pw to py, it passes no
	/// TypeCode entry, and its inner metadata goes through c with two key and value pairs rather
	/// than d with three.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> pz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The contract name and ExportTypeIdentity are the same full type name. An import that
		// names the type by its default contract matches only while both strings agree, so
		// renaming one of them without the other would stop such an import from finding this
		// export.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.TypeCodeToParseTypeMap", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.TypeCodeToParseTypeMap", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555523))
		};
	}
	/// <summary>
	/// Returns two exports from one part: the shared ClassicFileType contract and the
	/// ClassicLLBType contract. Both definitions are built from the same partDefinition and carry
	/// the same Accessors value, 33555527.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qa(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// ClassicFileType comes first in the array and ClassicLLBType second. An import that
		// collects many ClassicFileType exports receives this part along with the parts from qd,
		// qv and rb. ClassicLLBType can be reached only through the second definition.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555527)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.LLB.ClassicLLBType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.LLB.ClassicLLBType", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555527))
		};
	}
	/// <summary>
	/// Exports LinkRefFactory under a contract equal to its type identity, with the Shared creation
	/// policy and no other metadata.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The array is allocated anew on each call. Callers that keep the result, or write into it
		// through an array cast, therefore cannot affect what a later call returns.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefFactory", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555533))
		};
	}
	/// <summary>
	/// Exports LinkResourceParser as a single shared export. It uses the same two-entry metadata
	/// form as LinkRefFactory in qb.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The definition has no TypeCode or other distinguishing entry. An importer can only
		// select it by the LinkResourceParser contract name and type identity.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkResourceParser", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkResourceParser", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555538))
		};
	}
	/// <summary>
	/// Second method that adds a specific file type next to ClassicFileType, here
	/// ClassicRuntimeMenuType. Both exports carry Accessors 33555665.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qd(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The two definitions differ only in their contract name and type identity strings. Adding
		// a third specific type to this part means adding another CreateExportDefinition element
		// with the same partDefinition and Accessors value.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555665)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.RuntimeMenu.ClassicRuntimeMenuType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.RuntimeMenu.ClassicRuntimeMenuType", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555665))
		};
	}
	/// <summary>
	/// Exports RuntimeMenuParser with shared creation. This is a separate contract from the
	/// ClassicRuntimeMenuType exported in qd, so the parser and the file type are imported
	/// independently.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qe(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The single element uses Accessors 33555670; the metadata keys stay limited to
		// ExportTypeIdentity and the creation policy.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.RuntimeMenu.RuntimeMenuParser", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.RuntimeMenu.RuntimeMenuParser", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555670))
		};
	}
	/// <summary>
	/// Exports HeapObjectMutationController as one shared export whose contract name equals its
	/// type identity.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qf(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Because the creation policy is Shared, every import of this contract in one container
		// receives the same instance. State kept by that instance is therefore visible to all its
		// importers.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.Mutation.HeapObjectMutationController", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.Mutation.HeapObjectMutationController", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555681))
		};
	}
	/// <summary>
	/// Exports Binary2ParserFactory under its own contract, using the two-entry metadata form.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Accessors is 33555695 here. As in every method of this class, the metadata object is
		// built freshly inside the call, so no metadata dictionary instance is shared between
		// calls.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.Binary2ParserFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.Binary2ParserFactory", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555695))
		};
	}
	/// <summary>
	/// Exports EndianBinaryReaderFactory as a shared export. FromBigEndian and FromLittleEndian in
	/// qi and qj are exported as separate contracts.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The contract string and ExportTypeIdentity must match the full type name exactly,
		// including the namespace; the MEF contract match is an exact string comparison.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.EndianBinaryReaderFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.EndianBinaryReaderFactory", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555701))
		};
	}
	/// <summary>
	/// Exports FromBigEndian under its own contract name. Code that needs this variant imports it
	/// by that name and does not go through a shared interface.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qi(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Single definition with Accessors 33555704, one below the value in qj.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.FromBigEndian", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.FromBigEndian", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555704))
		};
	}
	/// <summary>
	/// Exports FromLittleEndian, the counterpart of qi. The two carry distinct contract names, so
	/// neither can be returned for an import of the other.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Apart from the type name and the Accessors value 33555705, this definition is built
		// exactly like the one in qi.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.FromLittleEndian", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.FromLittleEndian", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555705))
		};
	}
	/// <summary>
	/// Exports UncompressedBitConverterFactory as a shared export, separate from
	/// CompressedBitConverterFactory in ql.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The contract and type identity strings name the concrete factory type. An import must
		// therefore name this exact type, not a base or interface, to match.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.UncompressedBitConverterFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.UncompressedBitConverterFactory", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555719))
		};
	}
	/// <summary>
	/// Exports CompressedBitConverterFactory, the second bit converter factory. Its distinct
	/// contract name keeps it from being returned for an import of the uncompressed one.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ql(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Accessors is 33555721, and the metadata again holds only the type identity and the
		// Shared creation policy.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.CompressedBitConverterFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.CompressedBitConverterFactory", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555721))
		};
	}
	/// <summary>
	/// Exports StreamPaddingContextFactory as a single shared export under its own type name.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qm(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The method takes no other input than partDefinition, and it returns the same shape of
		// result whatever part is given.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.StreamPaddingContextFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.StreamPaddingContextFactory", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555724))
		};
	}
	/// <summary>
	/// Exports under the bare contract name "Time128Parser" while declaring the ISpecialParser type
	/// identity, unlike the other single exports here, whose contract name equals their type
	/// identity.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qn(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Under MEF matching, an import must name the contract string "Time128Parser" and expect
		// the ISpecialParser type identity. Importing ISpecialParser by its default contract would
		// not find this export, and changing either string changes which imports see it.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "Time128Parser", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555734))
		};
	}
	/// <summary>
	/// Exports CompactPascalStringListParser under its full type name with shared creation.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qo(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Like the other parser exports, it passes no TypeCode entry. Only the contract name
		// identifies it, not metadata filtering.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.Parsers.CompactPascalStringListParser", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.Parsers.CompactPascalStringListParser", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555735))
		};
	}
	/// <summary>
	/// Exports LoadedMappingFileManager, which lives in a SourceMapping namespace rather than the
	/// Classic ones, under the same two-entry metadata form.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qp(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Shared creation means a single instance of this export serves every import of it within
		// one container. Accessors is 33555753.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Conversion.SourceMapping.LoadedMappingFileManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.SourceMapping.LoadedMappingFileManager", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555753))
		};
	}
	/// <summary>
	/// Exports a tool window description under the IToolWindowType contract. Its metadata is
	/// written out as a Dictionary&lt;string, object&gt; literal instead of a
	/// StandardDictionaryGeneratorStub call, and it has no creation policy entry.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The dictionary is sized to 13, which equals its entry count, so the initializer never
		// grows it. Every entry goes through Add, so a repeated key would throw ArgumentException
		// whenever this method runs. Name and MenuName hold the same text. The creation time,
		// mode, location and visibility values are boxed as their NationalInstruments.Shell enum
		// types, Weight as the double 0.5 and ForceOpenPinned as a bool. Readers must unbox each
		// value to exactly that type.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IToolWindowType", "Metadata", new global::System.Collections.Generic.Dictionary<string, object>(13)
			{
				{
					"UniqueID",
					(object)"{6730DA61-4CA6-4DE0-AC91-FB2D9CE613AA}"
				},
				{
					"Name",
					(object)"Konvertierungsprotokoll"
				},
				{
					"MenuName",
					(object)"Konvertierungsprotokoll"
				},
				{
					"SmallImagePath",
					(object)""
				},
				{
					"LargeImagePath",
					(object)""
				},
				{
					"DefaultCreationTime",
					(object)global::NationalInstruments.Shell.ToolWindowCreationTime.OnApplicationStartup
				},
				{
					"DefaultCreationMode",
					(object)global::NationalInstruments.Shell.ToolWindowCreationMode.Pinned
				},
				{
					"DefaultLocation",
					(object)global::NationalInstruments.Shell.ToolWindowLocation.Right
				},
				{
					"AssociatedDocumentType",
					(object)""
				},
				{
					"Weight",
					(object)0.5
				},
				{
					"ForceOpenPinned",
					(object)true
				},
				{
					"VisibleInApplicationMenu",
					(object)global::NationalInstruments.Shell.VisibilityOption.Visible
				},
				{
					"ExportTypeIdentity",
					"NationalInstruments.Shell.IToolWindowType"
				}
			}, "Accessors", (object)33555785))
		};
	}
	/// <summary>
	/// Returns two exports with identical metadata under the contract names XmlParserFactoryMethod
	/// and ExportDefinitionFactory. Their ExportTypeIdentity has the form of a method signature, a
	/// return type followed by its parameter type in parentheses, which is the form MEF uses for
	/// method exports. The key "MembertType" holds a boxed MemberTypes.Method, and readers must use
	/// that exact key spelling.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qr(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// XmlLocalName and XmlNamespace are one-element string arrays, so readers get an array
		// even for a single value, while ModelDefinitionType is a plain string. Both definitions
		// call e for the outer and the inner metadata and share the Accessors value 100674566,
		// which like the others is boxed as an int.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[]
			{
				"ConversionReport"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/PlatformFramework"
			}, "ModelDefinitionType", "NationalInstruments.ConversionReport.ConversionReport", "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100674566)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[]
			{
				"ConversionReport"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/PlatformFramework"
			}, "ModelDefinitionType", "NationalInstruments.ConversionReport.ConversionReport", "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)global::System.Reflection.MemberTypes.Method, "Accessors", (object)100674566))
		};
	}
	/// <summary>
	/// Exports an IEnvoyServiceFactory whose metadata lists three provided interfaces and binds to
	/// the ConversionReport model definition type. qr gives the same type name as
	/// ModelDefinitionType.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qs(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// ProvidedInterface, BindsToModelDefinitionType and ImmediateBind are arrays of lengths
		// three, one and one, and ImmediateBind is a bool array holding a single true. No creation
		// policy entry is passed, as in qq and qr.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]
			{
				"NationalInstruments.ProjectExplorer.IProjectItemInfo",
				"NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems",
				"NationalInstruments.SourceModel.Envoys.IImmediateBindService"
			}, "BindsToModelDefinitionType", new string[]
			{
				"NationalInstruments.ConversionReport.ConversionReport"
			}, "ImmediateBind", new bool[]
			{
				true
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555787))
		};
	}
	/// <summary>
	/// Exports BaseOutputWriter and JsonpOutputWriter from one part. Both definitions use the same
	/// partDefinition and the Accessors value 33555825, so an import of either contract is served
	/// by this part.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qt(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Each writer keeps its own contract name, so asking for BaseOutputWriter does not return
		// the JsonpOutputWriter definition, even though both come from the same part.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Conversion.Classic.BaseOutputWriter", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.BaseOutputWriter", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555825)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Conversion.Classic.JsonpOutputWriter", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.JsonpOutputWriter", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555825))
		};
	}
	/// <summary>
	/// Exports GenerateOutput together with IResetState. qw also exports IResetState, so an import
	/// that accepts many IResetState exports gets both this part and the part from qw.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qu(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Both definitions carry Accessors 33555831 and the Shared creation policy, so one
		// instance answers both the GenerateOutput import and the IResetState import within a
		// container.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Conversion.Classic.GenerateOutput", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.GenerateOutput", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555831)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.IResetState", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.IResetState", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555831))
		};
	}
	/// <summary>
	/// Exports ClassicFileType together with ClassicPaletteType, following the same two-contract
	/// pattern as qa and qd.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Accessors is 33555838 for both definitions. The ClassicFileType element comes first, as
		// in the other file type methods.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555838)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Conversion.Classic.Palette.ClassicPaletteType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.Palette.ClassicPaletteType", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555838))
		};
	}
	/// <summary>
	/// Exports IPasswordStore together with IResetState. Both are interface contracts whose names
	/// match their type identity.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Because IResetState is also exported by qu, code that imports it as a single export
		// would find more than one match in a container holding both parts.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Conversion.Classic.VI.IPasswordStore", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.VI.IPasswordStore", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555867)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.IResetState", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.IResetState", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555867))
		};
	}
	/// <summary>
	/// Exports GlobalVirtualInstrumentParserFactory under its full type name as one shared export.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qx(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Accessors is 33555883, and the metadata holds only the type identity and the creation
		// policy.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Conversion.Classic.VI.Parsers.GlobalVirtualInstrumentParserFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.VI.Parsers.GlobalVirtualInstrumentParserFactory", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555883))
		};
	}
	/// <summary>
	/// Exports CustomControlParserFactory, one of the VI parser factories that this class exports
	/// as separate contracts, each through its own method.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qy(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The factory is selected only by its contract name, because no TypeCode or other
		// distinguishing key is included.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Conversion.Classic.VI.Parsers.CustomControlParserFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.VI.Parsers.CustomControlParserFactory", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555885))
		};
	}
	/// <summary>
	/// Exports LabVIEWFontTableParser from the VI parsers namespace with shared creation.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> qz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This single definition uses Accessors 33555890; like every method here, it returns a new
		// array on each call.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Conversion.Classic.VI.Parsers.LabVIEWFontTableParser", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.VI.Parsers.LabVIEWFontTableParser", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555890))
		};
	}
	/// <summary>
	/// Exports VirtualInstrumentParserFactory, which is a separate contract from
	/// GlobalVirtualInstrumentParserFactory in qx.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ra(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The two VI parser factory names differ only by their leading word, and the contract
		// match is on the exact string. Each of the two must therefore keep its full name to stay
		// separately importable.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Conversion.Classic.VI.Parsers.VirtualInstrumentParserFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.VI.Parsers.VirtualInstrumentParserFactory", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555893))
		};
	}
	/// <summary>
	/// Exports only the shared ClassicFileType contract, without the second specific type that qa,
	/// qd and qv add.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> rb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The one definition carries Accessors 33555908. Like the other ClassicFileType exports,
		// it uses the same contract and type identity string, so all of them answer the same
		// import.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555908))
		};
	}
}
