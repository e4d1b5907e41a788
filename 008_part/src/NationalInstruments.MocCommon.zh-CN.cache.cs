/*
 * Supplies a precomputed composition catalog for one assembly. GetCatalogMetadata describes the
 * assembly and names CachedAssemblyCatalog as the catalog type. GetCatalogIndex maps contract name
 * strings to raw addresses of parameterless static methods that each yield a
 * ComposablePartDefinition, and GetCatalogIdentifier returns a fixed identifier. The definition
 * objects themselves are built only through the three public delegate fields, which the code here
 * never assigns, so a host has to set them before any internal Create method runs.
 * CreatePartDefinition wraps native function-pointer addresses for a part's imports and exports in
 * ordinary Func delegates, so the index can hold plain IntPtr values while the factory only ever
 * sees managed callbacks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// The class holds no state apart from the three factory fields. Each getter builds a brand-new
/// collection on every call, so a caller can change what it receives without affecting later calls.
/// </summary>
public static class CachingStub0
{
	/// <summary>
	/// Builds an ExportDefinition from its owning part and a metadata dictionary. The field is
	/// public and not initialized, so it stays null until a caller assigns it, and until then
	/// invoking CreateExportDefinition throws NullReferenceException.
	/// </summary>
	public static Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;

	/// <summary>
	/// Counterpart of ExportDefinitionFactory for imports. It follows the same null-until-assigned
	/// rule and takes its arguments in the same order: owning part first, metadata second.
	/// </summary>
	public static Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;

	/// <summary>
	/// Receives the part's metadata plus two optional callbacks, each taking the finished part and
	/// returning its imports or its exports. CreatePartDefinition passes null for a callback
	/// whenever the matching address is zero, so an assigned implementation has to cope with null
	/// in either position.
	/// </summary>
	public static Func<IDictionary<string, object>, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>, Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;

	/// <summary>
	/// Pure pass-through to ExportDefinitionFactory. Neither argument is checked here, so what
	/// happens on a null part or null metadata depends entirely on the assigned delegate.
	/// </summary>
	internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition partDefinition, IDictionary<string, object> metadata)
	{
		return ExportDefinitionFactory(partDefinition, metadata);
	}

	/// <summary>
	/// Same pass-through shape as CreateExportDefinition, aimed at ImportDefinitionFactory, with
	/// the same lack of argument checks.
	/// </summary>
	internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition partDefinition, IDictionary<string, object> metadata)
	{
		return ImportDefinitionFactory(partDefinition, metadata);
	}

	/// <summary>
	/// Each non-zero pointer must be the address of a static method with exactly the signature that
	/// takes a ComposablePartDefinition and returns an IEnumerable of ImportDefinition or of
	/// ExportDefinition respectively. The cast back from IntPtr is unchecked, so a pointer to any
	/// other signature gives undefined behavior when called rather than a catchable exception.
	/// </summary>
	internal unsafe static ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> metadata, IntPtr importsFactory, IntPtr exportsFactory)
	{
		// The wrappers are lazy: nothing is called through a pointer here, only later when the
		// factory invokes a Func with a part. For example, a zero importsFactory with a non-zero
		// exportsFactory yields a null imports callback and a live exports callback, and each
		// wrapper forwards whatever part it is given.
		return PartDefinitionFactory(metadata,
			importsFactory != IntPtr.Zero ? new Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)importsFactory.ToPointer())(part)) : null,
			exportsFactory != IntPtr.Zero ? new Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)exportsFactory.ToPointer())(part)) : null);
	}

	public static IDictionary<string, object> GetCatalogMetadata()
	{
		// Returns a two-level dictionary. The outer "Assembly" key holds a nested dictionary with
		// the assembly's location string, a long TimeStamp and its full name. The catalog-type key
		// holds a Type object rather than a string, so a consumer has to read that value as a
		// Type.
		return new Dictionary<string, object>
		{
			{
				"Assembly",
				new Dictionary<string, object>
				{
					{ "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.MocCommon.DLL" },
					{ "TimeStamp", 636728970488500289L },
					{ "FullName", "NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" }
				}
			},
			{
				"System.ComponentModel.Composition.Caching.CatalogType",
				typeof(CachedAssemblyCatalog)
			}
		};
	}

	/// <summary>
	/// Values are untyped addresses taken with the &amp; operator on static methods and cast
	/// through delegate* to IntPtr. A reader must cast each one back to
	/// delegate*&lt;ComposablePartDefinition&gt; and call it to obtain a part; building the
	/// dictionary itself never constructs any part.
	/// </summary>
	public unsafe static IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex()
	{
		// Keys are not exclusive, and one address can sit under several keys. For example,
		// PartDefinitions0.az is listed under both the XmlParserFactoryMethod key and the
		// ExportDefinitionFactory key, so a consumer gathering parts across keys can meet the same
		// address more than once. A contract with no parts is simply absent, so looking it up with
		// the indexer throws KeyNotFoundException, while TryGetValue returns false.
		return new Dictionary<string, IEnumerable<IntPtr>>
		{
			{
				"NationalInstruments.FeatureToggles.IFeatureTogglesProvider",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.k) }
			},
			{
				"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				new IntPtr[18]
				{
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.l),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.m),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.n),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.o),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.p),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.q),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.r),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.u),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ad),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ag),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ap),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.be),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bg),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bn),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.br),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bt),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.di),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dt)
				}
			},
			{
				"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				new IntPtr[58]
				{
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.s),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.t),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ak),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.am),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.an),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ar),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.at),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.au),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aw),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ax),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.az),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ba),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bb),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bd),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bf),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bi),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bj),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bk),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bl),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bm),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bo),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bp),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bs),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bu),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bv),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bx),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bz),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cb),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cc),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cd),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cf),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cg),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ch),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ci),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cj),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ck),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cl),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cm),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cn),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.co),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cp),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cq),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cr),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cs),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ct),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cu),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cv),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cw),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cx),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cz),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.da),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.db),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dc),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dd),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.de),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.df),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dg),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dh)
				}
			},
			{
				"NationalInstruments.Shell.IViewModelFactory",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.v) }
			},
			{
				"NationalInstruments.Shell.IProvideViewModels",
				new IntPtr[2]
				{
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.w),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dv)
				}
			},
			{
				"NationalInstruments.SourceModel.ITypeServiceProvider",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.x) }
			},
			{
				"NationalInstruments.Dfir.DfirDependencyFactoryMethod",
				new IntPtr[3]
				{
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.y),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.z),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aa)
				}
			},
			{
				"NationalInstruments.Compiler.ILinkingMessageHandler",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ab) }
			},
			{
				"NationalInstruments.Dfir.Transforms.IPropertyNodeDecomposition",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ac) }
			},
			{
				"NationalInstruments.Core.IAssemblyResources",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ae) }
			},
			{
				"NationalInstruments.PackageManagement.SourceModel.IElementPackageDependencyDescriptor",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.af) }
			},
			{
				"NationalInstruments.SourceModel.IProjectMutationFactory",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ah) }
			},
			{
				"NationalInstruments.Composition.IDynamicComposition",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ai) }
			},
			{
				"NationalInstruments.PanelCommon.SourceModel.ControlBinder",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aj) }
			},
			{
				"NationalInstruments.PanelCommon.SourceModel.IControlHierarchyValidator",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.al) }
			},
			{
				"NationalInstruments.SourceModel.BatchRuleFactory",
				new IntPtr[2]
				{
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ao),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bh)
				}
			},
			{
				"NationalInstruments.MocCommon.SourceModel.TypeDefinitionMergeScriptCache",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aq) }
			},
			{
				"NationalInstruments.MocCommon.SourceModel.LiteralBuilder",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.av) }
			},
			{
				"NationalInstruments.PanelCommon.SourceModel.IControlFactory",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ay) }
			},
			{
				"ExportDefinitionFactory",
				new IntPtr[3]
				{
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.az),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bm),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dh)
				}
			},
			{
				"NationalInstruments.SourceModel.IMarkupExtensionExpression",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bc) }
			},
			{
				"NationalInstruments.MocCommon.SourceModel.GTypeDefinition",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bm) }
			},
			{
				"NationalInstruments.MocCommon.SourceModel.ILiteralFactory",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bq) }
			},
			{
				"NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo",
				new IntPtr[2]
				{
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bw),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ce)
				}
			},
			{
				"NationalInstruments.SourceModel.IPaletteLoader",
				new IntPtr[2]
				{
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ca),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dk)
				}
			},
			{
				"NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute",
				new IntPtr[3]
				{
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.co),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cv),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cx)
				}
			},
			{
				"NationalInstruments.DynamicProperties.INamespaceSchema",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cy) }
			},
			{
				"NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey",
				new IntPtr[2]
				{
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dj),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ds)
				}
			},
			{
				"NationalInstruments.Shell.IDocumentType",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dl) }
			},
			{
				"NationalInstruments.Shell.IPushCommandContent",
				new IntPtr[2]
				{
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dm),
					(IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dw)
				}
			},
			{
				"NationalInstruments.Shell.IToolWindowType",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dn) }
			},
			{
				"NationalInstruments.MocCommon.Design.DebuggingPaneHasBeenShown",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dp) }
			},
			{
				"NationalInstruments.Shell.IProvidePresentationResources",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dq) }
			},
			{
				"NationalInstruments.MocCommon.Design.TypeDefinitionDocument",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dr) }
			},
			{
				"NationalInstruments.ProjectExplorer.IProjectExplorerInitialization",
				new IntPtr[1] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.du) }
			}
		};
	}

	/// <summary>
	/// Returns the same constant string on every call. It does not depend on the metadata or the
	/// index built by the other methods.
	/// </summary>
	public static string GetCatalogIdentifier()
	{
		return "0";
	}
}
