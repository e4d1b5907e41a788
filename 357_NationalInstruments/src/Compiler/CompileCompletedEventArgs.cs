using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Event args indicating a compile has finished for a specified target or task (success or failure).
    /// </summary>
    public class CompileCompletedEventArgs : CompileEventArgs
    {
        /// <summary>
        /// Kept private so every handler that asks for the DFIR gets its own copy rather than one
        /// shared instance.
        /// </summary>
        private readonly DfirRoot _dfirRoot;
        /// <summary>
        /// Initializes a new instance of <see cref="CompileCompletedEventArgs"/>
        /// </summary>
        /// <param name="compileSpecification">The specification for which this compile was done</param>
        /// <param name="compileThreadState">The info for the completed compile</param>
        /// <param name="targetDfir">The target DFIR root.</param>
        public CompileCompletedEventArgs(CompileSpecification compileSpecification, CompileThreadState compileThreadState, DfirRoot targetDfir)
            : base(compileSpecification, compileThreadState)
        {
            _dfirRoot = targetDfir;
        }

        /// <summary>
        /// Creates a copy of the target DFIR.
        /// </summary>
        public DfirRoot CopyTargetDfir()
        {
            // Each call copies afresh, so handlers can change the result without affecting one
            // another; if no DFIR was passed in, this call fails.
            return _dfirRoot.Copy();
        }
    }
}
