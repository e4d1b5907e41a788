namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Represents the compile state of the instance.
    /// </summary>
    public enum CompileState
    {
        /// <summary>
        /// Represents a state of no compiling progress having started.
        /// </summary>
        None,

        /// <summary>
        /// Represents a state of the compile attempting to be canceled
        /// by <see cref="CancellationToken"/>.
        /// </summary>
        CompileCanceled,

        /// <summary>
        /// Represents a state where the compile has completed with an error.
        /// </summary>
        NotCompiledDueToError,

        /// <summary>
        /// Represents a state of the compile in progress.
        /// </summary>
        NotYetFinished,

        /// <summary>
        /// Represents a state of the compile successfully completing.
        /// </summary>
        Complete,

        /// <summary>
        /// Represents a state of the compile canceling and then successfully restarting.
        /// </summary>
        RestartCompile,

        /// <summary>
        /// Represents a state of the compile having previously had an error but in the process
        /// of running (which could produce another error).
        /// </summary>
        PreviouslyHadErrorAndNotYetFinished,

        // Named by the common model's non-compiling types: their compile completes with an empty built package.
        EmptyBuiltPackage = Complete,

        // Named by the system designer's shared resource compile handler: the cache entry of a rebuilt top level is that
        // of a completed compile.
        RebuiltTopLevel = Complete,
    }
}
