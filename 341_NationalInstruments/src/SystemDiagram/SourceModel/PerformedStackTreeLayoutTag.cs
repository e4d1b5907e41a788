using NationalInstruments.SourceModel;
using System.Threading.Tasks;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Marks a transaction in which a stack tree layout was performed. </summary>
    internal sealed class PerformedStackTreeLayoutTag : BasicTag
    {
        public PerformedStackTreeLayoutTag(Task layoutTask)
            : base("PerformedStackTreeLayout")
        {
            LayoutTask = layoutTask;
        }

        /// <summary>
        /// Lets later code await the layout that was started in this transaction.
        /// </summary>
        public Task LayoutTask { get; }

        /// <summary>
        /// Not kept in undo/redo, so undoing a transaction does not replay the layout marker.
        /// </summary>
        public override bool ParticipatesInUndoRedo => false;
    }
}
