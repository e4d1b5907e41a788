using System.Threading.Tasks;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// An operation the deployment manager runs on a discovered resource through its back end (written new:
    /// DeploymentOperationBase and the DeploymentOperation classes implement these; the manager runs them).
    /// </summary>
    public interface IDeploymentOperation
    {
        /// <summary>Gets whether the operation is running for the content.</summary>
        bool IsInProgress(ISystemModelContent discoveryContent);
    }

    /// <summary>An operation that gives a result.</summary>
    public interface IDeploymentOperation<TResult> : IDeploymentOperation
    {
        Task<TResult> ExecuteAsync(IDiscoveryBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent);
    }

    /// <summary>An operation that takes an input and gives a result.</summary>
    public interface IDeploymentOperation<TInput, TResult> : IDeploymentOperation
    {
        Task<TResult> ExecuteAsync(IDiscoveryBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent, TInput input);
    }
}
