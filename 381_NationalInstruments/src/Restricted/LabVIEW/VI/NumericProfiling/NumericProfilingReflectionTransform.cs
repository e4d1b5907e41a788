/*
 * Implements a DFIR reflection transform that applies to any non-null reflector. It requires a
 * transaction and reports that it cannot run on a background thread.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    public class NumericProfilingReflectionTransform : IDfirReflectionTransform
    {
        public bool ImplementsMyReflectionInterface(MocReflector reflector) => reflector != null;

        public bool NeedsTransaction => true;
        public bool IsBackgroundThreadSafe => false;

        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
        }
    }
}
