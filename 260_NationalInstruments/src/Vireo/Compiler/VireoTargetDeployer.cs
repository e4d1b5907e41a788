using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using System.IO;
using System.Collections.Generic;
using NationalInstruments.Compiler;
using System.Threading.Tasks;
using NationalInstruments.VireoTarget.Compiler;

namespace NationalInstruments.Vireo.Compiler
{
  /// <summary>
  /// VireoTargetDeployer
  /// </summary>
  public class VireoTargetDeployer : TargetDeployer
  {
    private readonly VireoExecutionTarget _executionTarget;
    /// <summary>
    /// Dependencies are cached by PrepareToDeploySinglePackageAsync until the next top-level deploy
    /// stitches them in and clears the list.
    /// </summary>
    private ICollection<IBuiltPackage> _dependencyBuiltPackages;
    /// <summary>
    /// Guards the dependency list across prepare and deploy calls.
    /// </summary>
    private readonly object _deployLock = new object();

    /// <summary>
    /// VireoTargetDeployer class.
    /// </summary>
    public VireoTargetDeployer(GetBuiltPackage getBuiltPackageDelegate, GetTargetDeployer getTargetDeployer, VireoExecutionTarget executionTarget)
      : base(getBuiltPackageDelegate, getTargetDeployer)
    {
      _executionTarget = executionTarget;
      _dependencyBuiltPackages = new List<IBuiltPackage>();
    }

    /// <summary>
    /// Stores the IBuiltPackage for later stitching
    /// </summary>
    /// <param name="package">IBuiltPackage to deploy.</param>
    /// <param name="isTopLevel">indicates whether built package is top level.</param>
    public override Task PrepareToDeploySinglePackageAsync(IBuiltPackage package, bool isTopLevel)
    {
      // Top-level packages are not cached; they are stitched when DeploySinglePackageAsync runs
      // for them.
      if (!isTopLevel)
      {
        lock (_deployLock)
        {
          //Cache dependencies for stitching later.
          _dependencyBuiltPackages.Add(package);
        }
      }
      return Task.CompletedTask;
    }

    /// <summary>
    /// Deploys a single package.  Will return an EmptyDeployedPackage for non-top level items
    /// and a VireoDeployedPackage for top level items.  Items are Prepared in advance and we currently
    /// don't make use of the "Deployed" information storing the VireoDeployedPackage instead.
    /// </summary>
    /// <param name="package">IBuiltPackage to deploy.</param>
    /// <param name="isTopLevel">Indicates whether it is top level built package.</param>
    public override Task<IDeployedPackage> DeploySinglePackageAsync(IBuiltPackage package, bool isTopLevel)
    {
      //Non Top Level items are handled during stitching, we deploy dependencies even in this case
      //just to create a package we can ignore.
      if (!isTopLevel)
      {
        // Dependencies get a placeholder package. Their code reaches the target only by being
        // stitched into a top level.
        return Task.FromResult<IDeployedPackage>(new EmptyDeployedPackage(package.RuntimeEntityIdentity));
      }

      lock (_deployLock)
      {
        // The cache is cleared in finally, even on failure or an unknown package type, so the next
        // top level starts with an empty dependency list.
        try
        {
          // Dependencies must be prepared before their top level is deployed, or they are missing
          // from the stitched code.
          if (package is VireoBuiltPackage vireoBuiltPackage)
          {
            return Task.FromResult(DeploySinglePackage(vireoBuiltPackage));
          }

          //Deploys the packages for web application component.
          if (package is WebApplicationComponentBuiltPackage buildPackage)
          {
            return Task.FromResult(DeployExecutableComponent(buildPackage));
          }
          // Any other package type deploys to null.
          return Task.FromResult<IDeployedPackage>(null);
        }
        finally
        {
          //After we've actually deployed the package we can remove all of the dependency packages
          //that we cached.  For now this process is assuming only one package will ever be deployed
          //at any one time for this target.
          _dependencyBuiltPackages.Clear();
        }
      }
    }

    /// <summary>
    /// Deploys a VireoBuiltPackage to the target and returns a VireoDeployedPackage.
    /// </summary>
    /// <param name="package"></param>
    private IDeployedPackage DeploySinglePackage(VireoBuiltPackage package)
    {
      //Stitch says: "I'll be hard to track from here but I assume in the future this call
      //could be remote, for a Vireo running on a hardware target required.."
      string bundledVia = ViaCodeHierarchyStitcher.StitchViaCode(package, _dependencyBuiltPackages);

      // The executable runs the stitched code, not the package's own code.
      VireoDeployedPackage deployedPackage = new VireoDeployedPackage(_executionTarget, package, bundledVia);
      //OnExecutableCreated is only being used in LabVIEW Session - prefer Exe and Run.
      _executionTarget.OnExecutableCreated(deployedPackage.Executable, package.RuntimeEntityIdentity.EditorName);
      return deployedPackage;
    }

    /// <summary>
    /// Deploys a web application component built package and returns a web application deployed package.
    /// </summary>
    /// <param name="package"></param>
    private IDeployedPackage DeployExecutableComponent(WebApplicationComponentBuiltPackage package)
    {
      var executableComponent = new WebApplicationDeployedPackage(package.RuntimeEntityIdentity, package.TopLevelRelativeUrls);
      // Web application components are added to the target under their runtime name before the
      // target is told about the new executable.
      AddItemToTarget(package, package.RuntimeEntityIdentity.RuntimeName);
      _executionTarget.OnExecutableCreated(package.RuntimeEntityIdentity, package.TopLevelRelativeUrls, package.RuntimeEntityIdentity.EditorName);
      return executableComponent;
    }

    /// <summary>
    /// This function gets called once a executable deployed to the execution target
    /// and user wants to unload the executable.
    /// </summary>
    /// <param name="runtimeName">Name of the runtime item that want to be unloaded.</param>
    /// <param name="editorName">Name of the editor item that want to be unloaded.</param>
    protected override void UnloadCore(string runtimeName, CompilableDefinitionName editorName)
    {
      // Local Execution target doesn't have unload capabilities.
    }

    /// <summary>
    /// Determine if we should disable the Run Top Level button or not - we can disable for top level items that aren't runnable without a UI
    /// </summary>
    public bool ShouldDisableRunTopLevel(IBuiltPackage package)
    {
      // Only front-panel packages that are not WebVi disable run; every other package keeps it
      // enabled.
      if (package is IFrontPanelBuiltPackage vireoPackage && (vireoPackage.FrontPanelType != FrontPanelType.Html))
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Unloads all of the items loaded on the execution target.
    /// </summary>
    public override Task UnloadAllAsync()
    {
      return AsyncHelpers.CompletedTask;
    }

    /// <summary>
    /// Vireo Bundled Packages do not store dependencies so they cannot be stored alone.
    /// They must be stitched with their dependencies.
    /// </summary>
    public override void Store(IBuiltPackage package, Stream stream)
    {
      throw new System.NotImplementedException();
    }

    /// <summary>
    /// Vireo bundled packages are currently always stitched first and 
    /// never stored alone.  See comments on <see cref="Store(IBuiltPackage, Stream)"/>.
    /// </summary>
    public override IDeployedPackage DeployFrom(Stream stream)
    {
      throw new System.NotImplementedException();
    }

    /// <summary>
    /// Standard Dispose method.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
    }
  }
}
