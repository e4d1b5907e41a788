using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Encapsulates information about the progress of a resource change deployment.
    /// </summary>
    public class ResourceChangeDeploymentProgressInfo : OperationProgressInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceChangeDeploymentProgressInfo"/> class.
        /// </summary>
        /// <param name="trackingInfo">The <see cref="OperationTrackingInfo"/> object for this progress info.</param>
        public ResourceChangeDeploymentProgressInfo(OperationTrackingInfo trackingInfo)
            : base(trackingInfo)
        {
        }

        internal override DeploymentResult GetImmediateResult()
        {
            // Subclass results come first. Any other task type falls back to the base lookup,
            // which handles Task<DeploymentResult> or returns null.
            var async = TrackingInfo.Task as Task<ResourceChangeDeploymentResult>;
            return async == null
                ? base.GetImmediateResult()
                : (DeploymentResult)async.GetImmediateResult();
        }

        /// <inheritdoc/>
        public override DeploymentResult StopTrackingOperation()
        {
            // Same pattern as the base method. It reads the result and disposes the tracking info,
            // and otherwise defers to the base for plain DeploymentResult tasks.
            var async = TrackingInfo.Task as Task<ResourceChangeDeploymentResult>;
            if (async != null)
            {
                var result = async.GetImmediateResult();
                TrackingInfo.Dispose();
                return result;
            }

            return base.StopTrackingOperation();
        }
    }
}
