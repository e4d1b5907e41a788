using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
	/// <summary>
	/// Renames project items or component members, and updates all references in the project to those items or members.
	/// </summary>
	public abstract class DependencyUpgrader
	{
		/// <summary>
		/// Constructor
		/// </summary>
		protected DependencyUpgrader()
		{
		}

		/// <summary>
		/// Gets the updated qualified name for a given dependency. May return null if the name should not be updated.
		/// </summary>
		/// <param name="qualifiedName">The dependency.</param>
		protected abstract QualifiedName? GetUpdatedQualifiedName(QualifiedName qualifiedName);

		/// <summary>
		/// Applies upgrades to Envoys contained within the component. May load and unload files over the course of applying the upgrade and saving the resulting document, so this method must only be called when the component's files are not loaded.
		/// </summary>
		/// <param name="envoys">All top level <see cref="Envoy"/>s found in the application of interest.</param>
		public async Task ApplyUpgradesToEnvoysAsync(IEnumerable<Envoy> envoys)
		{
			// We keep a list of references to our loaded files to ensure
			// they don't get garbage collected while we are holding models
			// from those files.
			IList<ILockedSourceFile> loadedFiles = null;
			try
			{
				// Every envoy and its descendant source files are loaded before any refactoring
				// starts, so references across files can resolve while names are rewritten. The
				// returned list is the only thing that keeps those files alive until the finally
				// block disposes them.
				var loadedDocuments = await LoadEnvoysAndDescendantsInParallelAsync(envoys);
				loadedFiles = loadedDocuments;
				var tasks = new List<Task>();
				// Only envoys with a loaded ReferenceDefinition are refactored. An envoy whose
				// load failed and was passed to OnException has none, so it is skipped rather than
				// ending the batch.
				foreach (var envoy in envoys.Where(envoy => envoy.ReferenceDefinition != null))
				{
					tasks.Add(RefactorSourceFileAsync(envoy));
				}
				await Task.WhenAll(tasks);
			}
			finally
			{
				CleanupLoadedFiles(loadedFiles);
			}
		}

		private async Task<IList<ILockedSourceFile>> LoadEnvoysAndDescendantsInParallelAsync(IEnumerable<Envoy> envoys)
		{
			var loadTasks = new List<Task<IList<ILockedSourceFile>>>();
			foreach (var envoy in envoys)
			{
				loadTasks.Add(LoadEnvoyAndDescendantsCoreAsync(envoy));
			}
			try
			{
				await Task.WhenAll(loadTasks);
			}
			catch (Exception)
			{
				// Files locked by the loads that succeeded would otherwise never reach a caller.
				CleanupLoadedFiles(loadTasks
					.Where(task => task.Status == TaskStatus.RanToCompletion)
					.SelectMany(task => task.Result));
				throw;
			}
			// Reading Result is safe here because WhenAll has already completed every task. If any
			// load faulted, WhenAll throws before this line is reached.
			return loadTasks.SelectMany(task => task.Result).ToList();
		}

		private async Task<IList<ILockedSourceFile>> LoadEnvoyAndDescendantsCoreAsync(Envoy envoy)
		{
			var loadedFiles = new List<ILockedSourceFile>();
			try
			{
				var sourceFile = await LoadEnvoyAsync(envoy);
				if (sourceFile != null)
				{
					loadedFiles.Add(sourceFile);
					var envoyDescendants = GetDescendantSourceFileReferences(envoy);
					if (envoyDescendants.Any())
					{
						// This recursion stops at source-file boundaries. Each nested source-file
						// reference loads its own subtree in turn, and the results are flattened
						// into one list.
						loadedFiles.AddRange(await LoadEnvoysAndDescendantsInParallelAsync(envoyDescendants));
					}
				}
			}
			catch (Exception)
			{
				// If any load in this subtree throws, the files already locked here are disposed
				// before the exception is rethrown. Once the exception propagates, no caller will
				// ever see this list.
				CleanupLoadedFiles(loadedFiles);
				throw;
			}
			return loadedFiles;
		}

		private async Task<ILockedSourceFile> LoadEnvoyAsync(Envoy envoy)
		{
			ILockedSourceFile sourceFile = null;
			try
			{
				sourceFile = await envoy.LoadAsync();
			}
			catch (EnvoyLoadException e)
			{
				// An EnvoyLoadException is reported through OnException and turned into a null
				// return, so one unreadable file does not stop the other loads. Any other
				// exception type still propagates.
				OnException(e, envoy.GetReferencedFileService().StoragePath);
			}
			return sourceFile;
		}

		private IEnumerable<Envoy> GetDescendantSourceFileReferences(Envoy envoy)
		{
			var referencedEnvoyManager = envoy.GetReferencedEnvoyManager();
			if (referencedEnvoyManager != null)
			{
				return GetDescendantsDownToSourceFileBoundaries(referencedEnvoyManager)
					.OfType<Envoy>()
					.Where(descendant => descendant.IsSourceFileReference());
			}
			return Enumerable.Empty<Envoy>();
		}

		private async Task RefactorSourceFileAsync(Envoy envoy)
		{
			if (envoy.ReferenceDefinition != null)
			{
				var isModified = await UpdateDependenciesAsync(envoy.ReferenceDefinition);
				var envoyManager = envoy.GetReferencedEnvoyManager();
				if (envoyManager != null)
				{
					// Both steps always run, because the compound assignment does not
					// short-circuit. Members inside the envoy manager are updated even when the
					// reference definition had nothing to change.
					isModified |= await UpdateDependenciesAsync(envoyManager);
				}
				if (isModified)
				{
					// The read-only flag is cleared only when there is something to save.
					// Unmodified files keep their attributes.
					RemoveReadOnlyAttribute(envoy.GetFilePath());

					// We've been saving the ProjectItems' files as the process
					// has continued but the Envoy needs to be saved after being
					// notified about any of its contained ProjectItems being modified.
					await envoy.SaveAsync();
				}
			}
		}

		private static void CleanupLoadedFiles(IEnumerable<ILockedSourceFile> loadedFiles)
		{
			if (loadedFiles != null)
			{
				foreach (var sourceFile in loadedFiles)
				{
					sourceFile.Dispose();
				}
			}
		}

		private void RemoveReadOnlyAttribute(string filePath)
		{
			try
			{
				var attributes = LongPathFile.GetAttributes(filePath);
				if (attributes.HasFlag(FileAttributes.ReadOnly))
				{
					LongPathFile.SetAttributes(filePath, attributes & ~FileAttributes.ReadOnly);
				}
			}
			catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
			{
				// We don't fail if we can't remove the attribute, but we will still
				// modify the file which will throw the appropriate errors.
			}
		}

		private async Task<bool> UpdateDependenciesAsync(Definition definition)
		{
			try
			{
				// Wait for dependency initialization to prevent any issues from prematurely updating dependencies, such as
				// error-resolution solutions being in a disconnected state and being orphaned rather than removed after 
				// their targets are updated.
				await WaitForDependencyInitialization(definition);
				
			}
			catch (EnvoyLoadException)
			{
				return false;
			}
			// An EnvoyManager gathers dependencies from all descendants above source-file
			// boundaries. While doing so it refactors and saves each nested source file, so the
			// nested files are written before the parent's own transaction commits.
			var dependencies = definition is EnvoyManager envoyManager
				? await GetAndRecursivelyUpdateDependenciesFromEnvoyManager(envoyManager)
				: definition.AllDependencies;
			var sourceFileWasModified = false;
			using (var transactionToUpdateDependencies = definition.TransactionManager.BeginTransaction(
				"Update dependencies' names"))
			{
				sourceFileWasModified = UpdateDependencies(dependencies);
				// The transaction is committed without undo history. A rename refactoring is not
				// meant to be undone one step at a time inside the editor.
				transactionToUpdateDependencies.CommitAndDiscardUnsafely();
			}
			return sourceFileWasModified;
		}
		
		private static async Task WaitForDependencyInitialization(Definition definition)
		{
			var dependencyInitializationOptions = new DependencyInitializationOptions
			{
				WaitForAllDependencies = true,
			};
			await definition.WaitForDependencyInitializationAsync(null, dependencyInitializationOptions);
		}
		
		private bool UpdateDependencies(IEnumerable<IQualifiedDependency> dependencies)
		{
			var isModified = false;
			foreach (var qualifiedDependency in dependencies)
			{
				if (qualifiedDependency == null)
				{
					// A null entry is treated as an unsupported dependency kind and throws. This
					// aborts the whole update for this definition.
					ExceptionGenerator.ThrowInvalidOperation(
						"Unsupported IQualifiedDependency detected during rename refactoring.");
				}
				// Empty target names never reach GetUpdatedQualifiedName and are handed to
				// OnDependencyTargetEmpty instead. That hook does nothing unless a subclass
				// overrides it.
				if (qualifiedDependency.TargetName.IsEmpty)
				{
					OnDependencyTargetEmpty(qualifiedDependency);
				}
				else
				{
					isModified |= TryUpdateOneDependency(qualifiedDependency);
				}
			}
			return isModified;
		}

		private async Task<IEnumerable<IQualifiedDependency>> GetAndRecursivelyUpdateDependenciesFromEnvoyManager(EnvoyManager envoyManager)
		{
			var dependencies = new List<IQualifiedDependency>();
			var descendantsToKeep = GetDescendantsDownToSourceFileBoundaries(envoyManager);
			foreach (var descendantElement in descendantsToKeep)
			{
				if (descendantElement.IsSourceFileReference())
				{
					// We will iterate down until we hit all references to source file references.
					await RefactorSourceFileAsync((Envoy)descendantElement);
				}
				// Iterate over descendants that have dependencies.
				var dependencyCollection = (descendantElement as IQualifiedSource)?.Dependencies;
				if (dependencyCollection != null)
				{
					foreach (var dependency in dependencyCollection)
					{ 
						dependencies.Add(dependency);
					}
				}
			}
			return dependencies;
		}

		private static IEnumerable<Element> GetDescendantsDownToSourceFileBoundaries(EnvoyManager envoyManager)
		{
			IEnumerable<Element> descendantsToKeep;
			using (envoyManager.AcquireModelReadLock())
			{
				// The descendant list is copied inside the read lock so callers can iterate it
				// after the lock is released. The predicate stops the walk from descending into
				// source-file references, although those references are still included in the
				// list.
				descendantsToKeep = envoyManager.GetDescendantsBreadthFirst(element => !element.IsSourceFileReference()).ToList();
			}
			return descendantsToKeep;
		}

		/// <summary>
		/// Update <paramref name="qualifiedDependency"/> with what we believe
		/// is its new name.
		/// </summary>
		/// <returns>True if the name was updated; otherwise false.</returns>
		private bool TryUpdateOneDependency(IQualifiedDependency qualifiedDependency)
		{
			var oldQualifiedName = qualifiedDependency.TargetName;
			if (oldQualifiedName.IsEmpty)
			{
				return false;
			}
			var newQualifiedName = GetUpdatedQualifiedName(oldQualifiedName);
			// A null result from GetUpdatedQualifiedName means this dependency keeps its name and
			// does not count as a modification.
			if (newQualifiedName.HasValue)
			{
				qualifiedDependency.UpdateTargetNameForAbsoluteNameChange(newQualifiedName.Value);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Specific rename refactoring can override this method to implement custom
		/// handling of empty dependency names. Upgraders that do not rely on dependencies
		/// with names empty will not need to override this method.
		/// </summary>
		/// <param name="qualifiedDependency">Dependency to act on.</param>
		protected virtual void OnDependencyTargetEmpty(IQualifiedDependency qualifiedDependency)
		{

		}

		/// <summary>
		/// Create, add, and save an upgrade file for a given component for a given dependency name mapping.
		/// </summary>
		/// <param name="componentDefinition">The component definition to which to add the upgrade file definition.</param>
		/// <param name="nameMap">A mapping of old to new names.</param>
		/// <param name="upgradeFileSavePath">The path to which to save the upgrade file to the disk.</param>
		/// <remarks>This method should only be called after all changes to dependency names have been made.</remarks>
		public static async Task CreateAndAddUpgradeFileAsync(
			ComponentDefinition componentDefinition, 
			Dictionary<QualifiedName, QualifiedName> nameMap, 
			string upgradeFileSavePath = "")
		{
			// This assumes the component file name ends in ".gcomp". For example, "Foo.gcomp"
			// becomes "Foo.upgrade". If the name has no ".gcomp", it is left unchanged, and the
			// upgrade file would then share the component's name.
			var upgradeFileFileName = componentDefinition.Name.Last.Replace(".gcomp", ".upgrade");
			if (string.IsNullOrEmpty(upgradeFileSavePath))
			{
				// If no file path is provided, save the upgrade file to the project's component directory.
				upgradeFileSavePath = LongPath.Combine(
					LongPath.GetDirectoryName(componentDefinition.EnvoyManager.StoragePath),
					upgradeFileFileName);
			}
			try
			{
				// XmlWriter.Create overwrites any existing file at this path. Rerunning the method
				// therefore replaces the previous mapping instead of merging with it.
				using (var xmlWriter = XmlWriter.Create(upgradeFileSavePath, GetXmlWriterSettingsForUpgradeFile()))
				{
					xmlWriter.WriteStartElement(LocalizationHelpers.NotLocalized("upgradefile"));
					xmlWriter.WriteAttributeString(
						LocalizationHelpers.NotLocalized("version"),
						UpgradeFileLoader.CurrentUpgradeFileVersion.ToString());
					xmlWriter.WriteStartElement(LocalizationHelpers.NotLocalized("files"));
					// Each map entry becomes one file element holding the encoded old and new
					// names. Dictionary order is not guaranteed, so the order of the elements is
					// not stable.
					foreach (var fileEntry in nameMap)
					{
						xmlWriter.WriteStartElement(LocalizationHelpers.NotLocalized("file"));
						xmlWriter.WriteAttributeString(
							LocalizationHelpers.NotLocalized("old-name"),
							fileEntry.Key.ToEncodedString());
						xmlWriter.WriteAttributeString(
							LocalizationHelpers.NotLocalized("new-name"),
							fileEntry.Value.ToEncodedString());
						xmlWriter.WriteEndElement();
					}
					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndElement();
				}
				// We don't want to have multiple copies of the same .upgrade file
				// within the same component.
				if (!ComponentContainsUpgradeFile(componentDefinition, upgradeFileFileName))
				{
					// Add the file to the ComponentDefinition to help with the rename
					// refactoring updates.
					await componentDefinition.ImportFilesAsync(
						componentDefinition.RootNamespace,
						new List<string>{upgradeFileSavePath});
				}
			}
			catch (IOException ioException)
			{
				NIMessageBox.Show(ioException.Message);
			}
		}
		
		private static XmlWriterSettings GetXmlWriterSettingsForUpgradeFile()
		{
			return new XmlWriterSettings
			{
				Indent = true,
				IndentChars = LocalizationHelpers.NotLocalized("\t")
			};
		}
		
		private static bool ComponentContainsUpgradeFile(ComponentDefinition componentDefinition, string upgradeFileName)
		{
			return componentDefinition
				.GetDescendantEnvoysBreadthFirst()
				.Where(envoy => envoy.ModelDefinitionType == (BindingKeyword)"NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType")
				.Any(envoy => envoy.Name.Last == upgradeFileName);
		}
		
		/// <summary>
		/// Rename refactors all of the affected dependencies that target the
		/// target being renamed.
		/// </summary>
		/// <param name="target">Rename target to perform rename refactoring
		/// for.</param>
		/// <param name="nameMap">Dictionary with mapping from old qualified name to new qualified name.</param>
		/// <param name="inEditor"><see langword="true"/> if the package is being upgraded in the package editor.</param>
		public static Task ApplyNameRefactoringAsync(ITargetScopeService target, Dictionary<QualifiedName, QualifiedName> nameMap, bool inEditor)
		{
			// Find all the envoys that need a rename refactoring, load their
			// files and update their dependencies.
			var envoysToRefactor = new List<Envoy>();
			foreach (var name in nameMap.Values)
			{
				// Resolution uses the new names, because the renames are expected to have already
				// happened when this runs. Names that do not resolve to a source-file reference
				// are silently skipped.
				var resolvedEnvoys = target.Scope.Resolve(name, new ResolveOptions(AutoResolveModes.None));
				var envoyToRefactor = resolvedEnvoys.FirstOrDefault(e => e.IsSourceFileReference());
				if (envoyToRefactor != null)
				{
					envoysToRefactor.Add(envoyToRefactor);
				}
			}

			Func<IList<IQualifiedDependency>, Action<int>, RefactorDependencyResults, Task> createDependencyToNewTargetMap =
				(dependencies, progress, results) =>
				{
					UpdateDependencies(CreateDependencyToNewTargetMap(dependencies));
					return AsyncHelpers.CompletedTask;
				};

			return target.Envoy.Project.UpdateDependenciesAndRefactorAsync(
				envoysToRefactor,
				FindDependencyFlags.DoNotErrorIfImpactedLibrariesAreInUse,
				null,
				createDependencyToNewTargetMap);
		}

		private static void UpdateDependencies(Dictionary<IQualifiedDependency, Envoy> dependenciesAndEnvoys)
		{
			foreach (var pair in dependenciesAndEnvoys)
			{
				var dependency = pair.Key;
				var envoy = pair.Value;
				if (dependency != null && envoy != null)
				{
					Log.Assert(0x63430058, !envoy.IsUnderNullTarget(),
						"A dependency resolved to an Envoy under the NullTarget: " + dependency.TargetName);

					// A dependency with no owning element is updated directly to a relative name,
					// outside any transaction. One that has an element keeps its absolute or
					// relative form inside that element's transaction.
					if (dependency.Element is not { } element)
					{
						dependency.UpdateTargetNameForAbsoluteNameChange(envoy.MakeRelativeDependencyName());
						continue;
					}
					element.TransactionManager.Transact("Update dependency name", () =>
					{
						var targetName = dependency.TargetName.IsAbsolute
							? envoy.MakeAbsoluteQualifiedName()
							: envoy.MakeRelativeDependencyName();
						dependency.UpdateTargetNameForAbsoluteNameChange(targetName);
					});
				}
			}
		}

		private static Dictionary<IQualifiedDependency, Envoy> CreateDependencyToNewTargetMap(IList<IQualifiedDependency> dependencies)
		{
			var dependenciesAndEnvoys = new Dictionary<IQualifiedDependency, Envoy>();
			foreach (var dependency in dependencies)
			{
				// First() throws when a dependency has no resolved targets. Add throws when the
				// same dependency object appears twice in the list.
				var envoy = dependency.QualifiedTargets.First();
				dependenciesAndEnvoys.Add(dependency, envoy);
			}
			return dependenciesAndEnvoys;
		}

		/// <summary>
		/// Handles exceptions generated while trying to load an Envoy.
		/// </summary>
		/// <param name="exception">Exception to handle.</param>
		/// <param name="filePath">Path to the file that failed to load.</param>
		protected abstract void OnException(Exception exception, string filePath);
	}
}
