using System;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// EventArgs passed to SemanticAnalysisCompleted event.
    /// </summary>
    public sealed class SemanticAnalysisCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a SemanticAnalysisCompletedEventArgs.
        /// </summary>
        /// <param name="compileSpecification">CompileSpecification of the file semantically analyzed</param>
        public SemanticAnalysisCompletedEventArgs(CompileSpecification compileSpecification)
        {
            // The value is stored as given, even null, and the private setter keeps it fixed after
            // construction.
            this.CompileSpecification = compileSpecification;
        }

        /// <summary>
        /// CompileSpecification for the file semantically analyzed.
        /// </summary>
        public CompileSpecification CompileSpecification { get; private set; }
    }
}
