/*
 * Collects compile phase and compile specification pairs that await linking validity checks,
 * guarding every access with a single lock. RemoveAll swaps in a fresh PhaseHashSets, so a caller
 * takes all pending pairs at once and can then work on them outside the lock.
 */
namespace NationalInstruments.Compiler
{
    internal sealed class PendingLinkingValidityChecks
    { 
        public void Add(CompilePhase phase, CompileSpecification depender)
        {
            lock(_lock)
            {
                PendingLinkingChecks.Add(phase, depender);
            }
        }

        public bool Contains(CompilePhase phase, CompileSpecification depender)
        {
            lock (_lock)
            {
                return PendingLinkingChecks.Contains(phase, depender);
            }
        }

        public PhaseHashSets<CompileSpecification> RemoveAll()
        {
            lock (_lock)
            {
                // The old set is handed back rather than cleared, so Adds after the swap go into
                // the new set and leave the returned one unchanged.
                var result = PendingLinkingChecks;
                PendingLinkingChecks = new PhaseHashSets<CompileSpecification>();
                return result;
            }
        }
        
        private readonly object _lock = new object();

        /// <summary>
        /// to be accessed anywhere while holding _lock
        /// </summary>
        private PhaseHashSets<CompileSpecification> PendingLinkingChecks { get; set; } = new PhaseHashSets<CompileSpecification>();
    }
}
