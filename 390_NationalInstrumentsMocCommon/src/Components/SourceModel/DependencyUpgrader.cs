using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
  /// <summary>
  /// Helper class to facilitate upgrading from one version of a group of related documents to another by manually updating broken
  /// dependencies.
  /// </summary>
  public abstract class DependencyUpgrader
  {
    /// <summary>
    /// Applies the upgrades to the given envoys, including their descendants.
    /// </summary>
    /// <param name="envoys">The envoys.</param>
    public async Task ApplyUpgradesToEnvoysAsync(IEnumerable<Envoy> envoys)
    {
      // An empty sequence returns before First() below, which would otherwise throw; the project
      // linker is taken from the first envoy only, so all envoys are assumed to share one project.
      if (!envoys.Any())
      {
        return;
      }

      //All the loaded files will get cleaned in the finally below.
      IList<ILockedSourceFile> loadedFiles = null;
      // The outer finally disposes whatever was loaded, even when loading, refactoring or saving
      // throws; loadedFiles stays null if loading itself fails, and cleanup accepts null.
      try
      {
        var linker = envoys.First().Project.Linker;

        // Export-changed notifications are held back while files are rewritten; the matching End
        // call sits in a finally so the batch is closed even when a load or refactor throws.
        linker.BeginBatchDeferExportsChanged();
        try
        {
          //Keep track of the loaded files so we can cleanup later.
          loadedFiles = await LoadEnvoysAndDescendantsInParallelAsync(envoys);

          //Now that we've loaded the files in parallel we can refactor them in parallel as well
          var refactorTasks = new List<Task>();
          // Only envoys with a reference definition are refactored, but every loaded file,
          // descendants included, is saved and disposed.
          foreach (var envoy in envoys.Where(envoy => envoy.ReferenceDefinition != null))
          {
            refactorTasks.Add(RefactorSourceFileAsync(envoy));
          }

          await Task.WhenAll(refactorTasks);
        }
        finally
        {
          // Saving waits until after this call so each file is written once, after all deferred
          // export changes have been applied.
          await linker.EndBatchDeferExportsChangedAsync();
        }

        //Save the files after the deferExportsChanged batch process has completed to ensure the files will only be modified once
        await SaveFilesIfNecessaryAsync(loadedFiles);
      }
      finally
      {
        // Every ILockedSourceFile returned by the loader must be disposed here, whether or not it
        // was saved.
        CleanupLoadedFiles(loadedFiles);
      }
    }

    /// <summary>
    /// Loads all the Envoys and their descendants in parallel and returns a list containing all the successfully loaded files. The returned list does not contain null elements.
    /// </summary>
    /// <remarks>
    /// Note: This means __all__ of the ILockedSourceFile will need to be disposed by the caller. Failure to do so will through a bug and cause memory leaks.
    /// </remarks>
    /// <param name="envoys">The envoys to load.</param>
    /// <returns>Task which represents the list of loaded files.</returns>
    private async Task<IList<ILockedSourceFile>> LoadEnvoysAndDescendantsInParallelAsync(IEnumerable<Envoy> envoys)
    {
      //Load all the envoys in parallel
      var loadTasks = new List<Task<IList<ILockedSourceFile>>>();
      foreach (var envoy in envoys)
      {
        loadTasks.Add(LoadEnvoyAndDescendantsCoreAsync(envoy));
      }

      // Awaiting WhenAll rethrows the first failure; files loaded by the tasks that succeeded are
      // disposed here before rethrowing, and the failing subtree's own catch disposes its files.
      try
      {
        await Task.WhenAll(loadTasks);
      }
      catch (Exception)
      {
        CleanupLoadedFiles(loadTasks.Where(task => task.Status == TaskStatus.RanToCompletion).SelectMany(task => task.Result));
        throw;
      }

      //Return the combined list of the loaded files
      return loadTasks.SelectMany(task => task.Result).ToList();
    }

    private static async Task SaveFilesIfNecessaryAsync(IList<ILockedSourceFile> loadedFiles)
    {
      //Save all the files after being refactored in parallel
      var saveTasks = new List<Task>();
      foreach (var loadedFile in loadedFiles)
      {
        // Saves start together and each file decides for itself whether it changed; an unchanged
        // file is not written.
        saveTasks.Add(loadedFile.SaveFileIfNecessaryAsync());
      }

      await Task.WhenAll(saveTasks);
    }

    /// <summary>
    /// Loads the Envoy and its descendants.
    /// </summary>
    /// <remarks>
    /// Recursively searches descendant source file references to find more to load.
    /// </remarks>
    /// <returns>A task for the load operation. It's resulting list is a list of all the loaded files. Envoys that failed to load are left out.</returns>
    private async Task<IList<ILockedSourceFile>> LoadEnvoyAndDescendantsCoreAsync(Envoy envoy)
    {
      var loadedFiles = new List<ILockedSourceFile>();
      try
      {
        // A load that fails with EnvoyLoadException gives null, and its descendants are then
        // skipped rather than failing the whole upgrade.
        var loadedFile = await LoadEnvoyAsync(envoy);
        if (loadedFile != null)
        {
          loadedFiles.Add(loadedFile);
          //Load the Envoys' descendant source files (if any)
          IEnumerable<Envoy> descendantSourceFileReferenceEnvoys = GetDescendantSourceFileReferences(envoy);
          if (descendantSourceFileReferenceEnvoys.Any())
          {
            // Recursion goes one source-file boundary at a time, because the descendant query
            // stops at source-file references.
            loadedFiles.AddRange(await LoadEnvoysAndDescendantsInParallelAsync(descendantSourceFileReferenceEnvoys));
          }
        }
      }
      catch (Exception)
      {
        //Safety valve to handle cancellation caused by throwing from a child file load (or from within a source
        //file reference).
        CleanupLoadedFiles(loadedFiles);
        // Files loaded so far in this subtree are disposed before rethrowing, since the caller
        // never receives this list.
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
      catch (EnvoyLoadException ex)
      {
        // Only EnvoyLoadException is passed to OnException; any other exception propagates and
        // stops the upgrade.
        OnException(ex, envoy.GetReferencedFileService().StoragePath);
      }

      return sourceFile;
    }

    private IEnumerable<Envoy> GetDescendantSourceFileReferences(Envoy envoy)
    {
      var referencedEnvoyManager = envoy.GetReferencedEnvoyManager();
      if (referencedEnvoyManager != null)
      {
        return GetDescendantsDownToSourceFileBoundaries(referencedEnvoyManager).OfType<Envoy>().
          Where(descendant => descendant.IsSourceFileReference());
      }

      return Enumerable.Empty<Envoy>();
    }

    /// <summary>
    /// Refactors the Envoy's dependencies as well as the Envoy managers contained by the source file.
    /// </summary>
    /// <remarks>
    /// After refactoring the envoy's file path its read-only flag will be removed if needed so that the refactored
    /// document can be saved to it. If it was modified.
    ///
    /// Note: The Envoy's source file must be loaded before this method is called.
    /// </remarks>
    private async Task RefactorSourceFileAsync(Envoy envoy)
    {
      if (envoy.ReferenceDefinition != null)
      {
        //Flag to indicate the ref def or its contained mgr got modified
        bool isModified = await UpdateDependenciesAsync(envoy.ReferenceDefinition);

        //if the ref def's file contains a mgr refactor it as well.
        var referencedEnvoyManager = envoy.GetReferencedEnvoyManager();
        if (referencedEnvoyManager != null)
        {
          bool mgrModified = await UpdateDependenciesAsync(referencedEnvoyManager);
          // The envoy counts as modified if either the reference definition or the manager it
          // contains changed.
          isModified |= mgrModified;
        }

        //If the ref def&/mgr got modified and its file is read-only then remove that attribute and save it.
        if (isModified)
        {
          // Read-only is cleared only for modified files so that the save that follows can write
          // them; unchanged files keep their attributes.
          RemoveReadOnlyAttribute(envoy.GetFilePath());
        }
      }
    }

    /// <summary>
    /// Disposes of the loaded files.
    /// </summary>
    /// <param name="loadedFiles">The loaded files.</param>
    private static void CleanupLoadedFiles(IEnumerable<ILockedSourceFile> loadedFiles)
    {
      if (loadedFiles != null)
      {
        foreach (ILockedSourceFile file in loadedFiles)
        {
          file.Dispose();
        }
      }
    }

    private void RemoveReadOnlyAttribute(string filePath)
    {
      try
      {
        var fileAttributes = LongPathFile.GetAttributes(filePath);
        if (fileAttributes.HasFlag(FileAttributes.ReadOnly))
        {
          // Only the ReadOnly bit is cleared; for example Archive|ReadOnly becomes Archive.
          LongPathFile.SetAttributes(filePath, fileAttributes & (~FileAttributes.ReadOnly));
        }
      }
      catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
      {
        /* No-op. It is possible that we may not be able to remove read-only attribute
           if for example folder which contains the envoy does not allow for file writes
         */
      }
    }

    /// <summary>
    /// Updates the dependencies of the given definition after recursively looking for source file envoys to update,
    /// and gets the list of updated dependencies of element.
    /// </summary>
    /// <returns>A task containing true if any dependencies were modified; otherwise, false.</returns>
    private async Task<bool> UpdateDependenciesAsync(Definition definition)
    {
      IEnumerable<IQualifiedDependency> dependencies;
      //If it is an EnvoyManager this needs to look at all the dependencies under it,
      //down to the descendant envoy boundaries since handling sub-envoys has to be handled
      //individually.
      if (definition is EnvoyManager)
      {
        // For a manager, nested source-file references are refactored first, inside this call, and
        // only dependencies above those boundaries are gathered here.
        dependencies = await GetAndRecursivelyUpdateDependenciesFromEnvoyManagerAsync((EnvoyManager)definition);
      }
      else
      {
        dependencies = definition.AllDependencies;
      }

      bool isModified = false;
      // Refactor transaction
      using (var trans = definition.TransactionManager.BeginTransaction("Update dependencies' names"))
      {
        isModified = UpdateDependencies(dependencies);
        // All renames for this definition go into one transaction, which is committed and then
        // discarded.
        trans.CommitAndDiscardUnsafely();
      }

      return isModified;
    }

    /// <summary>
    /// Waits for the definition's dependencies to resolve their target.
    /// </summary>
    /// <remarks>
    /// Equivalent to calling this method on the definition:
    /// <code>
    /// definition.WaitForDependencyInitializationAsync();
    /// </code>
    /// </remarks>
    /// <param name="definition">The definition.</param>
    private static async Task WaitForDependencyInitializationAsync(Definition definition)
    {
      await definition.WaitForDependencyInitializationAsync();
    }

    private bool UpdateDependencies(IEnumerable<IQualifiedDependency> dependencies)
    {
      bool isModified = false;
      // Update all broken dependencies
      foreach (IQualifiedDependency qualifiedDependency in dependencies)
      {
        if (qualifiedDependency == null)
        {
          //We've got a new type of dependency that's unsupported so throw an error.
          ExceptionGenerator.ThrowInvalidOperation("Unsupported IQualifiedDependency detected during rename refactoring.");
        }

        // Empty target names go to the overridable hook and are never renamed, and they do not
        // count as a modification.
        if (qualifiedDependency.TargetName.IsEmpty)
        {
          OnDependencyTargetEmpty(qualifiedDependency);
          continue;
        }

        isModified |= TryUpdateOneDependency(qualifiedDependency);
      }

      return isModified;
    }

    /// <summary>
    /// Gets all the dependencies on the given EnvoyManager and down to the descendant source file references and recursively
    /// handles refactoring the source file references themselves independently.
    /// </summary>
    /// <param name="envoyManager">The envoyManager to collect dependencies from (and all its descendants).</param>
    /// <returns>A list of all the dependencies found in the EnvoyManager and all its descendants (down to the source file references).</returns>
    private async Task<IEnumerable<IQualifiedDependency>> GetAndRecursivelyUpdateDependenciesFromEnvoyManagerAsync(EnvoyManager envoyManager)
    {
      var dependencies = new List<IQualifiedDependency>();
      IEnumerable<Element> descendants = GetDescendantsDownToSourceFileBoundaries(envoyManager);
      foreach (var descendantElement in descendants)
      {
        // Each nested source-file reference is refactored on its own, one at a time, because its
        // contents lie past the boundary and are not in this list.
        if (descendantElement.IsSourceFileReference())
        {
          await RefactorSourceFileAsync((Envoy)descendantElement);
        }

        //If the the child is an IQualifiedSource then get all its dependencies and add them to the list so the dependencies
        //can be updated.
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
      using (envoyManager.AcquireModelReadLock())
      {
        // The result is copied to a list under the read lock so that enumeration does not happen
        // after the lock is released.
        return envoyManager.GetDescendantsBreadthFirst(element => !element.IsSourceFileReference()).ToList();
      }
    }

    /// <summary>
    /// Creates an upgrade file and adds it to the component
    /// </summary>
    /// <param name="componentDefinition">The component to add the upgrade file to</param>
    /// <param name="nameMap">The dictionary with the old name as the key and the new name as the value</param>
    /// <param name="upgradeFileSavePath">Where to save the upgrade file. Leave empty to save directly to the component</param>
    public static async Task CreateAndAddUpgradeFileAsync(ComponentDefinition componentDefinition, Dictionary<QualifiedName, QualifiedName> nameMap, string upgradeFileSavePath = "")
    {
      // The upgrade file name comes from the component file name; for example "Lib.gcomp" gives
      // "Lib.upgrade". A name without ".gcomp" is used unchanged.
      string upgradeFileName = componentDefinition.Name.Last.Replace(".gcomp", ".upgrade");

      if (string.IsNullOrEmpty(upgradeFileSavePath))
      {
        upgradeFileSavePath = LongPath.Combine(LongPath.GetDirectoryName(componentDefinition.EnvoyManager.StoragePath), upgradeFileName);
      }

      try
      {
        // XmlWriter.Create overwrites any existing file at this path, so running this again
        // replaces the old mapping.
        using (System.Xml.XmlWriter file = System.Xml.XmlWriter.Create(upgradeFileSavePath, GetXmlWriterSettingsForUpgradeFile()))
        {
          file.WriteStartElement("upgradefile");
          file.WriteAttributeString("version", UpgradeFileLoader.CurrentUpgradeFileVersion.ToString());
          file.WriteStartElement("files");
          foreach (KeyValuePair<QualifiedName, QualifiedName> keyValue in nameMap)
          {
            file.WriteStartElement("file");
            file.WriteAttributeString("old-name", keyValue.Key.ToSerializedString());
            file.WriteAttributeString("new-name", keyValue.Value.ToSerializedString());
            file.WriteEndElement();
          }
          file.WriteEndElement();
          file.WriteEndElement();
        }

        // Importing is skipped when an external file with the same name already exists, so
        // repeated runs do not add duplicates; its contents were still rewritten above.
        if (!ComponentContainsUpgradeFile(componentDefinition, upgradeFileName))
        {
          await componentDefinition.ImportFilesAsync(componentDefinition.RootNamespace, new List<string> {upgradeFileSavePath});
        }
      }
      catch (IOException ioException)
      {
        // IO failures are shown to the user and are not rethrown, so callers cannot tell that the
        // operation failed.
        NIMessageBox.Show(ioException.Message);
      }
    }

    private static System.Xml.XmlWriterSettings GetXmlWriterSettingsForUpgradeFile()
    {
      return new System.Xml.XmlWriterSettings
      {
        Indent = true,
        IndentChars = "\t"
      };
    }

    private static bool ComponentContainsUpgradeFile(ComponentDefinition componentDefinition, string upgradeFileName)
    {
      //Check if the component already contains an upgrade file with the same name.
      return componentDefinition.GetDescendantEnvoysBreadthFirst().Where(envoy => envoy.IsExternalFile()).Any(envoy => envoy.Name.Last == upgradeFileName);
    }

    /// <summary>
    /// Applies name refactoring for dependencies based on mappings provided
    /// </summary>
    /// <param name="target">Item with dependencies</param>
    /// <param name="nameMap">Mappings from original name to new name of dependencies</param>
    /// <param name="inEditor">Whether we are in the editor. We implicitly import source files upon opening so we can just renames in the source file and save.</param>
    /// <returns>A task representing this operation</returns>
    public static Task ApplyNameRefactoringAsync(ITargetScopeService target, Dictionary<QualifiedName, QualifiedName> nameMap, bool inEditor)
    {
      var envoys = new List<Envoy>();

      // Targets are looked up by new name, so only items already renamed in scope and resolving to
      // a source-file reference are refactored; names that do not resolve are skipped.
      foreach (QualifiedName name in nameMap.Values)
      {
        var envoy = target.Scope.Resolve(name).FirstOrDefault(e => e.IsSourceFileReference());
        if (envoy != null)
        {
          envoys.Add(envoy);
        }
      }

      Func<IList<IQualifiedDependency>, Action<int>, RefactorDependencyResults, Task<IEnumerable<ILockedSourceFile>>> refactorActionFunc = (dependencies, progress, results) =>
      {
        results.AddUsageDescription(typeof(DependencyUpgrader).Name);

        UpdateDependencies(CreateDependencyToNewTargetMap(dependencies));

        return Task.FromResult(Enumerable.Empty<ILockedSourceFile>());
      };

      return
        target.Envoy.Project.UpdateDependenciesAndRefactorAsync(envoys, FindDependencyFlags.CreateNewAnchorOnly, null, refactorActionFunc);
    }

    private static void UpdateDependencies(Dictionary<IQualifiedDependency, Envoy> dependenciesAndEnvoys)
    {
      // Update all dependencies to the corresponding new targets
      foreach (KeyValuePair<IQualifiedDependency, Envoy> pair in dependenciesAndEnvoys)
      {
        IQualifiedDependency dependency = pair.Key;
        Envoy envoy = pair.Value;

        //If we didn't find an associated dependency or target envoy move on to the next one.
        if (dependency == null || envoy == null)
        {
          continue;
        }

        // Target envoys under the NullTarget are reported by the assertion but still go on to be
        // updated.
        Log.Assert(1665335384, !envoy.IsUnderNullTarget(), "A dependency resolved to an Envoy under the NullTarget: " + dependency.TargetName);

        //If the dependency is local to the envoy we're updating we don't need to wrap in a transaction
        //since its already been wrapped up in an parent transaction from the refactor operation.
        if (dependency.Element == null)
        {
          // With no owning element the dependency is updated outside any new transaction, relying
          // on the refactor operation's parent transaction, and it always takes a relative name.
          dependency.UpdateTargetNameForAbsoluteNameChange(envoy.MakeRelativeDependencyName());
        }
        else
        {
          dependency.Element.TransactionManager.Transact("Update dependency name", () =>
          {
            // The new name keeps the old form: absolute names stay absolute, and relative names
            // stay relative.
            var newName = dependency.TargetName.IsAbsolute ? envoy.MakeAbsoluteQualifiedName() : envoy.MakeRelativeDependencyName();
            dependency.UpdateTargetNameForAbsoluteNameChange(newName);
          });
        }
      }
    }

    private static Dictionary<IQualifiedDependency, Envoy> CreateDependencyToNewTargetMap(IList<IQualifiedDependency> dependencies)
    {
      var dependencyToNewTargetMap = new Dictionary<IQualifiedDependency, Envoy>();

      foreach (IQualifiedDependency dependency in dependencies)
      {
        //Important Note: If when we save all the dependencies their order should be preserved. If it isn't this will break.
        var foundTarget = dependency.QualifiedTargets.First();

        //even if the found target is null we still need to add an entry to the map.
        dependencyToNewTargetMap.Add(dependency, foundTarget);
      }

      return dependencyToNewTargetMap;
    }

    /// <summary>
    /// Given a qualified dependency to an element which has moved to
    /// another location or has been renamed, create a new qualified name
    /// for the dependency and call UpdateTargetNameForAbsoluteNameChange
    /// to reset the target.
    /// </summary>
    private bool TryUpdateOneDependency(IQualifiedDependency qualifiedDependency)
    {
      QualifiedName name = qualifiedDependency.TargetName;
      if (name.IsEmpty)
      {
        return false;
      }

      QualifiedName? newName = GetUpdatedQualifiedName(name);

      if (newName != null)
      {
        qualifiedDependency.UpdateTargetNameForAbsoluteNameChange(newName);
        return true;
      }

      return false;
    }

    /// <summary>
    /// Handles dependency callbacks that have an empty target
    /// </summary>
    /// <param name="qualifiedDependency"></param>
    protected virtual void OnDependencyTargetEmpty(IQualifiedDependency qualifiedDependency)
    {
    }

    /// <summary>
    /// Gets the updated qualified name.
    /// </summary>
    /// <param name="qualifiedName">The qualified name.</param>
    /// <returns>Returns null if the qualified name shouldn't be updated; otherwise, a new qualified name.</returns>
    protected abstract QualifiedName? GetUpdatedQualifiedName(QualifiedName qualifiedName);

    /// <summary>
    /// Called when an exception occurs while loading an Envoy.
    /// </summary>
    /// <param name="exception">The exception that occurred.</param>
    /// <param name="filePath">The path of the file that failed to load.</param>
    protected abstract void OnException(Exception exception, string filePath);
  }
}
