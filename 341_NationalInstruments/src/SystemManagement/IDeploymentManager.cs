/*
 * Declares the asynchronous calls that deploy resource changes to a system, export hardware
 * configuration as XML, and run deployment operations on discovered content or on hardware not yet
 * associated.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Deploys changes and runs operations on discovered hardware (written new: DiscoveryManagerBase implements it).
    /// </summary>
    public interface IDeploymentManager
    {
        /// <summary>
        /// The system is named by its persistent id; the dependency mode says how dependent
        /// resources are handled in the change.
        /// </summary>
        Task<ResourceChangeDeploymentResult> DeployResourceChangesAsync(
            string persistentSystemId,
            ResourceChangeDescriptor changeDescriptor,
            ResourceDependencyMode dependencyMode);

        Task ExportHardwareConfigurationAsync(
            IEnumerable<ISystemModelContent> diagramContents,
            XmlWriter xmlWriter,
            CancellationToken cancellationToken);

        Task<TResult> ExecuteAsync<TResult>(IDeploymentOperation<TResult> operation, ISystemModelContent discoveryContent);

        /// <summary>
        /// For hardware that has no associated content, so it is identified by its hardware info
        /// instead.
        /// </summary>
        Task<TResult> ExecuteAsync<TResult>(IDeploymentOperation<TResult> operation, AvailableHardwareInfo unassociatedHardware);

        /// <summary>
        /// The input is handed to the operation along with the content.
        /// </summary>
        Task<TResult> ExecuteAsync<TInput, TResult>(
            IDeploymentOperation<TInput, TResult> operation,
            ISystemModelContent discoveryContent,
            TInput input);
    }
}
