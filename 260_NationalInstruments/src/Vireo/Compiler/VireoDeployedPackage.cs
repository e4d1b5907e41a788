using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;

namespace NationalInstruments.Vireo.Compiler
{
  /// <summary>
  /// Represents the information needed to execute some built user application code.
  /// </summary>
  public class VireoDeployedPackage : IDeployedPackage
  {
    private readonly VireoExecutableFunction _executableFunction;
    private readonly IRuntimeEntityIdentity _builtPackageIdentity;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="target">IExecutionTarget of this package</param>
    /// <param name="builtPackage">VireoBuiltPackage to create this package for</param>
    /// <param name="viaCode">ViaCode produced when stitching together the item and its dependencies.</param>
    public VireoDeployedPackage(IExecutionTarget target, VireoBuiltPackage builtPackage, string viaCode)
    {
      // The identity is taken from the built package. The executable reads the same package, so
      // both report the same names.
      _builtPackageIdentity = builtPackage.RuntimeEntityIdentity;
      // One executable is created per deployed package, here, and Executable always returns it.
      // viaCode is the code stitched from the item and its dependencies.
      _executableFunction = new VireoExecutableFunction(target, builtPackage, viaCode);
    }

    /// <summary>
    /// The object created to run when this deployed package is run.
    /// </summary>
    public VireoExecutableFunction Executable => _executableFunction;

    /// <summary>
    /// <see cref="IRuntimeEntityIdentity"/> for information on how to name this <see cref="IDeployedPackage"/>.
    /// </summary>
    public IRuntimeEntityIdentity DeployedPackageIdentity => _builtPackageIdentity;
  }
}
