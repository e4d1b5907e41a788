using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// A <see cref="MutableMultistageDialogOperation" /> represents a long running background operation for a multistage dialog form, that
    /// can have changing state and description during the operation.
    /// </summary>
    public class MutableMultistageDialogOperation : MultistageDialogOperation
    {
        /// <summary>
        /// Non-null exactly while the state is not Closed. Its task is what CurrentOperation
        /// exposes, so the dialog stays open until a later update completes it.
        /// </summary>
        private NITaskCompletionSource<bool>? _currentOperationCompletionSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="MutableMultistageDialogOperation" /> class.
        /// </summary>
        /// <param name="initialState">The initial state of the operation.</param>
        public MutableMultistageDialogOperation(MultistageDialogState initialState) : base(initialState)
        {
            if (initialState != MultistageDialogState.Closed)
            {
                _currentOperationCompletionSource = new NITaskCompletionSource<bool>(nameof(MutableMultistageDialogOperation));
                CurrentOperation = _currentOperationCompletionSource.Task;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MutableMultistageDialogOperation"/> class.
        /// </summary>
        public MutableMultistageDialogOperation(MultistageDialogState initialState, string initialDescription, RemoteSystemAccessIdentifier systemIdentifier) : base(initialState, initialDescription, systemIdentifier)
        {
            if (initialState != MultistageDialogState.Closed)
            {
                _currentOperationCompletionSource = new NITaskCompletionSource<bool>(nameof(MutableMultistageDialogOperation));
                CurrentOperation = _currentOperationCompletionSource.Task;
            }
        }

        /// <summary>
        /// Changes the state of the operation while it runs.
        /// </summary>
        /// <remarks>
        /// When the operation is no longer open, it will set the state to <see cref="MultistageDialogState.Closed" />, which will cause the dialog to close.
        /// </remarks>
        /// <param name="state">The new state of the dialog.</param>
        /// <param name="description">The new description of the dialog operation. An empty string indicates no description.</param>
        public void UpdateState(MultistageDialogState state, string description)
        {
            // Repeating the same state and description is ignored, so the pending task is not
            // completed and the dialog does not move on.
            if (state == State && description == Description)
            {
                return;
            }

            State = state;
            Description = description;

            // Install the next completion source before completing the previous one. Anything that
            // continues on the old task then sees the new CurrentOperation rather than a completed
            // one.
            var lastOperationCompletionSource = _currentOperationCompletionSource;
            // Closed leaves no pending source, so CurrentOperation becomes a completed task and
            // the dialog can close.
            _currentOperationCompletionSource = State != MultistageDialogState.Closed ? new NITaskCompletionSource<bool>(nameof(UpdateState)) : null;
            CurrentOperation = _currentOperationCompletionSource?.Task ?? Task.CompletedTask;
            lastOperationCompletionSource?.TrySetResult(true);
        }

        /// <summary>
        /// Changes the state of the operation while it runs.
        /// </summary>
        /// <remarks>
        /// When the operation is no longer open, it will set the state to <see cref="MultistageDialogState.Closed" />, which will cause the dialog to close.
        /// </remarks>
        /// <param name="state">The new state of the dialog.</param>
        /// <param name="description">The new description of the dialog operation. An empty string indicates no description.</param>
        /// <param name="systemIdentifier">The identifier of the system that the operation is being performed on.
        /// If the operation is local, pass <see cref="RemoteSystemAccessIdentifier.NoSystem"/>.</param>
        public void UpdateState(MultistageDialogState state, string description, RemoteSystemAccessIdentifier systemIdentifier)
        {
            // The identifier is set even when the state and description are unchanged and the
            // inner call returns early.
            SystemIdentifier = systemIdentifier;
            UpdateState(state, description);
        }
    }
}
