/*
 * Declares a hidden interface whose only member signals task disposal.
 */
using System.ComponentModel;

namespace NationalInstruments.DAQmx.Restricted
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IIndexableSubobjectService
    {
        void TaskDisposed();
    }
}
