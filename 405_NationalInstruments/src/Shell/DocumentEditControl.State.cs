using System.Linq;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation): the checks 381's dataflow diagram control makes before it
    // takes execution events, and the read-only state it recomputes when a run stops.
    public partial class DocumentEditControl
    {
        /// <summary>Gets whether the edit control is initialized: it is once it was opened for an editor in an edit site
        /// (<see cref="Initialize(IDocumentEditControlInfo, DocumentEditSite)"/>); until then events for it are dropped.</summary>
        /// <returns>True when the edit control is initialized.</returns>
        protected bool DoInitialize()
        {
            return EditorInfo != null;
        }

        /// <summary>Recomputes <see cref="IsReadOnly"/> from its document's state now: read-only while a lock service of the
        /// document's envoy locks it against edits (a run's read-only state ends here).</summary>
        protected void UpdateReadOnly()
        {
            IsReadOnly = Document?.Envoy?.QueryService<ILockDocument>().Any(lockDocument => lockDocument.IsLocked) == true;
        }
    }
}
