using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.FeatureToggles
{
	/// <summary>
	/// Feature Toggles for G Compiler features.
	/// Export identifier {AD56B4F8-C5F8-493C-B2DF-B9EC3942946F}
	/// </summary>
	[ExportFeatureToggles]
	[PartMetadata("ExportIdentifier", ExportIdentifierKey)]
	[ExposeFeatureToggle(ClassDottedProperties)]
	[ExposeFeatureToggle(CompilerFeatureCategory,
		"Enable transacted reflections on background threads",
		TransactedReflectionsOnBackgroundThread)]
	[ExposeFeatureToggle(CompilerFeatureCategory,
		"Enable non-transacted reflections on background threads",
		NonTransactedReflectionsOnBackgroundThread)]
	[ExposeFeatureToggle(CompilerFeatureCategory,
		"Enable compiling Placeholder Nodes as passthroughs",
		PlaceholderNodeCompile)]
	[ExposeFeatureToggle(CompilerFeatureCategory,
		"Sanity check typedef signature dependencies",
		SanityCheckTypeDefinitionDependenciesTransform)]
	[ExposeFeatureToggle(AppLibEditorCategory,
		"Enable component eager compile and member dependencies",
		ComponentEagerCompileAndMemberDependencies)]
	[ExposeFeatureToggle(CompilerFeatureCategory,
		"Enable component name lookup",
		ComponentNameCache)]
	[ExposeFeatureToggle(CompilerFeatureCategory,
		"Enable compile for external files",
		ExternalFileCompile, CodeReadiness.RC1)]
	public sealed class CompilerFeatureToggles : FeatureTogglesProvider<CompilerFeatureToggles>
	{
		/// <summary>
		/// The value of the {AD56B4F8-C5F8-493C-B2DF-B9EC3942946F} export identifier associated with feature toggles that may be exported.
		/// </summary>
		public const string ExportIdentifierKey = "{AD56B4F8-C5F8-493C-B2DF-B9EC3942946F}";

		/// <summary>
		/// Every public feature name is built from this prefix, so changing it renames every
		/// toggle.
		/// </summary>
		private const string FeaturePrefix = "NI.Compiler.FeatureToggles.";
		private const string CompilerFeatureCategory = "Compiler";
		private const string AppLibEditorCategory = "Application/Library editor";
		/// <summary>
		/// These description strings match the texts written out in the ExposeFeatureToggle
		/// attributes above; keep the two in step when editing.
		/// </summary>
		private const string TransactedReflectionsOnBackgroundThreadDescription = "Enable transacted reflections on background threads";
		private const string NonTransactedReflectionsOnBackgroundThreadDescription = "Enable non-transacted reflections on background threads";
		private const string ComponentEagerCompileAndMemberDependenciesDescription = "Enable component eager compile and member dependencies";
		private const string PlaceholderNodeCompileDescription = "Enable compiling Placeholder Nodes as passthroughs";
		private const string SanityCheckTypeDefinitionDependenciesTransformDescription = "Sanity check typedef signature dependencies";
		private const string ComponentNameCacheDescription = "Enable component name lookup";
		private const string ExternalFileCompileDescription = "Enable compile for external files";

		#region FeatureNames
		/// <summary>
		/// Feature name of the transacted reflections on background thread feature toggle.
		/// </summary>
		public const string TransactedReflectionsOnBackgroundThread = FeaturePrefix + "TransactedReflectionsOnBackgroundThread"; //$NON-NLS-1$

		/// <summary>
		/// Feature name of the non-transacted reflections on background thread feature toggle.
		/// </summary>
		public const string NonTransactedReflectionsOnBackgroundThread = FeaturePrefix + "NonTransactedReflectionsOnBackgroundThread"; //$NON-NLS-1$

		/// <summary>
		/// Feature name of the component eager compile and member dependencies feature toggle.
		/// </summary>
		public const string ComponentEagerCompileAndMemberDependencies = FeaturePrefix + "ComponentEagerCompileAndMemberDependencies"; //$NON-NLS-1$

		/// <summary>
		/// Feature name of the class dotted properties feature toggle.
		/// </summary>
		public const string ClassDottedProperties = FeaturePrefix + "ClassDottedProperties"; //$NON-NLS-1$

		/// <summary>
		/// Feature name of the placeholder node compile feature toggle.
		/// </summary>
		public const string PlaceholderNodeCompile = FeaturePrefix + "PlaceholderNodeCompile"; //$NON-NLS-1$

		/// <summary>
		/// Feature name of the typedef signature dependencies sanity check feature toggle.
		/// </summary>
		public const string SanityCheckTypeDefinitionDependenciesTransform = FeaturePrefix + "SanityCheckTypeDefinitionDependenciesTransform"; //$NON-NLS-1$

		/// <summary>
		/// Feature name of the component name lookup feature toggle.
		/// </summary>
		public const string ComponentNameCache = FeaturePrefix + "ComponentNameCache"; //$NON-NLS-1$

		/// <summary>
		/// Feature name of the external file compile feature toggle.
		/// </summary>
		public const string ExternalFileCompile = FeaturePrefix + "ExternalFileCompile"; //$NON-NLS-1$
		#endregion FeatureNames
		
		/// <summary>
		/// One cache per toggle, created during static initialization; each property getter reads
		/// its cache instead of looking the toggle up again.
		/// </summary>
		private static readonly FeatureToggleValueCache _transactedReflectionsOnBackgroundThread =
			CreateFeatureToggleValueCache(TransactedReflectionsOnBackgroundThread);
		private static readonly FeatureToggleValueCache _nonTransactedReflectionsOnBackgroundThread =
			CreateFeatureToggleValueCache(NonTransactedReflectionsOnBackgroundThread);
		/// <summary>
		/// ComponentEagerCompileAndMemberDependencies is exposed under the Application/Library
		/// editor category, unlike the others, which use the Compiler category.
		/// </summary>
		private static readonly FeatureToggleValueCache _componentEagerCompileAndMemberDependencies =
		CreateFeatureToggleValueCache(ComponentEagerCompileAndMemberDependencies);
		/// <summary>
		/// ClassDottedProperties is exposed with only its name and no category or description,
		/// unlike the other toggles.
		/// </summary>
		private static readonly FeatureToggleValueCache _classDottedProperties =
		CreateFeatureToggleValueCache(ClassDottedProperties);
		private static readonly FeatureToggleValueCache _placeholderNodeCompile =
		CreateFeatureToggleValueCache(PlaceholderNodeCompile);
		private static readonly FeatureToggleValueCache _sanityCheckTypeDefinitionDependenciesTransform =
		CreateFeatureToggleValueCache(SanityCheckTypeDefinitionDependenciesTransform);
		private static readonly FeatureToggleValueCache _componentNameCache =
		CreateFeatureToggleValueCache(ComponentNameCache);
		/// <summary>
		/// ExternalFileCompile is the only toggle exposed with ReleaseCandidate readiness.
		/// </summary>
		private static readonly FeatureToggleValueCache _externalFileCompile =
		CreateFeatureToggleValueCache(ExternalFileCompile);
		
		/// <summary>
		/// Gets the value of the transacted reflections on background thread feature toggle
		/// </summary>
		public static bool IsTransactedReflectionsOnBackgroundThreadEnabled
		{
			get { return _transactedReflectionsOnBackgroundThread.IsEnabled; }
		}

		/// <summary>
		/// Gets the value of the non-transacted reflections on background thread feature toggle
		/// </summary>
		public static bool IsNonTransactedReflectionsOnBackgroundThreadEnabled
		{
			get { return _nonTransactedReflectionsOnBackgroundThread.IsEnabled; }
		}

		/// <summary>
		/// Gets the value of the eager compile of components feature toggle.
		/// </summary>
		public static bool IsComponentEagerCompileAndMemberDependenciesEnabled
		{
			get { return _componentEagerCompileAndMemberDependencies.IsEnabled; }
		}

		/// <summary>
		/// Gets the value of the class dotting properties.
		/// </summary>
		public static bool IsClassDottedPropertiesEnabled
		{
			get { return _classDottedProperties.IsEnabled; }
		}

		/// <summary>
		/// Can be enabled to compile placeholder nodes as passthroughs.
		/// </summary>
		public static bool IsPlaceholderNodeCompileEnabled
		{
			get { return _placeholderNodeCompile.IsEnabled; }
		}

		/// <summary>
		/// Can be enabled to run sanity check updates on typedef signatures after enabling DependenciesBuilder usage.
		/// </summary>
		public static bool IsSanityCheckTypeDefinitionDependenciesTransformEnabled
		{
			get { return _sanityCheckTypeDefinitionDependenciesTransform.IsEnabled; }
		}

		/// <summary>
		/// This toggle enables the look up of component by name file.
		/// </summary>
		public static bool IsComponentNameCacheEnabled
		{
			get { return _componentNameCache.IsEnabled; }
		}

		/// <summary>
		/// This toggle enables the G Compiler to compile external files in the project.
		/// </summary>
		public static bool IsExternalFileCompileEnabled
		{
			get { return _externalFileCompile.IsEnabled; }
		}
	}
}
