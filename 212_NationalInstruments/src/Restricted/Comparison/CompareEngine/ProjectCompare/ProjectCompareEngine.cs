/*
 * Builds a comparable snapshot of a project and compares two such snapshots. For one project, the
 * snapshot holds five groups of wrappers: files, project information, package references, system
 * designer and data management. All five are built under the model read lock. To compare, both
 * snapshots are handed to five sub-engines, which run together while both definitions are
 * read-locked, and the engines are wrapped in a ProjectCompareResult. The grouping methods then
 * turn each engine's results into result groups and give each category its own source and target
 * owner elements. Callers build the content information for both sides before calling
 * CompareDefinitions, and group only the result that call returns.
 */
namespace NationalInstruments.Restricted.Comparison.CompareEngine.ProjectCompare
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using NationalInstruments.Comparison;
	using NationalInstruments.Comparison.SourceModel;
	using NationalInstruments.Comparison.ViewModel;
	using NationalInstruments.ComponentEditor.SourceModel;
	using NationalInstruments.MocCommon.Components.SourceModel;
	using NationalInstruments.Composition;
	using NationalInstruments.Core;
	using NationalInstruments.Linking;
	using NationalInstruments.ProjectExplorer.Design;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Envoys;
	using NationalInstruments.SystemModel.Envoys;

	/// <summary>
	/// The compare engine that compares two projects.
	/// </summary>
	public class ProjectCompareEngine : IDefinitionCompareEngine
	{
		/// <inheritdoc />
		public IDefinitionCompareResult CompareDefinitions(IDefinitionContentInformation source, IDefinitionContentInformation target)
		{
			// The as casts give null for any other kind of content information, so the engine
			// compares only when both sides are project snapshots.
			var sourceInformation = source as ProjectFullContentInformation;
			var targetInformation = target as ProjectFullContentInformation;
			if (sourceInformation != null && targetInformation != null)
			{
				return CompareProjects(sourceInformation, targetInformation);
			}

			// Mixed or non-project inputs return null instead of throwing, so callers must check
			// the result.
			return null;
		}

		/// <inheritdoc />
		public IDefinitionContentInformation CreateFullContentInformationFromDefinition(Definition definition, ICompositionHost host)
		{
			// Each call makes its own builder, so the source and target wrapper hierarchies are
			// built independently.
			var builder = new WrapperHierarchyBuilder(host, (BindingKeyword)string.Empty);
			return BuildContentInformation(definition, builder);
		}

		/// <inheritdoc />
		public void UpdateCompareResultFilterViewModel(ref ICompareResultDocumentFilterViewModel filterViewModel)
		{
			// The parameter is passed by ref: a default filter view model is created only when the
			// caller has none, and an existing one is kept unchanged.
			if (filterViewModel == null)
			{
				filterViewModel = new DocumentFilterViewModel();
			}
		}

		/// <summary>
		/// Builds the full content information of the specified project.
		/// </summary>
		/// <param name="projectContent">The project definition.</param>
		/// <param name="builder">The wrapper hierarchy builder.</param>
		/// <returns>The content information of the project.</returns>
		internal static ProjectFullContentInformation BuildContentInformation(Definition projectContent, WrapperHierarchyBuilder builder)
		{
			var contentInformation = new ProjectFullContentInformation(projectContent);
			// The read lock covers all five wrapper builds, so they see one model state; the using
			// block releases it even if a build throws.
			using (projectContent.AcquireModelReadLock())
			{
				// This is a hard cast, so a definition that is not a Project throws
				// InvalidCastException here, and the lock is still released.
				var project = (Project)projectContent;
				SetFileWrappers(project, builder, contentInformation);
				SetProjectInformationWrappers(project, builder, contentInformation);
				// The package reference and system designer wrappers come from static helpers on
				// those engines, and they write straight into the same content information object.
				PackageReferencesCompareEngine.SetProjectPackageReferencesWrappers(project, builder, contentInformation);
				SystemDesignerCompareEngine.SetSystemDesignerWrappers(project, builder, contentInformation);
				SetDataManagementWrappers(project, builder, contentInformation);
			}

			return contentInformation;
		}

		/// <summary>
		/// Groups the project information compare results.
		/// </summary>
		/// <param name="compareResult">The project compare result.</param>
		/// <returns>The result groups.</returns>
		public static IEnumerable<ResultGroup> GroupProjectInformationCompareResults(ProjectCompareResult compareResult)
		{
			// A null result gives an empty sequence rather than null.
			if (compareResult == null)
			{
				return Enumerable.Empty<ResultGroup>();
			}

			// These groups take each project's project info as their owners.
			var resultGroups = GroupCompareResultItems(compareResult.ProjectInformationCompareEngine).ToList();
			// The owners are set on the same objects held in the materialized list, so the
			// returned groups carry them.
			SetProjectInformationResultGroupOwners(resultGroups, compareResult);
			return resultGroups;
		}

		/// <summary>
		/// Groups all the compare results of the project.
		/// </summary>
		/// <param name="compareResult">The project compare result.</param>
		/// <returns>The result groups.</returns>
		public static IEnumerable<ResultGroup> GroupAllCompareResults(ProjectCompareResult compareResult)
		{
			if (compareResult == null)
			{
				return Enumerable.Empty<ResultGroup>();
			}

			// Each category is grouped separately so that each one can get its own owners before
			// the groups are joined.
			var filesGroups = GroupCompareResultItems(compareResult.FilesCompareEngine);
			var projectInformationGroups = GroupCompareResultItems(compareResult.ProjectInformationCompareEngine);
			var dataManagementGroups = GroupCompareResultItems(compareResult.DataManagementCompareEngine);
			var packageReferencesGroups = GroupCompareResultItems(compareResult.PackageReferencesCompareEngine);
			var systemDesignerGroups = GroupCompareResultItems(compareResult.SystemDesignerCompareEngine);

			// The setters change ResultGroup objects held in the lists that
			// GroupCompareResultItems built, so the concatenation below returns the updated
			// groups.
			SetFilesResultGroupOwners(filesGroups, compareResult);
			SetProjectInformationResultGroupOwners(projectInformationGroups, compareResult);
			SetPackageReferencesResultGroups(packageReferencesGroups, compareResult);
			SetDataManagementResultGroups(dataManagementGroups, compareResult);
			SetSystemDesignerResultGroups(systemDesignerGroups, compareResult);

			// The output order is files, project information, package references, data management,
			// system designer; this differs from the order in which the engines are built.
			return filesGroups
				.Concat(projectInformationGroups)
				.Concat(packageReferencesGroups)
				.Concat(dataManagementGroups)
				.Concat(systemDesignerGroups)
				.ToList();
		}

		private static ProjectCompareResult CompareProjects(ProjectFullContentInformation source, ProjectFullContentInformation target)
		{
			// The source is locked first, then the target, and both locks stay held while the
			// engines are built and run.
			using (source.Definition.AcquireModelReadLock())
			{
				using (target.Definition.AcquireModelReadLock())
				{
					var filesCompareEngine = new FilesCompareEngine(source.Files, target.Files);
					var projectInformationCompareEngine = new ProjectInformationCompareEngine(source.ProjectInformationWrappers, target.ProjectInformationWrappers);
					var packageReferencesCompareEngine = new PackageReferencesCompareEngine(source.PackageReferencesWrappers, target.PackageReferencesWrappers);
					// The system designer engine takes the files engine instance itself, so it
					// depends on the same file comparison that runs alongside it.
					var systemDesignerCompareEngine = new SystemDesignerCompareEngine(source.SystemDesignerWrappers, target.SystemDesignerWrappers, filesCompareEngine);
					var dataManagementCompareEngine = new DataManagementCompareEngine(source.DataManagementWrappers, target.DataManagementWrappers);

					// The five engines are passed as one array to the shared runner instead of
					// being run one by one here.
					CompareEngineBase.RunCompareEngines(new CompareEngineBase[]
					{
						filesCompareEngine,
						projectInformationCompareEngine,
						packageReferencesCompareEngine,
						systemDesignerCompareEngine,
						dataManagementCompareEngine
					});

					// The result keeps the engines for grouping and both definitions, from which
					// the grouping methods later derive the owner elements.
					return new ProjectCompareResult(
						filesCompareEngine,
						projectInformationCompareEngine,
						packageReferencesCompareEngine,
						systemDesignerCompareEngine,
						dataManagementCompareEngine,
						source.Definition,
						target.Definition);
				}
			}
		}

		private static void SetDataManagementWrappers(Project project, WrapperHierarchyBuilder builder, ProjectFullContentInformation projectContentInformation)
		{
			projectContentInformation.DataManagementWrappers = DataManagementCompareEngine.BuildDataManagementContentWrappers(builder, project);
		}

		private static void SetFileWrappers(Project project, WrapperHierarchyBuilder builder, ProjectFullContentInformation projectContentInformation)
		{
			projectContentInformation.Files = FilesCompareEngine.BuildFileWrappers(builder, project);
		}

		private static void SetProjectInformationWrappers(Project project, WrapperHierarchyBuilder builder, ProjectFullContentInformation projectContentInformation)
		{
			// The builder gets a one-element sequence holding the project's info element and a
			// predicate that accepts every element, so nothing is filtered out.
			projectContentInformation.ProjectInformationWrappers = builder.Build(
				EnumerableHelper.ToEnumerable(project.GetProjectInfo()),
				new Predicate<Element>(element => true));
		}

		private static IEnumerable<ResultGroup> GroupCompareResultItems(CompareEngineBase compareEngineBase)
		{
			// The grouper's output is copied into a List so that owner assignments and later
			// enumeration act on the same ResultGroup objects.
			return new List<ResultGroup>(new EmptyRuleGrouper().GroupComparisonResults(compareEngineBase.CompareResults));
		}

		private static void SetFilesResultGroupOwners(IEnumerable<ResultGroup> resultGroups, ProjectCompareResult compareResult)
		{
			foreach (var resultGroup in resultGroups)
			{
				// File groups use the compare result's Source and Target as owners, not a
				// sub-element of the project.
				resultGroup.GroupSourceOwner = compareResult.Source;
				resultGroup.GroupTargetOwner = compareResult.Target;
			}
		}

		private static void SetProjectInformationResultGroupOwners(IEnumerable<ResultGroup> resultGroups, ProjectCompareResult compareResult)
		{
			foreach (var resultGroup in resultGroups)
			{
				resultGroup.GroupSourceOwner = compareResult.SourceProject.GetProjectInfo();
				resultGroup.GroupTargetOwner = compareResult.TargetProject.GetProjectInfo();
			}
		}

		private static void SetPackageReferencesResultGroups(IEnumerable<ResultGroup> resultGroups, ProjectCompareResult compareResult)
		{
			foreach (var resultGroup in resultGroups)
			{
				// Package reference groups are owned by each project's package references envoy
				// under the null target.
				resultGroup.GroupSourceOwner = compareResult.SourceProject.GetPackageReferencesEnvoyUnderNullTarget();
				resultGroup.GroupTargetOwner = compareResult.TargetProject.GetPackageReferencesEnvoyUnderNullTarget();
			}
		}

		private static void SetDataManagementResultGroups(IEnumerable<ResultGroup> resultGroups, ProjectCompareResult compareResult)
		{
			foreach (var resultGroup in resultGroups)
			{
				// Each side's owner is the Envoy of the object that GetOrCreateNullTarget returns,
				// seen as an IQualifiedScopeService; the cast throws if that object does not
				// implement it.
				resultGroup.GroupSourceOwner = ((IQualifiedScopeService)compareResult.SourceProject.GetOrCreateNullTarget()).Envoy;
				resultGroup.GroupTargetOwner = ((IQualifiedScopeService)compareResult.TargetProject.GetOrCreateNullTarget()).Envoy;
			}
		}

		private static void SetSystemDesignerResultGroups(IEnumerable<ResultGroup> resultGroups, ProjectCompareResult compareResult)
		{
			foreach (var resultGroup in resultGroups)
			{
				// System designer groups are owned by the system diagram envoy found for each
				// project.
				resultGroup.GroupSourceOwner = EnvoyManagementUtilities.FindSystemDiagramEnvoy(compareResult.SourceProject);
				resultGroup.GroupTargetOwner = EnvoyManagementUtilities.FindSystemDiagramEnvoy(compareResult.TargetProject);
			}
		}
	}
}
