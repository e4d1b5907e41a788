using NationalInstruments.ExecutionFramework;
using System;

namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
    /// <summary>
    /// Class <see cref="ExecutableCreatedEventArgs"/> provides the destination and if the event occurred
    /// as a result of a clone action.
    /// </summary>
    public class ExecutableCreatedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the <see cref="ITopLevelExecutable"/> that was created.
        /// </summary>
        public ITopLevelExecutable Executable { get; }

        /// <summary>
        /// Gets a value indicating if the event occurred as a result of a clone.
        /// </summary>
        public bool IsClone { get; }

        /// <summary>
        /// Create a new instance for a created executable.
        /// </summary>
        /// <param name="executable">the created <see cref="ITopLevelExecutable"/>.</param>
        /// <param name="isClone">true if the event occurred as a result of a clone.</param>
        public ExecutableCreatedEventArgs(ITopLevelExecutable executable, bool isClone)
        {
            // No null check is made, so Executable is whatever the raiser of the event passed in.
            Executable = executable;
            IsClone = isClone;
        }
    }
}
