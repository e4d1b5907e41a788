using System;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Base class for compiler event args indicating a compile has finished for a specified target or task.
    /// </summary>
    public class CompileEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of <see cref="CompileEventArgs"/>
        /// </summary>
        /// <param name="compileSpecification">The specification for which this compile was done</param>
        /// <param name="compileThreadState">The info for the completed compile</param>
        public CompileEventArgs(CompileSpecification compileSpecification, CompileThreadState compileThreadState)
        {
            // Both values are kept as given and are read-only from outside, so a handler sees the
            // same specification and state that the compile finished with.
            CompileSpecification = compileSpecification;
            CompileThreadState = compileThreadState;
        }

        /// <summary>
        /// The specification for which this compile was done.
        /// </summary>
        public CompileSpecification CompileSpecification { get; private set; }

        /// <summary>
        /// The extended compile state.
        /// </summary>
        public CompileThreadState CompileThreadState { get; private set; }
    }
}
