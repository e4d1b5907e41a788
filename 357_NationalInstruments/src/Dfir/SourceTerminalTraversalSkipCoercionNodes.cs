namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Skips coercions and follows terminals on the other sides of tunnels.
    /// </summary>
    public class SourceTerminalTraversalSkipCoercionNodes : SourceTerminalTraversalThroughTunnels
    {
        public SourceTerminalTraversalSkipCoercionNodes()
        {
        }

        /// <inheritdoc />
        protected override Terminal FindIntermediateSourceTerminal(Terminal terminal)
        {
            Terminal sourceTerminal;
            // A coercion is skipped by searching on from whatever drives its input terminal.
            var coercionNode = terminal.ParentNode as CoercionNode;
            if (coercionNode != null)
            {
                // The input may be unwired, so null can be passed on to the base search.
                sourceTerminal = base.FindIntermediateSourceTerminal(coercionNode.InputTerminal.GetImmediateSourceTerminal());
            }
            else
            {
                sourceTerminal = base.FindIntermediateSourceTerminal(terminal);
            }
            
            // Stopping here would return a coercion's terminal, so one more step is taken to skip
            // it.
            if (sourceTerminal?.ParentNode is CoercionNode)
            {
                // Continue traversing.
                // If true, the coercion node will be skipped in the next iteration.
                ShouldStopTraversing = false;
            }

            return sourceTerminal;
        }
    }
}
