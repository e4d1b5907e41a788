using System;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Encapsulates information about the progress of a target operation.
    /// </summary>
    [StableApi]
    public class OperationProgressInfo : Disposable
    {
        /// <summary>
        /// Used when the tracking info carries no system id, so SystemId is never null and can key
        /// banner alerts.
        /// </summary>
        private const string LocalhostSystemId = "localhost";
        /// <summary>
        /// The status codes in these two constants are both treated as access failures by
        /// ThrowIfUnauthorized.
        /// </summary>
        private const int UnauthorizedStatusCode = -2147220611;
        private const int AccessDeniedStatusCode = -2147220361;

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationProgressInfo"/> class.
        /// </summary>
        /// <param name="trackingInfo">The <see cref="OperationTrackingInfo"/> object for this progress info.</param>
        public OperationProgressInfo(OperationTrackingInfo trackingInfo)
        {
            Verifier.VerifyArgumentIsNotNull(trackingInfo, nameof(trackingInfo));
            TrackingInfo = trackingInfo;
            // The null fallback happens once at construction, so later changes to the tracking
            // info's system id are not seen.
            SystemId = trackingInfo.SystemId ?? LocalhostSystemId;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the progress dialog is shown immediately.
        /// </summary>
        public bool ShowProgressImmediately { get; set; } = true;

        /// <summary>
        /// Gets or sets the message displayed while the operation is in progress.
        /// </summary>
        public string ProgressMessage { get; set; } = string.Empty;

        /// <summary>
        /// Gets the <see cref="OperationTrackingInfo"/> for this progress info.
        /// </summary>
        public OperationTrackingInfo TrackingInfo { get; }

        /// <see cref="DocumentEditSite"/>
        public DocumentEditSite EditSite { get; set; }

        /// <summary>
        /// Gets or sets the string displayed next to the progress bar.
        /// </summary>
        /// <example>
        /// "Excecuting Diagram \"Started\" on RT Target \"post download\""
        /// </example>
        public string ProgressCaption { get; set; }

        /// <summary>
        /// Gets a bool indicating whether the user explicitly closed any "Executing..." dialog,
        /// only possible if <see cref="ShowProgressImmediately"/> is false.
        /// </summary>
        public bool UserClosedProgressDialog { get; internal set; }

        /// <summary>
        /// Gets or sets the caption shown when the operation fails.
        /// </summary>
        public string FailureCaption { get; set; }

        /// <summary>
        /// Gets or sets the message shown when the operation fails.
        /// </summary>
        public string FailureMessage { get; set; }

        /// <summary>
        /// Gets or sets the caption shown when the operation succeeds.
        /// </summary>
        public string SuccessCaption { get; set; }

        /// <summary>
        /// Gets or sets the message shown when the operation succeeds.
        /// </summary>
        public string SuccessMessage { get; set; }

        /// <summary>
        /// Whether the operation result dialog is displayed unconditionally after the operation,
        /// or only when the operation fails.
        /// </summary>
        public bool ShowResultsOnSuccess { get; set; }

        /// <summary>
        /// Used to route banner alerts to the matching system on the diagram document.
        /// </summary>
        internal string SystemId { get; }

        /// <summary>
        /// Gets the result of the operation.
        /// </summary>
        /// <returns>The result of the operation.</returns>
        /// <remarks>
        /// <para>
        /// If the operation did not complete while a progress dialog is shown (indicated by
        /// <see cref="ShowProgressImmediately"/> property), this method may cause the calling UI
        /// thread to enter a nested run loop (or decompose the calling task, if awaited) to keep
        /// the UI responsive while waiting for the operation to complete.
        /// </para>
        /// <para>
        /// While in a nested run loop, it is possible for other messages to be processed before
        /// the operation completes and this method returns (such as messages that control user
        /// input to the calling application). Exercise caution when using this API because reentrancy
        /// might have unwanted consequences in the calling application.
        /// </para>
        /// </remarks>
        public virtual DeploymentResult StopTrackingOperation()
        {
            // Only tasks typed Task<DeploymentResult> are handled here. Any other task type makes
            // async null, and GetImmediateResult is then called on null after the assert.
            var async = TrackingInfo.Task as Task<DeploymentResult>;
            Log.Assert(async != null, "The task must be of type DeploymentResult.");
            var result = async.GetImmediateResult();
            // Disposes the tracking info after reading the result, so this is meant to be called
            // once per operation. DisposeManagedResources disposes it again later.
            TrackingInfo.Dispose();
            return result;
        }

        /// <summary>
        /// Throws an <see cref="UnauthorizedAccessException"/> if the operation failed because access was denied.
        /// </summary>
        public void ThrowIfUnauthorized()
        {
            // Null when the task is not a Task<DeploymentResult> or gives no result. A null code
            // matches neither constant, so nothing is thrown.
            int? statusCode = GetImmediateResult()?.StatusCode;
            if (statusCode == UnauthorizedStatusCode || statusCode == AccessDeniedStatusCode)
            {
                throw new UnauthorizedAccessException();
            }
        }

        /// <summary>
        /// Unlike StopTrackingOperation, this does not dispose the tracking info and returns null
        /// for an unexpected task type, so it is safe to call repeatedly.
        /// </summary>
        internal virtual DeploymentResult GetImmediateResult()
        {
            var async = TrackingInfo.Task as Task<DeploymentResult>;
            return async?.GetImmediateResult();
        }

        /// <inheritdoc/>
        protected override void DisposeManagedResources()
        {
            TrackingInfo.Dispose();
            base.DisposeManagedResources();
        }
    }
}
