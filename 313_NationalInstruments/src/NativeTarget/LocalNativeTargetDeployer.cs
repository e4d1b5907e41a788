using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Resources;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Composition;
using NationalInstruments.Core.IO;

namespace NationalInstruments.NativeTarget
{
  /// <summary>
  /// Occurs when an Executable is removed from the execution target
  /// </summary>
  public class ExecutableRemovedEventArgs : EventArgs
  {
    /// <summary>
    /// The name of the removed package
    /// </summary>
    public string Identity { get; set; }

    /// <summary>
    /// A new instance of the ExecutableRemovedEventArgs class
    /// with the specified identity
    /// </summary>
    /// <param name="identity"></param>
    public ExecutableRemovedEventArgs(string identity)
    {
      Identity = identity;
    }
  }

  /// <summary>
  /// Builds packages for the native target
  /// </summary>
  public sealed class LocalNativeTargetDeployer : NativeTargetDeployer
  {
    private readonly object _lockObject = new object();
    private readonly object _deployLock = new object();
    private readonly LocalNativeExecutionTarget _executionTarget = null;
    private readonly Dictionary<string, Action<NativeExecutionTarget>> _unloadPackageCallbacks;
    private bool _dllWhiteListAdded;
    private readonly ICompositionHost _host;

    /// <summary>
    /// Creates an instance of LocalNativeTargetDeployer
    /// </summary>
    /// <param name="host">The composition host.</param>
    /// <param name="executionTarget">The associated NativeExecutionTarget.</param>
    /// <param name="getBuiltPackageDelegate">The GetBuiltPackage delegate.</param>
    /// <param name="getTargetDeployer">Delegate for getting target deployers.</param>
    public LocalNativeTargetDeployer(
       ICompositionHost host,
       LocalNativeExecutionTarget executionTarget,
       GetBuiltPackage getBuiltPackageDelegate,
       GetTargetDeployer getTargetDeployer)
        : base(getBuiltPackageDelegate, getTargetDeployer)
    {
      _host = host;
      _executionTarget = executionTarget;
      _unloadPackageCallbacks = new Dictionary<string, Action<NativeExecutionTarget>>();

      // The subscription is removed only in Dispose. Until then, removals on the target reach this
      // deployer.
      _executionTarget.ExecutableRemoved += OnExecutableRemoved;
    }

    /// <summary>
    /// Helper method for  catching the ExecutableRemoved event and calling ExecutableRemoved.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The args of the event.</param>
    private void OnExecutableRemoved(object sender, ExecutableRemovedEventArgs e)
    {
      HandleExecutableRemoved(e.Identity);
    }

    /// <summary>
    /// Reorders packages by placing the NativeTypeBuiltPackages first.
    /// </summary>
    /// <param name="packages">The packages to reorder.</param>
    /// <returns>The packages as an ordered enumerable.</returns>
    public override IEnumerable<IBuiltPackage> ReorderPackagesToDeploy(ICollection<IBuiltPackage> packages)
    {
      // OrderBy is a stable sort with false ordered before true, so type packages come first and
      // every group keeps its input order. Types are therefore loaded before the instruments that
      // use them.
      return packages.OrderBy(builtPackage => !(builtPackage is NationalInstruments.NativeTarget.Compiler.NativeTypeBuiltPackage));
    }

    /// <summary>
    /// Clears the library's whitelist and the flag, so the next deploy queries the provider and
    /// adds the list again.
    /// </summary>
    internal void ResetWhitelistedDlls()
    {
      ((NcgLibrary)NativeExecutionLibrary.Instance).ResetWhitelistedDlls();
      _dllWhiteListAdded = false;
    }

    /// <summary>
    /// Adds all CLRCalling whitelisted Dlls
    /// </summary>
    internal void AddWhitelistedDlls()
    {
      // The whitelist is pushed to the shared native library once per deployer. The flag is read
      // and set under the lock, so concurrent deploys cannot add the list twice.
      lock (_lockObject)
      {
        if (_dllWhiteListAdded) return;
        IWhitelistDllCalls whiteListProvider = _host.GetSharedExportedValue<IApplicationFeatureSet>().QueryService<IWhitelistDllCalls>().FirstOrDefault();

        if (whiteListProvider != null)
        {
          ((NcgLibrary)NativeExecutionLibrary.Instance).AddWhitelistedDlls(whiteListProvider.AllowedDlls);
        }
        // The flag is set even when no whitelist provider exists, so the service is queried only
        // once until ResetWhitelistedDlls clears the flag.
        _dllWhiteListAdded = true;
      }
    }

    /// <summary>
    /// Prepares virtual instruments for execution on the <see cref="NativeExecutionTarget" />
    /// </summary>
    /// <param name="package">The package to deploy.</param>
    /// <param name="isTopLevel">Whether the specified virtual instrument will be the one that's run
    /// (rather than being called by some other virtual instrument.)</param>
    public override async Task PrepareToDeploySinglePackageAsync(IBuiltPackage package, bool isTopLevel)
    {
      // A type package that is not yet recorded as deployed has any class of the same runtime name
      // unloaded first. This lets the later LoadClass load a fresh definition instead of meeting a
      // stale one.
      if (package is NativeTypeBuiltPackage && !IsPackageDeployed(package, package.RuntimeEntityIdentity.RuntimeName))
      {
        _executionTarget.Initialize();
        _executionTarget.UnloadClass(package.RuntimeEntityIdentity.RuntimeName);
      }
    }

    /// <summary>
    /// Deploys a single package to this target.
    /// </summary>
    /// <param name="package">The package to deploy.</param>
    /// <param name="isTopLevel">Whether this package is the top level package.</param>
    /// <returns>The deployed package.</returns>
    public override async Task<IDeployedPackage> DeploySinglePackageAsync(IBuiltPackage package, bool isTopLevel)
    {
      // The whitelist must be present before any package is loaded, because a loaded package may
      // call into native libraries.
      AddWhitelistedDlls();
      // These package kinds get an empty deployed package and never touch the execution target.
      // They also skip the deploy lock.
      if (IsNonDeployablePackage(package))
      {
        return new EmptyDeployedPackage(package.RuntimeEntityIdentity);
      }

      // Note - this lock is needed because the deployment is not thread-safe.  If one thread 
      // checks if something is deployed and then continues to get the results, another thread could 
      // be unloading the class that the first thread might have ended up with in between.
      lock (_deployLock)
      {
        // The type checks run in order and the first match wins. A package that fits more than one
        // case is handled by the earliest branch.
        var componentPackage = package as NativeComponentBuiltPackage;
        if (componentPackage != null)
        {
          // Deploying executable components
          return DeployExecutableComponent(componentPackage);
        }


        var builtComponent = package as NativeInteractiveComponentBuiltPackage;
        if (builtComponent != null)
        {
          // Deploying interactive executable components
          return DeployComponent(builtComponent, isTopLevel);
        }

        var builtVI = package as NativeVIBuiltPackage;
        if (builtVI != null)
        {
          _executionTarget.Initialize();
          return DeploySinglePackage(builtVI, isTopLevel);
        }

        var builtType = package as NativeTypeBuiltPackage;
        if (builtType != null)
        {
          _executionTarget.Initialize();
          return DeploySinglePackage(builtType);
        }

        var builtFile = package as FileOnDiskBuiltPackage;
        if (builtFile != null)
        {
          _executionTarget.Initialize();
          return DeploySinglePackage(builtFile);
        }


        var builtFileToDisk = package as IBuiltPackageToDiskDeployer;
        if (builtFileToDisk != null)
        {
          _executionTarget.Initialize();
          return DeploySinglePackage(builtFileToDisk);
        }

        var selfDeployingBuiltPackage = package as SelfDeployingBuiltPackage;
        if (selfDeployingBuiltPackage != null)
        {
          _executionTarget.Initialize();
          return DeploySinglePackage(selfDeployingBuiltPackage);
        }
      }

      // Only reached when no branch matched, after the lock has been released.
      throw new ArgumentException("Unsupported built package passed to a native deploy target.", "package");
    }

    /// <summary>
    /// Determines if the package should be deployed
    /// </summary>
    /// <param name="package">The package to check</param>
    /// <returns>True if the package should not be deployed, false if it should.</returns>
    private static bool IsNonDeployablePackage(IBuiltPackage package)
    {
      return package is EmptyBuiltPackage || 
             package is SharedLibraryBuiltPackage || 
             package is DotNetInterfaceBuiltPackage ||
             package is IEmbeddedLibraryBuiltPackage;
    }

    private IDeployedPackage DeployExecutableComponent(NativeComponentBuiltPackage package)
    {
      // The component is loaded from disk and then wrapped with a null token, not with a token
      // returned by the target.
      var runtimeDeployedPackage = new NativeDeployedComponentPackage(package.RuntimeEntityIdentity, ExecutableComponentToken.NotAReference);
      // The item is recorded before the load, so it is already recorded even if
      // LoadApplicationComponent throws.
      AddItemToTarget(package, package.RuntimeEntityIdentity.RuntimeName);
      _executionTarget.Initialize();
      _executionTarget.LoadApplicationComponent(GetBuiltAppPath(package), package.RuntimeEntityIdentity.EditorName, package.RuntimeEntityIdentity.RuntimeName);
      return runtimeDeployedPackage;
    }

    private string GetBuiltAppPath(NativeComponentBuiltPackage package)
    {
      // The application path is the first relative file under the component directory. If the list
      // is empty, First throws InvalidOperationException.
      return LongPath.Combine(package.AbsoluteDirectoryForComponent, package.RelativePathsForFiles.First());
    }

    private bool IsPackageDeployedCore(IBuiltPackage builtPackage, string runtimeName)
    {
      return IsItemPresentOnTarget(builtPackage, runtimeName);
    }

    private IDeployedPackage DeploySinglePackage(NativeVIBuiltPackage builtTopLevelVI, bool isTopLevel)
    {
      string frontPanel = builtTopLevelVI.FrontPanel;
      var dataItemNameToIndexMap = builtTopLevelVI.DataItemNameToIndexMaps;
      NationalInstruments.ExecutionFramework.VIReference viReference;
      // An instrument that is already deployed is fetched from the target instead of being loaded
      // a second time. Loading it twice would duplicate it under the same identity.
      if (IsPackageDeployed(builtTopLevelVI, builtTopLevelVI.RuntimeEntityIdentity.RuntimeName))
      {
         viReference = _executionTarget.GetAlreadyLoadedVI(builtTopLevelVI.RuntimeEntityIdentity);
      }
      else
      {
        viReference = _executionTarget.LoadVIBuffer(builtTopLevelVI.BuiltVI, builtTopLevelVI.RuntimeEntityIdentity, true, dataItemNameToIndexMap, builtTopLevelVI.DataItemStorageArray, frontPanel);
        AddItemToTarget(builtTopLevelVI, builtTopLevelVI.RuntimeEntityIdentity.RuntimeName);
      }
      var runtimeDeployedPackage = new NativeVIDeployedPackage(builtTopLevelVI.RuntimeEntityIdentity, viReference, frontPanel);

      // If we deploy something that doesn't seem to run, throw an exception to report the error back...
      if (isTopLevel && NativeExecutionLibrary.Instance.GetExecutionState(runtimeDeployedPackage.DeployedVI) == ExecutionState.viBad)
      {
        // The deployed package is discarded and the engine's error message is carried in the
        // exception. The item stays recorded on the target.
        throw new DeployFailedException(NativeExecutionLibrary.Instance.GetErrorMessage(runtimeDeployedPackage.DeployedVI));
      }
      return runtimeDeployedPackage;
    }

    private bool IsPackageDeployed(IBuiltPackage package, string runtimeName)
    {
      return IsPackageDeployedCore(package, runtimeName);
    }

    private IDeployedPackage DeploySinglePackage(NativeTypeBuiltPackage builtType)
    {
      var runtimeDeployedPackage = new NativeTypeDeployedPackage(builtType.RuntimeEntityIdentity);
      if (!IsPackageDeployed(builtType, builtType.RuntimeEntityIdentity.RuntimeName))
      {
        // The flattened buffer is built from the type and handed to the target. The item is
        // recorded only after LoadClass returns, so a failed load is retried on the next deploy.
        _executionTarget.LoadClass(ManagedFlattenedObjectBufferHelper.AllocateRuntimeNativeFlattenedObjectBuffer(builtType.BuiltType), builtType.RuntimeEntityIdentity);
        AddItemToTarget(builtType, builtType.RuntimeEntityIdentity.RuntimeName);
      }
      return runtimeDeployedPackage;
    }

    private IDeployedPackage DeploySinglePackage(FileOnDiskBuiltPackage builtFile)
    {
      var result = new SingleFileDeployedPackage(builtFile.RuntimeEntityIdentity, builtFile.TargetFilePath);
      // A file counts as deployed only when the target exists, is not older than the source, and
      // is recorded on the target.
      if (IsPackageDeployed(builtFile))
      {
        return result;
      }

      if (LongPathFile.Exists(builtFile.SourceFilePath))
      {
        try
        {
          // The copy overwrites the target, which is needed when the source has become newer. Any
          // copy error is wrapped along with the identity and both paths.
          LongPathFile.Copy(builtFile.SourceFilePath, builtFile.TargetFilePath, true);
        }
        catch (Exception ex)
        {
          throw new DeployFailedException(
              string.Format(CultureInfo.CurrentCulture, LocalizedStrings.UnableToCopyFileTemplate, builtFile.RuntimeEntityIdentity, builtFile.SourceFilePath, builtFile.TargetFilePath), ex);
        }
      }
      else
      {
        // A missing source always fails the deploy, even if an old target file exists. The
        // up-to-date check above only returns early when the file is also recorded.
        throw new DeployFailedException(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.MissingSourceFileTemplate, builtFile.SourceFilePath));
      }

      AddItemToTarget(builtFile, builtFile.RuntimeEntityIdentity.RuntimeName); //This will help us remove it from the target later.

      return result;
    }

    private bool IsPackageDeployed(FileOnDiskBuiltPackage package)
    {
      if (!LongPathFile.Exists(package.TargetFilePath))
      {
        return false;
      }
      // A missing source does not mark the file stale here, so the decision falls to the recorded
      // state. For example, a source written at 10:05 UTC and a target at 10:00 UTC means the file
      // is redeployed.
      if (LongPathFile.Exists(package.SourceFilePath)
        && LongPathFile.GetLastWriteTimeUtc(package.SourceFilePath) > LongPathFile.GetLastWriteTimeUtc(package.TargetFilePath))
      {
        return false;
      }
      return IsPackageDeployedCore(package, package.RuntimeEntityIdentity.RuntimeName);
    }

    private IDeployedPackage DeploySinglePackage(IBuiltPackageToDiskDeployer builtFile)
    {
      var runtimeDeployedPackage = new SingleFileDeployedPackage(builtFile.RuntimeEntityIdentity, builtFile.TargetFilePath);
      // A package counts as deployed only if its target file still exists and it is recorded. A
      // deleted file is written again.
      if (IsPackageDeployed(builtFile))
        return runtimeDeployedPackage;

      builtFile.WriteTargetFile();
      AddItemToTarget(builtFile, builtFile.RuntimeEntityIdentity.RuntimeName);

      return runtimeDeployedPackage;
    }

    private IDeployedPackage DeployComponent(NativeInteractiveComponentBuiltPackage package, bool isTopLevel)
    {
      NativeDeployedComponentPackage runtimeDeployedPackage = null;

      var runtimeEntityId = package.RuntimeEntityIdentity;
      // The loaded component is looked up by this name derived from the editor name, not by the
      // package's runtime name.
      string runtimeEditorName = runtimeEntityId.EditorName.SourceName.ToComponentRuntimeName();

      _executionTarget.Initialize();
      if (!IsPackageDeployed(package, package.RuntimeEntityIdentity.RuntimeName))
      {
        var targetName = package.TargetIdentity;
        // Member, top-level and exported names are all encoded against the same target identity
        // before the component is loaded.
        string[] memberNames = package.MemberNames.Select(editorName => editorName.ConvertToEncodedRuntimeName(targetName)).ToArray();
        string[] topLevelMemberNames = package.TopLevelMemberNames.Select(editorName => editorName.ConvertToEncodedRuntimeName(targetName)).ToArray();
        string[] exportedMemberNames = package.ExportedMemberNames.Select(editorName => editorName.ConvertToEncodedRuntimeName(targetName)).ToArray();

        ExecutableComponentToken componentToken = _executionTarget.LoadInteractiveComponent(runtimeEditorName, targetName, package.ComponentName, package.ComponentDirectory, memberNames, topLevelMemberNames, exportedMemberNames);
        runtimeDeployedPackage = new NativeDeployedComponentPackage(runtimeEntityId, componentToken);
        AddItemToTarget(package, package.RuntimeEntityIdentity.RuntimeName);
      }
      else
      {
        // The component is already recorded, so the token of the loaded instance is reused.
        ExecutableComponentToken componentToken = _executionTarget.GetAlreadyLoadedComponent(runtimeEditorName);
        runtimeDeployedPackage = new NativeDeployedComponentPackage(runtimeEntityId, componentToken);
      }
      return runtimeDeployedPackage;
    }

    private bool IsPackageDeployed(IBuiltPackageToDiskDeployer package)
    {
      if (!LongPathFile.Exists(package.TargetFilePath))
      {
        return false;
      }

      return IsPackageDeployedCore(package, package.RuntimeEntityIdentity.RuntimeName);
    }

    private bool IsPackageDeployed(SelfDeployingBuiltPackage package)
    {
      return IsPackageDeployedCore(package, package.RuntimeEntityIdentity.RuntimeName);
    }

    //Used for packages that know how to deploy themselves
    private IDeployedPackage DeploySinglePackage(SelfDeployingBuiltPackage selfDeployingBuiltPackage)
    {
      var runtimeDeployedPackage = new SelfDeployedPackage(selfDeployingBuiltPackage.RuntimeEntityIdentity);
      var runtimeName = selfDeployingBuiltPackage.RuntimeEntityIdentity.RuntimeName;
      if (IsPackageDeployed(selfDeployingBuiltPackage, runtimeName))
        return runtimeDeployedPackage;

      selfDeployingBuiltPackage.Deploy(_executionTarget);
      AddItemToTarget(selfDeployingBuiltPackage, selfDeployingBuiltPackage.RuntimeEntityIdentity.RuntimeName);

      //We call the package unload so it can pull the plug on whatever it has done.
      _unloadPackageCallbacks[runtimeName] = executionTarget => selfDeployingBuiltPackage.Unload(executionTarget);
      return runtimeDeployedPackage;
    }

    /// <summary>
    /// Store a package in a Stream.
    /// </summary>
    /// <param name="package">The package to store.</param>
    /// <param name="stream">The stream to store in.</param>
    public override void Store(IBuiltPackage package, Stream stream)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// A factory method to get an <see cref="IDeployedPackage" /> reconstituted from a stream created with Store.
    /// </summary>
    /// <param name="stream">The stream to read from.</param>
    /// <returns>An IDeployedPackage that is ready to be passed to RunVI or to DeploySinglePackage to deploy the VI.</returns>
    public override IDeployedPackage DeployFrom(Stream stream)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Unloads the specified built component
    /// </summary>
    /// <param name="runtimeName">The unique name of the component to unload.</param>
    /// <param name="editorName">The CName of the component to unload.</param>
    protected override void UnloadCore(string runtimeName, CompilableDefinitionName editorName)
    {
      HandleExecutableRemoved(runtimeName);
    }

    /// <summary>
    /// Helper for unloading Executables.
    /// </summary>
    /// <param name="runtimeName">The string representation of the package key</param>
    private void HandleExecutableRemoved(string runtimeName)
    {
      // The item is removed from the target's record before the callback runs, so a callback that
      // throws still leaves the item unrecorded. In that case the callback stays stored.
      RemoveItemFromTarget(runtimeName);
      Action<NativeExecutionTarget> unloadCallback;
      if (_unloadPackageCallbacks.TryGetValue(runtimeName, out unloadCallback))
      {
        unloadCallback(_executionTarget);
        // The callback is removed after it runs, so a second removal for the same name does not
        // call Unload again.
        _unloadPackageCallbacks.Remove(runtimeName);
      }
    }

    /// <summary>
    /// Releases any used resources when the given VI is no longer needed.
    /// </summary>
    /// <remarks>
    /// Unloads all of the deployed packages passed into DeploySinglePackage.
    /// </remarks>
    public override Task UnloadAllAsync()
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Override of base to implement disposing.
    /// </summary>
    /// <param name="disposing">True if disposing, false otherwise.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Recorded items are cleared and every pending package unload callback is invoked.
        // Callbacks are not tied to the cleared items.
        ClearItemsOnTarget();

        _unloadPackageCallbacks.ForEach(pair => pair.Value(_executionTarget));
        _unloadPackageCallbacks.Clear();

        // Unsubscribing ensures that removals raised by the target after disposal no longer reach
        // this deployer.
        _executionTarget.ExecutableRemoved -= OnExecutableRemoved;
      }
    }
  }
}
