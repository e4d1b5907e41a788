using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Execution;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Provides execution context (active clone and executable function) for a document.
    /// </summary>
    public interface IDocumentExecutionContext
    {
        /// <summary>
        /// Gets the active clone path.
        /// </summary>
        ClonePath ActiveClonePath { get; }

        /// <summary>
        /// Gets the executable function for the given clone path.
        /// </summary>
        /// <param name="clonePath">The clone path.</param>
        /// <returns>The top level executable.</returns>
        ITopLevelExecutable GetExecutableFunction(ClonePath clonePath);
    }
}
