using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.ExecutionFramework
{
    /// <summary>
    /// Gets the deployer of the target with the given name.
    /// </summary>
    public delegate TargetDeployer GetTargetDeployer(QualifiedName deployTargetEnvoyName);

    /// <summary>
    /// The base of a target's deployer: it puts the packages a target compiler built onto the target (each target's
    /// deployer derives from it and does the deploying), and keeps the record of what is on the target.
    /// </summary>
    public abstract class TargetDeployer : IDisposable, INotifyItemDeployed
    {
        private readonly DeployedPackagesMap _itemsOnTarget = new DeployedPackagesMap();

        /// <summary>
        /// Creates the deployer.
        /// </summary>
        /// <param name="getBuiltPackage">Gets a built package by its identity.</param>
        /// <param name="getTargetDeployer">Gets the deployer of another target.</param>
        protected TargetDeployer(GetBuiltPackage getBuiltPackage, GetTargetDeployer getTargetDeployer)
        {
            GetBuiltPackage = getBuiltPackage;
            GetTargetDeployer = getTargetDeployer;
        }

        /// <summary>
        /// Gets the delegate that gets a built package by its identity.
        /// </summary>
        protected GetBuiltPackage GetBuiltPackage { get; }

        /// <summary>
        /// Gets the delegate that gets the deployer of another target.
        /// </summary>
        protected GetTargetDeployer GetTargetDeployer { get; }

        /// <summary>
        /// Computes the packages to deploy for a package: the package and, first, every package it depends on (directly or
        /// not) that was built for the same target, each once. Dependencies that have no built package are skipped.
        /// </summary>
        protected virtual ICollection<IBuiltPackage> ComputePackagesToDeploy(IBuiltPackage package, GetBuiltPackage getBuiltPackage)
        {
            var packages = new List<IBuiltPackage>();
            var visited = new HashSet<string>();
            AddWithDependencies(package, package.TargetIdentity, getBuiltPackage, visited, packages);
            return packages;
        }

        private static void AddWithDependencies(IBuiltPackage package, QualifiedName targetIdentity, GetBuiltPackage getBuiltPackage, HashSet<string> visited, List<IBuiltPackage> packages)
        {
            if (!visited.Add(package.RuntimeEntityIdentity.RuntimeName))
            {
                return;
            }
            foreach (var dependency in package.GetDependencies())
            {
                var builtDependency = getBuiltPackage(dependency);
                if (builtDependency != null && builtDependency.TargetIdentity == targetIdentity)
                {
                    AddWithDependencies(builtDependency, targetIdentity, getBuiltPackage, visited, packages);
                }
            }
            packages.Add(package);
        }

        /// <summary>
        /// Orders the packages to deploy; by default they keep the order <see cref="ComputePackagesToDeploy"/> gives.
        /// </summary>
        public virtual IEnumerable<IBuiltPackage> ReorderPackagesToDeploy(ICollection<IBuiltPackage> packages)
        {
            return packages;
        }

        /// <summary>
        /// Prepares the target for deploying one package.
        /// </summary>
        public abstract Task PrepareToDeploySinglePackageAsync(IBuiltPackage package, bool isTopLevel);

        /// <summary>
        /// Deploys one package to the target.
        /// </summary>
        public abstract Task<IDeployedPackage> DeploySinglePackageAsync(IBuiltPackage package, bool isTopLevel);

        /// <summary>
        /// Stores a package in a stream.
        /// </summary>
        public abstract void Store(IBuiltPackage package, Stream stream);

        /// <summary>
        /// Deploys a package stored with <see cref="Store"/>.
        /// </summary>
        public abstract IDeployedPackage DeployFrom(Stream stream);

        /// <summary>
        /// Unloads what was deployed under a runtime name.
        /// </summary>
        protected abstract void UnloadCore(string runtimeName, CompilableDefinitionName editorName);

        /// <summary>
        /// Unloads everything deployed.
        /// </summary>
        public abstract Task UnloadAllAsync();

        /// <summary>
        /// Records that a package is on the target under a runtime name.
        /// </summary>
        protected void AddItemToTarget(IBuiltPackage package, string runtimeName)
        {
            _itemsOnTarget.AddPackageToMap(package, runtimeName);
            _itemDeployed?.Invoke(package);
        }

        private Action<IBuiltPackage> _itemDeployed;

        /// <inheritdoc />
        public void AddItemDeployedHandler(Action<IBuiltPackage> handler) => _itemDeployed += handler;

        /// <inheritdoc />
        public void RemoveItemDeployedHandler(Action<IBuiltPackage> handler) => _itemDeployed -= handler;

        /// <summary>
        /// Removes the record of what is on the target under a runtime name.
        /// </summary>
        protected void RemoveItemFromTarget(string runtimeName)
        {
            _itemsOnTarget.RemovePackageFromMap(runtimeName);
        }

        /// <summary>
        /// Removes the record of everything on the target.
        /// </summary>
        protected void ClearItemsOnTarget()
        {
            _itemsOnTarget.ClearAllPackagesFromMap();
        }

        /// <summary>
        /// Gets whether this build of the package is on the target under the runtime name (another build of the same name is not).
        /// </summary>
        protected bool IsItemPresentOnTarget(IBuiltPackage package, string runtimeName)
        {
            return _itemsOnTarget.IsPackageInMap(package, runtimeName);
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases what the deployer holds.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
