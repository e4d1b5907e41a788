using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Deploys to a native target.
    /// </summary>
    public abstract class NativeTargetDeployer : TargetDeployer
    {
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="getBuildPackageDelegate">
        /// Delegate used to retrieve built packages.
        /// </param>
        /// <param name="getTargetDeployer">
        /// Delegate to retrieve deployers.
        /// </param>
        protected NativeTargetDeployer(GetBuiltPackage getBuildPackageDelegate, GetTargetDeployer getTargetDeployer) 
            : base(getBuildPackageDelegate, getTargetDeployer)
        {
        }

        /// <summary>
        /// Computes the list of package(s) to deploy to target.
        /// </summary>
        /// <param name="package">main package provided for deployment</param>
        /// <param name="getBuiltPackage">Delegate to the EE function which returns built package given package's identity</param>
        /// <returns>
        /// list of packages needed for deployment
        /// </returns>
        protected override ICollection<IBuiltPackage> ComputePackagesToDeploy(IBuiltPackage package, GetBuiltPackage getBuiltPackage)
        {
            // Deploys exactly the packages the base TargetDeployer computes. Nothing
            // native-specific is added or removed here.
            return base.ComputePackagesToDeploy(package, getBuiltPackage);
        }
    }
}
