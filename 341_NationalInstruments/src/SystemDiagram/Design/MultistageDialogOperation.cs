using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// A <see cref="MultistageDialogOperation" /> represents an operation to be run in the
    /// background while the multistage dialog remains open.
    /// <para/>
    /// The dialog will remain open, even after the main thread has completed, until the operation has completed.
    /// </summary>
    public class MultistageDialogOperation : ServiceAggregator
    {
        /// <summary>
        /// Gets or sets a task that completes when the secondary operation completes.
        /// </summary>
        public Task CurrentOperation { get; protected set; } = Task.CompletedTask;

        /// <summary>
        /// Initializes a new instance of the <see cref="MultistageDialogOperation" /> class.
        /// </summary>
        /// <param name="state">The state.</param>
        public MultistageDialogOperation(MultistageDialogState state) :
            this(state, string.Empty, RemoteSystemAccessIdentifier.NoSystem)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultistageDialogOperation"/> class.
        /// </summary>
        public MultistageDialogOperation(MultistageDialogState state, string description, RemoteSystemAccessIdentifier systemIdentifier)
        {
            // The single-argument constructor passes an empty description and NoSystem, so a local
            // operation with no text is the default.
            State = state;
            Description = description;
            SystemIdentifier = systemIdentifier;
        }

        /// <summary>
        /// Gets the state of the multistage dialog.
        /// </summary>
        public MultistageDialogState State { get; protected set; }

        /// <summary>
        /// Gets the system identifier of the operation being performed.
        /// </summary>
        public RemoteSystemAccessIdentifier SystemIdentifier { get; protected set; }

        /// <summary>
        /// Gets the description of the operation being performed.
        /// </summary>
        public string Description { get; protected set; }
    }
}
