using System.Collections.Generic;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
  /// <summary>
  /// Overrides the default behavior for converting between Envoy relative paths and file path names.
  /// </summary>
  public class ComponentReparentAndRefactorOperation : ReparentAndRefactorOperation
  {
    /// <summary>
    /// Creates a new ReparentAndRefactorOperation to reparent several Envoys in a ModelContainer from a
    /// definition to another.
    /// </summary>
    /// <param name="parentEnvoy">Envoy of the new parent model definition.</param>
    /// <param name="envoysToReparent">List of Envoys to reparent.</param>
    /// <param name="relativePathToParentEnvoy">Path to the new parent envoy relative to the Project's root
    /// directory.</param>
    public ComponentReparentAndRefactorOperation(Envoy parentEnvoy, IEnumerable<Envoy> envoysToReparent, string relativePathToParentEnvoy)
      : base(parentEnvoy, envoysToReparent, relativePathToParentEnvoy)
    {
    }

    /// <summary>
    /// Members stored in this same component's envoy manager get component-based file paths; every
    /// other envoy keeps the base behaviour.
    /// </summary>
    protected override string GetEnvoyFilePath(Envoy envoy)
    {
      //Envoy owned by the same component
      var other = envoy.GetOwningComponentDefinitionEnvoy();
      if (other == ParentEnvoy.GetSelfOrOwningComponentDefinitionEnvoy() && envoy.GetEnvoyManager() == other.GetReferencedEnvoyManager())
      {
        return GetEnvoyPath(other, envoy, false);
      }

      return base.GetEnvoyFilePath(envoy);
    }

    protected override string GetEnvoyDirectoryPath(Envoy envoy)
    {
      //Envoy owned by the same component
      var other = envoy.GetOwningComponentDefinitionEnvoy();
      // Unlike the file path override, directory paths ignore which envoy manager holds the envoy,
      // so any member of the same component qualifies.
      if (other == ParentEnvoy.GetSelfOrOwningComponentDefinitionEnvoy())
      {
        return GetEnvoyPath(other, envoy, true);
      }

      return base.GetEnvoyDirectoryPath(envoy);
    }

    private string GetEnvoyPath(Envoy componentDefinitionEnvoy, Envoy envoy, bool getDirectory)
    {
      var storageManager = envoy.Project.StorageManager;
      var puppetMasterPath = componentDefinitionEnvoy.GetFilePath();

      var component = componentDefinitionEnvoy.GetAssociatedComponentDefinition();
      //RootNamespaceEnvoy, NewRootNamespaceEnvoy cases are covered by the above values
      if (envoy == component.RootNamespace || envoy == component.NewRootNamespace)
      {
        // Root namespaces share the component file's own path, so the directory is just that
        // file's folder.
        if (getDirectory && !string.IsNullOrEmpty(puppetMasterPath))
        {
          puppetMasterPath = storageManager.GetDirectory(puppetMasterPath);
        }
      }
      else
      {
        string componentDirectory = storageManager.GetDirectory(puppetMasterPath);
        puppetMasterPath = ComponentPathUtilities.CalculateComponentMemberStoragePath(envoy, componentDirectory, envoy.Name.Last);
        // Target-scoping envoys keep the computed member path unchanged even when a directory is
        // requested.
        if (getDirectory && !string.IsNullOrEmpty(puppetMasterPath) && !envoy.IsTargetScopingEnvoy())
        {
          puppetMasterPath = storageManager.GetDirectory(puppetMasterPath);
        }
      }

      return puppetMasterPath;
    }
  }
}
