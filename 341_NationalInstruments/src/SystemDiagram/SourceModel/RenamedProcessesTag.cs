using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Carries processes renamed in one operation; it is excluded from undo and redo.
    /// </summary>
    internal sealed class RenamedProcessesTag : BasicTag
    {
        /// <summary>Initializes a new instance of the RenamedProcessesTag class.</summary>
        public RenamedProcessesTag(IReadOnlyCollection<IProcess> processes)
          : base("RenamedProcesses") =>
            this.Processes = processes;

        /// <summary>Gets the collection of renamed processes.</summary>
        public IReadOnlyCollection<IProcess> Processes { get; }

        /// <inheritdoc/>
        public override bool ParticipatesInUndoRedo => false;
    }
}
