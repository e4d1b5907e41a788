using System;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Tracks information about an operation.
    /// </summary>
    public sealed class OperationTrackingInfo : Disposable
    {
        /// <summary>
        /// This constructor is for use when the deployment task/ status tracker should have the same
        /// lifetime as the content.
        /// </summary>
        /// <param name="content">Content being deployed.</param>
        /// <param name="deploymentTask">Deployment task.</param>
        /// <param name="statusTracker">Object that controls diagram callbacks.</param>
        public OperationTrackingInfo(ISystemModelContent content, Task deploymentTask, IDisposable statusTracker)
            : this(content, deploymentTask, statusTracker, DiscoveryUtilities.GetPersistentSystemIdForContent(content))
        {
        }

        /// <summary>
        /// This constructor is for use when only the system ID and not the content itself is available (ex. a system deck).
        /// </summary>
        /// <param name="content">Content being deployed.</param>
        /// <param name="deploymentTask">Deployment task.</param>
        /// <param name="statusTracker">Object that controls diagram callbacks.</param>
        /// <param name="systemId">The system id.</param>
        public OperationTrackingInfo(ISystemModelContent content, Task deploymentTask, IDisposable statusTracker, string systemId)
        {
            // Content, statusTracker and systemId may be null; only the task is required.
            Verifier.VerifyArgumentIsNotNull(deploymentTask, nameof(deploymentTask));

            Content = content;
            Task = deploymentTask;
            StatusTracker = statusTracker;
            SystemId = systemId;
        }

        /// <summary>
        /// Gets the deployed content object.
        /// </summary>
        public ISystemModelContent Content { get; }

        /// <summary>
        /// Gets the deployment task.
        /// </summary>
        public Task Task { get; }

        /// <summary>
        /// Gets the status tracker.
        /// </summary>
        public IDisposable StatusTracker { get; }

        /// <summary>
        /// Gets the system id.
        /// </summary>
        public string SystemId { get; }

        /// <summary>
        /// Disposes of resources.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // The tracker is disposed here, so its lifetime ends with this object. Callers should
            // not dispose it separately. The task is neither awaited nor cancelled.
            StatusTracker?.Dispose();
            base.DisposeManagedResources();
        }
    }
}
