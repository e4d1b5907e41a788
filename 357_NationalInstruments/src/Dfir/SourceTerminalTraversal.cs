namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Base class for traversing backwards through a terminal connection.
    /// Subclasses override FindIntermediateSourceTerminal to specify
    /// traversal across nodes.
    /// </summary>
    public class SourceTerminalTraversal
    {
        /// <summary>
        /// Sinki/Sourcei: Whether the search has finished, and hence whether the traversal
        /// stops after the current call to FindIntermediateSourceTerminal.
        /// </summary>
        protected bool ShouldStopTraversing { get; set; }

        protected SourceTerminalTraversal()
        {
        }

        /// <summary>
        /// Entry point for the search. May return a different terminal
        /// than the one passed initially.
        /// </summary>
        public Terminal Traverse(Terminal sinkTerminal)
        {
            // Starts at the terminal that drives the sink, not at the sink itself.
            Terminal sourceTerminal = sinkTerminal == null ? null : sinkTerminal.GetImmediateSourceTerminal();

            // Also ends when an override returns null, and then null is the result.
            while (sourceTerminal != null)
            {
                sourceTerminal = FindIntermediateSourceTerminal(sourceTerminal);

                // An override that never sets the flag stops after one step, because the base
                // implementation always sets it to true.
                if (ShouldStopTraversing)
                {
                    break;
                }
            }

            return sourceTerminal;
        }

        /// <summary>
        /// Sinki/Sourcei: May return null.
        /// </summary>
        protected virtual Terminal FindIntermediateSourceTerminal(Terminal terminal)
        {
            ShouldStopTraversing = true;

            return terminal;
        }
    }
}
