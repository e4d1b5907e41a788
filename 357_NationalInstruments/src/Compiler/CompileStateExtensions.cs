namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Extensions for the CompileState enum
    /// </summary>
    public static class CompileStateExtensions
    {
        /// <summary>
        /// Determines if a compile state is one of the "had errors" states
        /// </summary>
        /// <param name="compileState">The compile state</param>
        /// <returns> True if the compile graphs the "had errors" states, other wise false.</returns>
        public static bool IsErrorState(this CompileState compileState)
        {
            // Only these two states count as errors. Every other state, including not-yet-finished
            // states without a prior error, returns false.
            return
                compileState == CompileState.NotCompiledDueToError ||
                compileState == CompileState.PreviouslyHadErrorAndNotYetFinished;
        }
    }
}
